/*
 * Holds game-wide state in one lazily created instance. LevelManager and LevelSelect read and
 * reset its flags, and because the instance sits in a static field, values such as CurrentLevel
 * and selectedVehicle carry over between scene loads.
 */
using UnityEngine;

public class GameManager
{
    public bool gyroscopicStatus;
    public string GameStatus;
    public int SessionStatus;
    public int selectedVehicle;
    public float sliderTempNo = 160f;
    public bool startWheelSpining;
    public bool wheelSpiningDirecton;
    public bool donewithDroping;
    public int controlNumber = 1;
    public int CurrentLevel = 1;
    static GameManager instance;
    public bool SecondPart;
    public bool isEnableExacavatorControls;
    public bool isnotInRange;

    GameManager()
    {


    }

    public static GameManager Instance
    {

        get
        {


            if (instance == null)
            {

                instance = new GameManager();
            }

            return instance;

        }

    }

}
