using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The gameplay scene's dialogs and texts that LevelManager shows.
/// </summary>
[System.Serializable]
public class Game_Dialogues
{
    public GameObject Timer;
    public Text Timer_txt;
    public GameObject Instruction_Panel;
    public Text InstructionText;
    public GameObject LevelComplete;
    public GameObject FinalComplete;
    public GameObject LevelFailed;
    public GameObject LoadingScreen;
}
