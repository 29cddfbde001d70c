/*
 * Exercises the main menu and level-select scenes: browsing purchasable groups, buying with saved
 * coins, scene loads, quitting, ad network start-up and the level lock. Each test starts from a
 * fresh save made by the base class. Coins or the unlocked level are set through Preferences
 * before the scene that shows or uses them is loaded. Ad and scene effects are checked through the
 * lines the host prints, which Do returns.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void GroupsShowTheirPriceAndBuyOrPlay()
    {
        Preferences.Instance.coinsFunc = 700;
        Do("load 0");
        Assert.Equal("700", Text("coin"));
        Assert.Equal("0", Text("Price"));
        Assert.True(Active("Group0"));
        // One step forward shows group 1 at 1200 with Buy, as only group 0 is owned; two more end
        // on group 2, and two back from there return to group 0 with Play.
        Do("click Menu navNext");
        Assert.Equal("1200", Text("Price"));
        Assert.True(Active("Group1") && !Active("Group0") && Active("Buy") && !Active("Play"));
        Do("click Menu navNext", "click Menu navNext");
        Assert.Equal("2000", Text("Price"));
        Assert.True(Active("Group2") && !Active("Group1"));
        Do("click Menu navBack", "click Menu navBack");
        Assert.Equal("0", Text("Price"));
        Assert.True(Active("Group0") && Active("Play") && !Active("Buy"));
    }

    [Fact]
    public void BuyingTakesThePriceOnlyWhenTheCoinsCoverIt()
    {
        Preferences.Instance.coinsFunc = 1500;
        // Group 2 costs 2000, above 1500, so buying changes nothing; group 1 at 1200 is then
        // bought, leaving 300 and switching to Play, which it keeps after browsing away and back.
        Do("click Menu navNext", "click Menu navNext", "click Menu buyButton");
        Assert.Equal(1500, Coins);
        Assert.True(Active("Buy"));
        Do("click Menu navBack", "click Menu buyButton");
        Assert.Equal(300, Coins);
        Assert.Equal("300", Text("coin"));
        Assert.True(Active("Play") && !Active("Buy"));
        Do("click Menu navNext", "click Menu navBack");
        Assert.True(Active("Play"));
    }

    [Fact]
    public void MenuButtonsLoadTheirScenesAndQuit()
    {
        // Play loads scene 2, BackBtn loads scene 1 and GameQuit sets the host's quit flag.
        Assert.Contains("scene 2 loaded", Do("click Menu PlayBtn"));
        Assert.Contains("scene 1 loaded", Do("load 0", "click Menu BackBtn"));
        Do("load 0", "click Menu GameQuit");
        Assert.True(Host.quit);
    }

    [Fact]
    public void AdNetworksStartAndEachShowCallShowsItsAd()
    {
        // Loading the menu starts each ad network in this order.
        Assert.Matches("Heyzap: start(.|\n)*fetch rewarded video(.|\n)*Chartboost: cache(.|\n)*Unity Ads: initialize(.|\n)*AppLovin: sdk key", Do("load 0"));
        // AdManager is turned off first so the test can show that a later call turns it back on.
        Get("Ads").GetComponent<AdManager>().enabled = false;
        string log = Do("wait 0.1", "click Ads ShowHeyzapInterstitialAd", "click Ads ShowAdmobeRewardedVideo", "click Ads ShowAdmobeBannerAd",
            "click Ads ShowChartboostAd", "click Ads ShowChartboostAd", "click Ads ShowVungleAd", "click Ads ShowUnityAd", "click Ads ShowApplovinAd", "click Ads ShowMediationTest");
        Assert.True(Get("Ads").GetComponent<AdManager>().enabled);
        Assert.Same(Get("Ads").GetComponent<HeyZapAdscCall>(), HeyZapAdscCall.Instance);
        foreach (string shown in new[] { "Heyzap: show interstitial", "Heyzap: show rewarded video", "Heyzap: show banner at top", "Vungle: play ad",
            "Unity Ads: show", "AppLovin: show interstitial", "Heyzap: show mediation test suite" })
            Assert.Contains(shown, log);
        // ShowChartboostAd was pressed twice but must show only once.
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(log, "Chartboost: show interstitial"));
        // Leaving for level select shows an AdMob interstitial.
        Assert.Contains("AdMob: show interstitial", Do("click Menu BackBtn"));
    }

    [Fact]
    public void LevelSelectLocksLevelsPastTheUnlockedCount()
    {
        // With two levels unlocked, Level2 is clickable and Level3 is locked; level select opens
        // on level 1 with its description.
        Preferences.Instance.Level = 2;
        Preferences.Instance.coinsFunc = 900;
        Do("click Menu BackBtn");
        Assert.True(Get("Level2").GetComponent<Button>().interactable);
        Assert.False(Get("Level3").GetComponent<Button>().interactable);
        Assert.Equal("900", Text("coin"));
        Assert.True(Active("Desc1"));
        Assert.Equal(1, GameManager.Instance.CurrentLevel);
    }

    [Fact]
    public void PlayLevelShowsOnlyThatLevelsDescription()
    {
        Do("click Menu BackBtn", "click LevelSelect PlayLevel 3");
        Assert.Equal(3, GameManager.Instance.CurrentLevel);
        Assert.True(Active("Desc3") && !Active("Desc1"));
    }

    [Fact]
    public void NextShowsTheLoadingScreenThenLoadsTheLevel()
    {
        // Next shows the loading screen with a picture; within 0.6 seconds scene 3 loads and the
        // progress bar reads 1.
        Do("click Menu BackBtn", "click LevelSelect nextBtn");
        Assert.True(Active("LoadingScreen"));
        Assert.NotNull(Get("LoadingPicture").GetComponent<Image>().sprite);
        Slider bar = Get("Slider").GetComponent<Slider>();
        Assert.Contains("scene 3 loaded", Do("wait 0.6"));
        Assert.Equal(1, bar.value);
        Assert.Contains("scene 1 loaded", Do("load 1", "click LevelSelect BackBtn"));
        Do("click LevelSelect GameQuit");
        Assert.True(Host.quit);
    }
}
