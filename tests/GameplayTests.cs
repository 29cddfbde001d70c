/*
 * Drives whole levels through the host's text commands (clicks, waits, slider moves and trigger
 * touches) and checks the scene, the saved coins and unlocked level, the time scale and the
 * printed log. Most tests enter a level through Level, which already waits past the instruction
 * and hides it. Some then set LevelManager fields such as LevelTime or Objectives directly, to
 * reach a state without playing up to it. The logs that Do returns are searched for sound, scene
 * and ad lines, and Regex match counts prove that an effect fired once even when its trigger was
 * sent twice.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameplayTests : Play
{
    [Fact]
    public void LevelStartShowsTheInstructionThenPausesUntilOk()
    {
        // Enters level 1 by hand rather than through Level, so the instruction is still up and its
        // timing can be checked.
        Do("click Menu BackBtn", "click LevelSelect nextBtn", "wait 1");
        Assert.True(Active("Excavator1") && Active("Level-1") && !Active("Train") && !Active("Timer"));
        Assert.Equal(2, Manager.Objectives);
        Assert.Equal("Dig the sand and drop it at the bounds", Text("InstructionText"));
        // The OK button's image stays hidden at first; 3 seconds later it shows and the game is
        // paused at time scale 0.
        Assert.False(Get("okbutton").GetComponent<Image>().enabled);
        Do("wait 3");
        Assert.True(Get("okbutton").GetComponent<Image>().enabled);
        Assert.Equal(0, Time.timeScale);
        Do("click GameManager HideInstruction", "wait 3.1");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Active("InstructionPanel"));
        Assert.Equal(1, Get("Alert (1)").transform.localScale.x);
        // RemainingDist stays blank just after the instruction closes and only reads the padded
        // distance after a further 4 seconds.
        Assert.Equal("", Text("RemainingDist"));
        Do("wait 4");
        Assert.Equal("   120", Text("RemainingDist"));
    }

    [Fact]
    public void TimerCountsDownTurnsRedAndLosesAtZero()
    {
        Level(2);
        // LevelTime is set directly so the countdown can be checked without waiting minutes: 75
        // seconds less one second of play reads 01:14.
        Manager.LevelTime = 75;
        Do("wait 1");
        Assert.Equal("01:14", Text("Timer"));
        // At 15 seconds left the timer turns red and the countdown sound starts; at 1 second left,
        // 1.3 seconds of play run it past zero into a loss, which also stops that sound.
        Manager.LevelTime = 16;
        Do("wait 1");
        Assert.Equal("00:15", Text("Timer"));
        Assert.Equal(Color.red, Get("Timer").GetComponent<Text>().color);
        Assert.True(Active("CountDownSound"));
        Manager.LevelTime = 1;
        Do("wait 1.3");
        Assert.True(Active("LevelFailed") && !Active("CountDownSound"));
    }

    [Fact]
    public void ANewSpeedLimitShowsEveryThreeSeconds()
    {
        Level(1);
        // Clearing the text first proves a new limit is written within 3 seconds; either of two
        // limits is accepted.
        Get("MaxSpeed").GetComponent<Text>().text = "";
        Do("wait 3");
        Assert.Contains(Text("MaxSpeed"), new[] { "140", "160" });
    }

    [Fact]
    public void TrainPicksAndDropsPassengersAndTheLastStopWins()
    {
        Level(2);
        // With the speed slider untouched, staying at the pick station only shows the stop prompt
        // and takes no objective.
        Do("touch stay Train PickStation", "wait 3");
        Assert.True(Get("stop").GetComponent<Text>().enabled);
        Assert.Equal(2, Manager.Objectives);
        // After the speed slider is set to 1 the stay counts: the prompt hides, the station's
        // game-over collider is turned off and the passenger group appears.
        Do("slide SliderForTrainSpeed 1", "touch stay Train PickStation", "touch exit Train PickStation", "wait 2.1");
        Assert.False(Get("stop").GetComponent<Text>().enabled);
        Assert.False(Get("pickgameover").GetComponent<BoxCollider>().enabled);
        Assert.True(Active("PickGroup"));
        // Four seconds later one objective is left and the remaining distance shows 300.
        Do("wait 4");
        Assert.Equal(1, Manager.Objectives);
        Assert.Equal("   300", Text("RemainingDist"));
        Do("touch stay Train DropStation", "wait 2.1");
        // Position is sampled after the drop so the next second proves the passenger moves toward
        // +z.
        Vector3 start = Get("Passenger1").transform.position;
        Do("wait 1");
        Assert.True(Get("Passenger1").transform.position.z > start.z);
        // Touching the door removes the passenger, so Get returns null afterwards.
        Do("touch enter Passenger1 Door");
        Assert.Null(Get("Passenger1"));
        Do("wait 4");
        Assert.True(Active("LevelComplete"));
        Assert.Equal(100 + 150, Coins);
    }

    [Fact]
    public void DestinationPlaysTheStarPaysAndTheLastOneWins()
    {
        Level(2);
        // Objectives is forced to 1 so reaching the destination completes the last one and wins at
        // once.
        Manager.Objectives = 1;
        Do("touch enter Train Destination", "wait 0.3");
        Assert.True(Get("star").GetComponent<ParticleSystem>().isPlaying);
        Assert.Null(Get("Destination"));
        Assert.Equal("250", Text("coin"));
        Assert.True(Active("LevelComplete"));
    }

    [Fact]
    public void HookPicksSandThenDropsItAtTheBounds()
    {
        Level(1);
        // Moving SliderToolTop to 70 at the bounds before any pick, then back to 0, must not count
        // as a drop.
        Do("slide SliderToolTop 70", "touch stay Hook Bounds", "slide SliderToolTop 0");
        // A pick plays the pick-drop sound, sets the three tool sliders to fixed values, shows the
        // level's material, shrinks the sand to 0.4, fills the fader and pays 250.
        Assert.Contains("sound: pickdropmp3", Do("touch stay Hook Sand", "wait 0.5"));
        Assert.Equal(new[] { 7f, -4f, 25f }, new[] { Value("SliderToolBase"), Value("SliderToolTop"), Value("SliderToolMiddle") });
        Assert.True(Get("level1Mat").GetComponent<MeshRenderer>().enabled);
        Assert.Equal(0.4f, Get("Sand").transform.localScale.x);
        Assert.Equal(1, Get("Fader").GetComponent<Image>().color.a);
        Assert.Equal(250, Coins);
        // One objective is left after the pick, and staying at the bounds with the slider still at
        // 0 does not finish it; at 70 the stay drops the sand, hides the material and wins.
        Do("touch stay Hook Bounds");
        Assert.Equal(1, Manager.Objectives);
        Do("slide SliderToolTop 70", "touch stay Hook Bounds", "wait 0.5");
        Assert.False(Get("level1Mat").GetComponent<MeshRenderer>().enabled);
        Assert.True(Active("LevelComplete"));
    }

    [Fact]
    public void HookDropsIntoTheTruckAndTheLastLevelEndsTheGame()
    {
        // Level 3 is unlocked first, so it is both the last level and the highest unlocked one.
        Preferences.Instance.Level = 3;
        Level(3);
        Do("slide SliderToolTop 70", "touch stay Hook TruckLoadingArea", "slide SliderToolTop 0");
        // A stay at the truck before any pick does not set donewithDroping.
        Assert.False(GameManager.Instance.donewithDroping);
        // The second truck stay is a duplicate that must not pay again.
        Do("touch stay Hook Sand", "slide SliderToolTop 70", "touch stay Hook TruckLoadingArea", "touch stay Hook TruckLoadingArea", "touch stay Hook Sand", "wait 0.5");
        Assert.True(GameManager.Instance.donewithDroping);
        Assert.Equal(250 + 250 + 150, Coins);
        Assert.True(Active("FinalComplete") && !Active("LevelComplete"));
        // The saved level stays 3, since no level follows it.
        Assert.Equal(3, Preferences.Instance.Level);
    }

    [Fact]
    public void HurdleGameoverZoneAndTruckHitEachLose()
    {
        // Each pair is a level and the touch that should lose it; MainMenu between rounds returns
        // to the menu, where Level's first click expects to start.
        foreach (var (level, touch) in new[] { (2, "touch enter Hurdle Train"), (2, "touch enter Train pickgameover"), (3, "touch enter Truck Excavator3") })
        {
            Level(level);
            Do(touch, "wait 0.5");
            Assert.True(Active("LevelFailed") && !Active("LevelComplete"));
            Do("click GameManager MainMenu");
        }
    }

    [Fact]
    public void WinUnlocksTheNextLevelPaysPausesAndShowsOneAd()
    {
        Level(1);
        // A whole win in one call: pick, move SliderToolTop to 70, drop at the bounds.
        string log = Do("touch stay Hook Sand", "slide SliderToolTop 70", "touch stay Hook Bounds", "wait 1");
        // Winning level 1 on a fresh save raises the unlocked level to 2.
        Assert.Equal(2, Preferences.Instance.Level);
        Assert.Equal(250 + 250 + 150, Coins);
        Assert.True(Active("LevelComplete") && Active("RateUs"));
        Assert.Equal(0, Time.timeScale);
        Assert.Single(Regex.Matches(log, "AdMob: show"));
        // After returning to the menu, next on level select loads scene 3 again.
        Assert.Contains("scene 3 loaded", Do("click GameManager MainMenu", "click Menu BackBtn", "click LevelSelect nextBtn", "wait 1"));
    }

    [Fact]
    public void InLevelButtons()
    {
        Level(1);
        // Pausing logs an AdMob show, opens the pause panel and sets time scale 0.
        Assert.Contains("AdMob: show", Do("click GameManager PauseGame"));
        Assert.True(Active("Pause"));
        Assert.Equal(0, Time.timeScale);
        Do("click GameManager ResumeGame", "click GameManager setttingsButton");
        Assert.True(Active("Settings") && !Active("Pause"));
        // Accelerometer control closes settings, hides the steering buttons and sets controlNumber
        // to 2; manual brings the buttons back.
        Do("click GameManager accelerometer");
        Assert.True(!Active("Settings") && !Active("SteerLeft") && GameManager.Instance.controlNumber == 2);
        Do("click GameManager manual", "click GameManager LightsBtn", "click GameManager cameraSwitchBtn", "click GameManager exacavatorControls");
        Assert.True(Active("SteerLeft") && Get("Head Light1").GetComponent<MeshRenderer>().enabled);
        Assert.True(Get("CameraDashBoard").GetComponent<Camera>().enabled && !Get("MainCamera").GetComponent<Camera>().enabled);
        Assert.True(GameManager.Instance.isEnableExacavatorControls && !Get("RCCCanvas").GetComponent<Canvas>().enabled);
        Assert.Contains("sound: horn", Do("click GameManager hornBtn"));
        Do("click GameManager help");
        Assert.True(Active("InstructionPanel"));
        // NextLevel loads scene 2 and the next level shows the train; RetryLevel then loads scene
        // 3 and keeps CurrentLevel at 2.
        Assert.Contains("scene 2 loaded", Do("click GameManager NextLevel"));
        Assert.True(Active("Train"));
        Assert.Contains("scene 3 loaded", Do("click GameManager RetryLevel"));
        Assert.Equal(2, GameManager.Instance.CurrentLevel);
        // Pause and MainMenu each log an ad show, so two are expected, and leaving restores time
        // scale 1.
        string log = Do("click GameManager PauseGame", "click GameManager MainMenu");
        Assert.Contains("scene 0 loaded", log);
        Assert.Equal(2, Regex.Matches(log, "AdMob: show").Count);
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void RingTurnsTwoDegreesAFrame()
    {
        Level(1);
        float angle = Get("Ring").transform.eulerAngles.x;
        Do("wait 1");
        // One second of waiting is 64 frames here, so the ring turns 2 × 64 = 128 degrees, wrapped
        // into 0–360.
        Assert.Equal((angle + 2 * 64) % 360, Get("Ring").transform.eulerAngles.x);
    }

    [Fact]
    public void OnlyTheHighestUnlockedLevelUnlocksAnother()
    {
        // With level 3 already unlocked, winning level 1 leaves the unlocked level at 3 and
        // neither raises nor lowers it.
        Preferences.Instance.Level = 3;
        Level(1);
        Do("touch stay Hook Sand", "slide SliderToolTop 70", "touch stay Hook Bounds", "wait 1");
        Assert.True(Active("LevelComplete"));
        Assert.Equal(3, Preferences.Instance.Level);
    }

    [Fact]
    public void LatchesCountAPickADropAndALossOnce()
    {
        Level(1);
        // Every pick and drop touch is sent twice; 650 coins and zero objectives show each was
        // counted once.
        Do("touch stay Hook Sand", "touch stay Hook Sand", "slide SliderToolTop 70", "touch stay Hook Bounds", "touch stay Hook Bounds", "wait 1");
        Assert.Equal(650, Coins);
        Assert.Equal(0, Manager.Objectives);
        Do("click GameManager MainMenu");
        Level(2);
        // Two stays at the pick station leave one objective, and two hurdle hits log the failure
        // sound once.
        Do("slide SliderForTrainSpeed 1", "touch stay Train PickStation", "touch stay Train PickStation", "wait 6.5");
        Assert.Equal(1, Manager.Objectives);
        Assert.Single(Regex.Matches(Do("touch enter Hurdle Train", "touch enter Hurdle Train", "wait 0.5"), "sound: level failed"));
    }

    [Fact]
    public void OpeningTheHookAwayFromTheTruckAfterAPickLosesWithOneAd()
    {
        Level(3);
        // With the top slider already at 70, a stay on the sand is neither a pick nor a loss.
        Do("slide SliderToolTop 70", "touch stay Hook Sand", "wait 0.5");
        Assert.False(Active("LevelFailed"));
        // Picks at 0, then moves to 70 away from the truck; the repeated stays must still give one
        // loss, one ad and one pick-drop sound.
        Do("slide SliderToolTop 0", "touch stay Hook Sand", "slide SliderToolTop 70");
        string log = Do("touch stay Hook Sand", "touch stay Hook Sand", "wait 0.5");
        Assert.True(Active("LevelFailed") && !Active("LevelComplete"));
        Assert.Single(Regex.Matches(log, "AdMob: show"));
        Assert.Single(Regex.Matches(log, "sound: pickdropmp3"));
    }
}
