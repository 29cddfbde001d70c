using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The game is one set of engine statics, as in Unity: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game from a new save in the example host, by its commands, and reads what shows.
/// </summary>
public abstract class Play
{
    StringWriter log = new StringWriter();

    protected Play()
    {
        PlayerPrefs.DeleteAll();
        Console.SetOut(log);
        Host.Start();
    }

    /// <summary>
    /// Runs the commands and returns what they printed; no script may throw.
    /// </summary>
    protected string Do(params string[] commands)
    {
        int start = log.GetStringBuilder().Length;
        foreach (string command in commands)
            Host.Run(command);
        string printed = log.ToString().Substring(start);
        Assert.DoesNotContain("Exception", printed);
        return printed;
    }

    /// <summary>
    /// From the menu through the level select into level n, past its instruction.
    /// </summary>
    protected string Level(int n)
    {
        return Do("click Menu BackBtn", "click LevelSelect PlayLevel " + n, "click LevelSelect nextBtn", "wait 4", "click GameManager HideInstruction");
    }

    protected static GameObject Get(string name) { return Host.Get(name); }
    protected static bool Active(string name) { return Get(name).activeInHierarchy; }
    protected static string Text(string name) { return Get(name).GetComponent<Text>().text; }
    protected static float Value(string name) { return Get(name).GetComponent<Slider>().value; }
    protected static int Coins { get { return Preferences.Instance.coinsFunc; } }
    protected static LevelManager Manager { get { return Get("GameManager").GetComponent<LevelManager>(); } }
}
