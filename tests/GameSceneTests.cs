/*
 * Checks the game scene through the host's text commands: deflects, heads-up labels, double time,
 * pausing, the countdown, and what a lost round adds and saves. GameTest's constructor resets
 * saved values and statics, Play opens a scene and Do or Until steps it, and a loss is forced by
 * setting fields rather than by play.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class GameSceneTests : GameTest
{
    /// <summary>
    /// Forces a loss a tenth of a second in by setting a score field and then the lost flag; the
    /// default is a classic score of 120.
    /// </summary>
    static void Lose(string score = "storeAll.scoreStatic 120")
    {
        Do("wait 0.1", "set " + score, "set storeAll.islosedStatic true");
    }

    [Fact]
    public void ZenRoundFromTheSelectScreenSetsUpDeflectsBackgroundAndCountdown()
    {
        storeAll.gameType = 1;
        storeAll.scoreZenModeStatic = 9;
        Save("dojo5", 1);
        Save("dojo", 5);
        Save("total_star", 100);
        Save("boughtDeflectCost", 1);
        // The round is opened from the select screen's play button; with dojo 5 unlocked and the
        // deflect bought, it expects five deflects, the fifth background, a timer instead of
        // hearts and the leftover zen score of 9 reset to 0.
        Play("classicMode", "wait 1", "click onPlayClick", "wait 1");
        Assert.Equal("game", Engine.scene);
        Assert.Equal(0, storeAll.scoreZenModeStatic);
        Assert.Equal(5, storeAll.numberBomb);
        Assert.True(Shown("bg5"));
        Assert.False(Shown("bg1"));
        Assert.True(Shown("time_GUI"));
        Assert.False(Shown("heart_GUI"));
        // GameTest sets the countdown to 90: the round is still on about 90.5 seconds after the
        // click and over a second later, with the timer at 0.
        Do("wait 89.5");
        Assert.False(storeAll.islosedStatic);
        Do("wait 1");
        Assert.True(storeAll.islosedStatic);
        Assert.Equal("0", Text("time_GUI"));
    }

    /// <summary>
    /// Dojo 4 alone should give 2 deflects, and dojo 1 with the power-up 3.
    /// </summary>
    [Theory]
    [InlineData(4, 0, 2)]
    [InlineData(1, 1, 3)]
    public void DeflectsComeFromTheDojoAndThePowerUp(int dojo, int powerUp, int deflects)
    {
        Save("dojo", dojo);
        Save("boughtDeflectCost", powerUp);
        Play("game", "wait 0.1");
        Assert.Equal(deflects, storeAll.numberBomb);
    }

    [Fact]
    public void HudShowsTheScoresAndEachDeflect()
    {
        Save("dojo", 6);
        Save("top_score", 50);
        Play("game", "wait 0.1", "set storeAll.scoreStatic 10", "wait 0.1");
        Assert.Equal("10", Text("currentScore"));
        Assert.Equal("50", Text("highScore"));
        Assert.True(Shown("heart_GUI"));
        Do("set storeAll.numberBomb 2", "wait 0.1");
        Assert.Equal("deflect! 1 more", Text("textCenter"));
        Assert.Equal("textCenterIn", Played("textCenter"));
        Do("set storeAll.numberBomb 1", "wait 0.1");
        Assert.Equal("deflect! none more", Text("textCenter"));
    }

    [Theory]
    [InlineData(4, 10)]
    [InlineData(5, 15)]
    public void DoubleTimeComesAfter30To60SecondsAndLastsByBlade(int blade, double seconds)
    {
        Save("blade", blade);
        Play("game");
        // Until steps single frames and returns the game time used, so double time has to start 30
        // to 60 seconds in; the extra tenth covers the last frame.
        Assert.InRange(Until(() => storeAll.isDoubleTime, 61), 30, 60.1);
        Assert.True(Shown("x2TextTop"));
        Assert.Equal("double time x 2", Text("textDouble"));
        // Blade 4 should keep it for 10 seconds and blade 5 for 15.
        Assert.InRange(Until(() => !storeAll.isDoubleTime, 20), seconds, seconds + 1.1);
        Assert.False(Shown("x2TextTop"));
        Assert.Equal("x2 time end", Text("textDouble"));
    }

    [Fact]
    public void DoubleTimeEndsWhenTheRoundIsLeft()
    {
        Save("blade", 4);
        Play("game");
        // isDoubleTime is static and outlives the scene, so a round started after leaving must
        // find it cleared.
        Until(() => storeAll.isDoubleTime, 61);
        Do("click onPauseBtnClick", "click onMenuBtnClick", "wait 0.5");
        Assert.Equal("menu", Engine.scene);
        Play("game", "wait 0.1");
        Assert.False(storeAll.isDoubleTime);
    }

    [Fact]
    public void EscapePausesAndResumeGoesOn()
    {
        Play("game", "wait 0.1", "key escape");
        Assert.True(storeAll.ispausedStatic);
        Assert.True(Shown("menuPaused"));
        Do("click onResumeBtnClick", "wait 1.1");
        Assert.False(storeAll.ispausedStatic);
        Assert.False(Shown("menuPaused"));
        Do("click onPauseBtnClick");
        Assert.True(storeAll.ispausedStatic);
    }

    [Fact]
    public void RoundEndAddsBonusAndStarsAndSendsANewClassicBest()
    {
        StartServer();
        ObscuredPrefs.SetString("username", "Kai");
        Save("dojo", 2);
        Save("total_star", 5);
        Save("top_score", 100);
        Play("game", "set storeAll.numberCombo 4");
        Lose();
        Do("wait 3");
        Assert.True(Shown("menuLose"));
        // Combo 4 at dojo 2 should give a bonus of 4 and 12 stars: the label reads 120 + 4 = 124,
        // stars grow from 5 to 17 and 124 beats the best of 100.
        Assert.Equal("4", Text("bonusScore"));
        Assert.Equal("12", Text("bonusStar"));
        Assert.Equal("124", Text("scoreLabel"));
        Assert.Equal(17, Saved("total_star"));
        Assert.Equal(124, Saved("top_score"));
        // Zeroing the saved best means the 124 listed must come from the round end's send; the
        // server keeps each device's highest score.
        Save("top_score", 0);
        Play("menu", "wait 1", "slice lemon_a", "wait 1");
        Assert.Equal("124", Text("Score1"));
    }

    /// <summary>
    /// Rows give dojo, blade, mode (0 classic, 1 zen), the score at the loss and the bonus
    /// expected, all with five combos.
    /// </summary>
    [Theory]
    [InlineData(3, 1, 0, 100, 10)]
    [InlineData(4, 1, 0, 100, 10)]
    [InlineData(6, 1, 1, 100, 30)]
    [InlineData(1, 2, 0, 120, 12)]
    [InlineData(1, 2, 1, 50, 0)]
    public void RoundEndBonusByDojoAndBlade(int dojo, int blade, int mode, int score, int bonus)
    {
        Save("dojo", dojo);
        Save("blade", blade);
        storeAll.gameType = mode;
        Play("game", "set storeAll.numberCombo 5");
        Lose((mode == 0 ? "storeAll.scoreStatic " : "storeAll.scoreZenModeStatic ") + score);
        Do("wait 0.1");
        Assert.Equal(bonus.ToString(), Text("bonusScore"));
    }

    [Theory]
    [InlineData(0, "top_score")]
    [InlineData(1, "top_score_zen_mode")]
    public void OfflineRoundEndKeepsTheStarsAndTheBestOfItsMode(int mode, string best)
    {
        Save("top_score", 10);
        storeAll.gameType = mode;
        Play("game");
        Lose((mode == 0 ? "storeAll.scoreStatic " : "storeAll.scoreZenModeStatic ") + 120);
        Do("wait 3");
        // The stars start unsaved, so 120 should leave exactly 12; a zen round writes only the zen
        // best and leaves the classic 10.
        Assert.Equal(12, Saved("total_star"));
        Assert.Equal(120, Saved(best));
        Assert.Equal(mode == 0 ? 120 : 10, Saved("top_score"));
    }

    [Fact]
    public void LoseMenuGoesToTheMenuOrRestartsWithAnInterstitial()
    {
        Play("game");
        Lose();
        // A menu click half a second after the loss should change nothing, one about three seconds
        // after should open the menu, and both this and restart log an interstitial.
        Do("wait 0.5", "click onMenuBtnClick", "wait 0.5");
        Assert.Equal("game", Engine.scene);
        Do("wait 2.5", "click onMenuBtnClick", "wait 0.5");
        Assert.Equal("menu", Engine.scene);
        Assert.True(Logged("ad: interstitial shown"));
        Play("game");
        Lose();
        Do("wait 3", "click onRestartBtnClick", "wait 0.5");
        Assert.Equal("classicMode", Engine.scene);
        Assert.True(Logged("ad: interstitial shown"));
    }

    [Fact]
    public void OfflineTheInternetQuestionShowsOnceAfterTwoSeconds()
    {
        Play("game", "wait 1.9");
        Assert.False(Shown("InternetQuestion"));
        Do("wait 0.2");
        Assert.True(Shown("InternetQuestion"));
        // The internet warning flag is reset only in GameTest's constructor, so a second round in
        // one test no longer shows the question.
        Play("game", "wait 2.2");
        Assert.False(Shown("InternetQuestion"));
    }
}
