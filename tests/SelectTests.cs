/*
 * Drives the classicMode selection screen through the test harness and checks what it shows and
 * saves. Tests seed values with Save or ObscuredPrefs, load a scene with Play, go on with clicks,
 * keys and waits through Do, and read results back with Saved, Text, Shown, Played and
 * Engine.scene. BonusSeenToday must run before Play wherever the star popup or Escape is checked.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class SelectTests : GameTest
{
    // The daily bonus popup holds off the star popup and Escape, so these start after today's bonus.
    static void BonusSeenToday() { ObscuredPrefs.SetString("lastDayChecked", Convert.ToString(DateTime.Today)); }

    [Fact]
    public void StartShowsTheModeTheStarsAndWhatIsEquipped()
    {
        // A gameType of 1 selects zen mode, so zenLabel shows and topScore reads
        // top_score_zen_mode, 40, rather than top_score, 300.
        storeAll.gameType = 1;
        Save("top_score", 300);
        Save("top_score_zen_mode", 40);
        Save("total_star", 50);
        // A numbered key such as dojo3 marks an item as owned, while the bare key holds the index
        // of the equipped one.
        Save("dojo3", 1);
        Save("dojo", 3);
        Save("blade2", 1);
        Save("blade", 2);
        // The deflect choice is saved as 1 here but the screen clears it on start, so the cost
        // reads 0.
        Save("boughtDeflectCost", 1);
        Play("classicMode", "wait 0.1");
        Assert.True(Shown("zenLabel"));
        Assert.False(Shown("classicLabel"));
        Assert.Equal("40", Text("topScore"));
        Assert.Equal("50", Text("totalStar"));
        Assert.Equal("wave", Text("leftTopText"));
        Assert.Equal("game63-13", Find("leftSprite").GetComponent<UISprite>().spriteName);
        Assert.Equal("yellow star", Text("rightTopText"));
        // Buy buttons hide for owned items: dojo3 and blade2 are owned, dojo2 is not.
        Assert.False(Shown("buyDojo3"));
        Assert.True(Shown("buyDojo2"));
        Assert.False(Shown("buyBlade2"));
        Assert.Equal(0, Saved("boughtDeflectCost"));
        Assert.Equal("0", Text("costValue"));
    }

    [Fact]
    public void FirstRunOpensTheDailyBonusWhichPaysDayOne()
    {
        Play("classicMode", "wait 1");
        Assert.Equal("starPopupIn", Played("dailyBonusPopup"));
        Assert.True(Shown("todayIcon1"));
        // Collect is clicked twice but total_star ends at 500, so the bonus is paid once; the wait
        // covers the popup's out animation.
        Do("click onBtnCollect", "click onBtnCollect", "wait 2.1");
        Assert.Equal(500, Saved("total_star"));
        Assert.Equal("500", Text("totalStar"));
        Assert.Equal("starPopupOut", Played("dailyBonusPopup"));
    }

    /// <summary>
    /// Yesterday on day 2 moves to day 3 and pays 1000; yesterday on day 5 wraps to day 1; four
    /// days ago resets to day 1; both day 1 cases pay 500.
    /// </summary>
    [Theory]
    [InlineData(2, 1, 3, 1000)]
    [InlineData(5, 1, 1, 500)]
    [InlineData(3, 4, 1, 500)]
    public void DailyStreakGoesOnAfterOneDayWrapsAfterDayFiveAndResetsAfterLonger(int day, int daysAgo, int newDay, int pay)
    {
        Save("continueDay", day);
        // The date is stored as Convert.ToString of a DateTime, so its text follows the current
        // culture.
        ObscuredPrefs.SetString("lastDayChecked", Convert.ToString(DateTime.Today.AddDays(-daysAgo)));
        Play("classicMode", "wait 1", "click onBtnCollect");
        Assert.Equal(newDay, Saved("continueDay"));
        Assert.Equal(pay, Saved("total_star"));
    }

    [Fact]
    public void DailyBonusShowsNothingTheSameDay()
    {
        Save("continueDay", 2);
        BonusSeenToday();
        Play("classicMode", "wait 1");
        // Played gives null when the object ran no animation.
        Assert.Null(Played("dailyBonusPopup"));
        Assert.Equal(2, Saved("continueDay"));
    }

    [Fact]
    public void BuyingUnlocksEquipsAndSaves()
    {
        // 3000 stars cover exactly both purchases, leaving 0, and each purchase also equips, so
        // dojo becomes 2 and blade 3.
        Save("total_star", 3000);
        Play("classicMode", "wait 1", "click onBtnBuyDojo2Click", "click onBtnBuyBlade3Click", "wait 0.3");
        Assert.Equal(0, Saved("total_star"));
        Assert.Equal(new[] { 1, 2, 1, 3 }, new[] { Saved("dojo2"), Saved("dojo"), Saved("blade3"), Saved("blade") });
        Assert.False(Shown("buyDojo2"));
        Assert.False(Shown("buyBlade3"));
        Assert.Equal("fruit mini", Text("leftTopText"));
        Assert.Equal("green blade", Text("rightTopText"));
    }

    [Fact]
    public void BuyingWithTooFewStarsOpensTheStarPopupWhichHoldsOffEscape()
    {
        Save("total_star", 999);
        BonusSeenToday();
        Play("classicMode", "wait 1", "click onBtnBuyDojo2Click", "wait 0.3");
        Assert.Equal("starPopupIn", Played("starPopup"));
        Assert.Equal(999, Saved("total_star"));
        // The failed purchase leaves dojo2 unsaved, which Saved reads as -1.
        Assert.Equal(-1, Saved("dojo2"));
        Assert.True(Shown("buyDojo2"));
        // Escape is ignored while the star popup is open; after onBtnStarExit closes it, Escape
        // returns to the menu.
        Do("key escape", "wait 1");
        Assert.Equal("classicMode", Engine.scene);
        Do("click onBtnStarExit", "wait 0.3");
        Assert.Equal("starPopupOut", Played("starPopup"));
        Do("key escape", "wait 1");
        Assert.Equal("menu", Engine.scene);
    }

    [Fact]
    public void EquippingTakesOnlyWhatIsOwned()
    {
        Save("blade3", 1);
        Play("classicMode", "wait 1", "click onRightMoreClick", "wait 0.3");
        Assert.Equal("rightScrollIn", Played("rightScrollUI"));
        // Blade 4 is not owned, so its click is ignored; blade 3, seeded above, is equipped.
        Do("click onBladeClick4", "click onBladeClick3", "wait 0.3");
        Assert.Equal(3, Saved("blade"));
        Assert.Equal("green blade", Text("rightTopText"));
        // Dojo 2 is not owned and is skipped, while dojo 1 is equipped with no seeded save.
        Do("click onLeftMoreClick", "wait 0.3", "click onDojoClick2", "click onDojoClick1", "wait 0.3");
        Assert.Equal(1, Saved("dojo"));
        Assert.Equal("leftIn", Played("leftUI"));
    }

    [Fact]
    public void DeflectPowerUpTogglesAndIsChargedWhenPlayStarts()
    {
        Save("total_star", 100);
        // Clicks toggle the power-up: on shows 80, off shows 0, and on again saves 1.
        Play("classicMode", "wait 1", "click onDeflectBombClick");
        Assert.Equal("80", Text("costValue"));
        Do("click onDeflectBombClick");
        Assert.Equal("0", Text("costValue"));
        Do("click onDeflectBombClick");
        Assert.Equal(1, Saved("boughtDeflectCost"));
        // The 80 stars are charged only on play: 100 - 80 = 20.
        Do("click onPlayClick");
        Assert.Equal(20, Saved("total_star"));
        Do("wait 1");
        Assert.Equal("game", Engine.scene);
    }

    [Fact]
    public void DeflectPowerUpUnder80StarsOpensTheStarPopup()
    {
        // 79 stars fall one short of the 80 cost, so the toggle stays off.
        Save("total_star", 79);
        BonusSeenToday();
        Play("classicMode", "wait 1", "click onDeflectBombClick", "wait 0.3");
        Assert.Equal("starPopupIn", Played("starPopup"));
        Assert.Equal("0", Text("costValue"));
        Assert.Equal(0, Saved("boughtDeflectCost"));
    }

    [Fact]
    public void VideoRewardGivesTenStarsAndTheButtonComesBackAfter30Seconds()
    {
        Save("total_star", 5);
        // The reward adds 10 stars at once: 5 + 10 = 15.
        Play("classicMode", "wait 1", "click onWatchVideoAds");
        Assert.False(Shown("watch_ads_btn"));
        Assert.Equal(15, Saved("total_star"));
        Assert.Equal("15", Text("totalStar"));
        // At 29.5 seconds the button is still hidden; by 30.1 it is back.
        Do("wait 29.5");
        Assert.False(Shown("watch_ads_btn"));
        Do("wait 0.6");
        Assert.True(Shown("watch_ads_btn"));
    }

    [Fact]
    public void TheRateRewardIsCreditedOnTheSelectScreen()
    {
        StartServer();
        ObscuredPrefs.SetString("username", "Kai");
        Save("top_score", 5);
        Save("total_star", 7);
        // The rate click on the menu is credited only once classicMode loads: 7 + 100 = 107.
        Play("menu", "wait 1", "click onClickRate", "click onClickPlay", "wait 1");
        Assert.Equal("classicMode", Engine.scene);
        Assert.Equal(107, Saved("total_star"));
        Assert.Equal("107", Text("totalStar"));
    }

    [Fact]
    public void BackReturnsToTheMenu()
    {
        BonusSeenToday();
        Play("classicMode", "wait 1", "click onMainMenuClick", "wait 1");
        Assert.Equal("menu", Engine.scene);
        // Both the back button and Escape lead to the menu.
        Play("classicMode", "wait 1", "key escape", "wait 1");
        Assert.Equal("menu", Engine.scene);
    }
}
