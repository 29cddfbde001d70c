using UnityEngine;

/// <summary>
/// Plain C# singleton like GameManager; its values are kept in PlayerPrefs, so they outlive the
/// session.
/// </summary>
public class Preferences
{
    static Preferences instance;

    Preferences()
    {
    }

    public static Preferences Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new Preferences();
            }
            return instance;
        }
    }

    /// <summary>
    /// Saved coins, under the "coins" key that dinoSelection reads too.
    /// </summary>
    public int coinsFunc
    {
        get { return PlayerPrefs.GetInt("coins"); }
        set { PlayerPrefs.SetInt("coins", value); }
    }

    /// <summary>
    /// Count of unlocked levels; 1 when nothing is saved.
    /// </summary>
    public int Level
    {
        get { return PlayerPrefs.GetInt("Level", 1); }
        set { PlayerPrefs.SetInt("Level", value); }
    }
}
