using UnityEngine;

/// <summary>
/// One gameplay level as LevelManager sets it up; Objective counts the stops or drops that win it.
/// </summary>
[System.Serializable]
public class Level_Data
{
    public GameObject LevelObject;
    public Transform SpawnPoint;
    public GameObject[] LevelDestinations;
    public int Objective;
    public bool isTimeBased;
    public float LevelTime;
    public string Instruction;
}
