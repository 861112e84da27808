/*
 * Checks the main menu, where slicing a fruit or pressing a button opens a panel or a scene: the
 * name question, the leaderboard with and without a server, options, exit, rating, help and ads.
 * Most tests save a name first so the name question stays closed, then slice or click through the
 * host's commands and check positions, labels, saved values and the log.
 */
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    static void SaveName() { ObscuredPrefs.SetString("username", "Kai"); }

    [Fact]
    public void NameQuestionOpensWithoutSavedNameAndSavesTheTypedName()
    {
        Play("menu", "wait 1");
        // Without a saved name the input is prefilled with a value ending in an underscore and the
        // device id's first five characters, and slicing with the question open keeps the menu.
        Assert.EndsWith("_" + SystemInfo.deviceUniqueIdentifier.Substring(0, 5), Find("NameInput").GetComponent<UIInput>().value);
        Assert.True(Shown("Panel - Name"));
        Do("slice watermelon_a", "wait 1");
        Assert.Equal("menu", Engine.scene);
        Do("set firstInputName Mia", "click onClickNameQuestionDone", "slice watermelon_a", "wait 1");
        Assert.Equal("Mia", ObscuredPrefs.GetString("username"));
        Assert.Equal("classicMode", Engine.scene);
    }

    [Fact]
    public void SlicingTheWatermelonSavesTheNameSplitsItAndOpensTheSelectScreen()
    {
        SaveName();
        storeAll.gameType = 1;
        Play("menu", "wait 1", "set NameInput Mia", "slice watermelon_a");
        Assert.Equal("Mia", ObscuredPrefs.GetString("username"));
        Assert.Equal(0, storeAll.gameType);
        // Slicing should switch back to classic mode, leave two halves and move the fruit itself
        // to x 100.
        Assert.Equal(2, Count("watermelon_a half 1") + Count("watermelon_a half 2"));
        Assert.Equal(100f, Find("watermelon_a").transform.position.x);
        Do("wait 0.6");
        Assert.Equal("classicMode", Engine.scene);
    }

    [Fact]
    public void PlayButtonSavesTheNameAndOpensTheSelectScreen()
    {
        SaveName();
        Play("menu", "wait 1", "set NameInput Mia", "click onClickPlay", "wait 0.5");
        Assert.Equal("Mia", ObscuredPrefs.GetString("username"));
        Assert.Equal("classicMode", Engine.scene);
    }

    [Fact]
    public void LemonOpensTheLeaderboardWhoseRowsStayEmptyWithNoServer()
    {
        SaveName();
        Play("menu", "wait 1", "slice lemon_a", "wait 1");
        // With no server the rows keep their placeholder, and the my-rank background fades to 0 on
        // the top-rank tab.
        Assert.Equal(new[] { "_", "_", "_" }, new[] { Text("Rank1"), Text("Name1"), Text("Score7") });
        Assert.Equal(1f, Find("SpriteBGMyRank").GetComponent<UISprite>().alpha);
        Do("click onTopRankClick");
        Assert.Equal(0f, Find("SpriteBGMyRank").GetComponent<UISprite>().alpha);
        Do("click onMyRankClick", "click onLeaderboardDone", "wait 1");
        Assert.Equal(1f, Find("SpriteBGMyRank").GetComponent<UISprite>().alpha);
        Assert.True(Logged("ad: interstitial shown"));
        // Closing should put the panel back at y 3.5 and the lemon at x -2.
        Assert.Equal(3.5f, Find("Panel - Leaderboard").transform.position.y, 3);
        Assert.Equal(-2f, Find("lemon_a").transform.position.x);
    }

    [Theory]
    [InlineData("Kai")]
    [InlineData("Zoë")]
    public void TheTopScoreIsSentAtStartAndListedByTheServer(string name)
    {
        StartServer();
        ObscuredPrefs.SetString("username", name);
        Save("top_score", 77);
        Play("menu", "wait 1", "slice lemon_a", "wait 1");
        // Only this device has sent a score, so it ranks first and row 2 stays empty.
        Assert.Equal(new[] { "1", name, "77", "_" }, new[] { Text("Rank1"), Text("Name1"), Text("Score1"), Text("Rank2") });
    }

    [Fact]
    public void OptionsSetTheVolumeAndQuality()
    {
        SaveName();
        Play("menu", "wait 1", "slice apple_a", "wait 1", "set SliderSound 0.5", "click onClickOption");
        Assert.Equal(0.5f, AudioListener.volume);
        // Fastest should give quality level 0 and Fantastic 5, and each press applies the current
        // slider value.
        Do("set SliderSound 0.25", "set ListQuality Fastest", "click onOptionDone", "wait 1");
        Assert.Equal(0.25f, AudioListener.volume);
        Assert.Equal(0, QualitySettings.GetQualityLevel());
        Do("set ListQuality Fantastic", "click onOptionDone");
        Assert.Equal(5, QualitySettings.GetQualityLevel());
        Assert.Equal(2f, Find("apple_a").transform.position.x);
        Assert.True(Shown("Panel - Main"));
    }

    [Fact]
    public void BombOpensTheExitPanel()
    {
        SaveName();
        Play("menu", "wait 1", "slice Bomb", "wait 0.5");
        Assert.True(Shown("Panel - Exit"));
        // Slicing retags the bomb; No restores the tag and its height of -3, and only the exit
        // button quits.
        Assert.Equal("destroyed", Find("Bomb").tag);
        Do("click onClickExitNo");
        Assert.Equal("bomb", Find("Bomb").tag);
        Assert.Equal(-3f, Find("Bomb").transform.position.y);
        Assert.False(Engine.quit);
        Do("click onClickExit");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void RatePopupGivesItsRewardOnceAndOpensTheStorePage()
    {
        StartServer();
        SaveName();
        Save("top_score", 5);
        Play("menu", "wait 1");
        Assert.True(Shown("Panel - Rate"));
        Do("click onClickRate");
        Assert.Equal(1, Saved("rated"));
        Assert.Equal(100, classicSelect.coinsToAddFromAnotherClass);
        Assert.Contains(Engine.log, line => line.StartsWith("open https://"));
        classicSelect.coinsToAddFromAnotherClass = 0;
        // Only the first rate pays the 100 coins, once rated is saved, but each rate and the
        // more-games click opens an address, three in all.
        Do("click onClickRate", "click onClickMoreGame");
        Assert.Equal(0, classicSelect.coinsToAddFromAnotherClass);
        Assert.Equal(3, Engine.log.Count(line => line.StartsWith("open https://")));
        Do("click onClickHelp");
        Assert.Equal(100f, Find("lemon_a").transform.position.x);
        Do("click onHelpDone");
        Assert.Equal(-2f, Find("lemon_a").transform.position.x);
        Do("click onClickRateInMenu");
        Assert.Equal(100f, Find("lemon_a").transform.position.x);
    }

    [Fact]
    public void EscapeQuitsTheMenu()
    {
        SaveName();
        Play("menu", "wait 1", "key escape");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void BannerIsRequestedAfterAMomentAndKeptThroughSceneLoads()
    {
        SaveName();
        // The banner should be requested between 0.2 and 0.4 seconds in, and the ads object should
        // outlive the scene load.
        Play("menu", "wait 0.2");
        Assert.False(Logged("ad: banner requested"));
        Do("wait 0.2");
        Assert.True(Logged("ad: banner requested"));
        Do("click onClickPlay", "wait 0.5");
        Assert.Equal("classicMode", Engine.scene);
        Assert.True(Shown("HDAdsController"));
    }

    [Fact]
    public void SavedNameIsShownWithoutQuestionAndTheAppleStartsZen()
    {
        SaveName();
        Play("menu", "wait 1");
        Assert.Equal("Kai", Find("NameInput").GetComponent<UIInput>().value);
        Assert.False(Shown("Panel - Name"));
        Do("slice Apple", "wait 0.6");
        Assert.Equal(1, storeAll.gameType);
        Assert.Equal("classicMode", Engine.scene);
    }

    [Fact]
    public void AFruitSplitsIntoItsPiecesOnlyOnce()
    {
        SaveName();
        // The lemon is sliced twice with the leaderboard closed between: halves appear once, yet
        // each slice adds a splash.
        Play("menu", "wait 1", "slice lemon_a", "wait 1", "click onLeaderboardDone", "wait 1", "slice lemon_a", "wait 1");
        Assert.Equal(1, Count("lemon_a half 1"));
        Assert.Equal(2, Count("splash yellow"));
    }

    [Fact]
    public void RatePopupStaysClosedOffline()
    {
        SaveName();
        Save("top_score", 5);
        Play("menu", "wait 1");
        // Same saved best as the rate test but no server, so the popup stays closed.
        Assert.False(Shown("Panel - Rate"));
    }
}
