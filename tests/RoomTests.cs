/*
 * Tests hair, exchange, ads, rewards, the thief mouse and the fever from a fresh game that starts
 * with 5000 money and 10 cash. Each test steers Random.Range through Engine.RandomOverride: a draw
 * whose max is 5 (or 100 for the fever) answers a chosen value, and every other draw answers its
 * minimum. The override goes back to the minimum once an event has started, so the same event does
 * not start again. Worked sums below are traced from the asserted totals.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>Hair, exchange, ads, rewards, the thief mouse and the fever.</summary>
public class RoomTests : GameTest
{
    [Fact]
    public void CatShedsHairUpToTheHouseLimitAndItComesBackAfterARestart()
    {
        StartGame();
        // A fresh room starts with one hair. After 150 s the count stops at 30, the house limit,
        // and Restart recreates all 30 from the save with the hair_01 sprite.
        Assert.Equal(1, Count("Hair"));
        Run("wait 150");
        Assert.Equal(30, GM.hairCount);
        Assert.Equal(30, Count("Hair"));

        Restart();

        Assert.Equal(30, Count("Hair"));
        Assert.Equal("hair_01", Child("_ObjectPool", "Hair").GetComponent<UISprite>().spriteName);
    }

    [Fact]
    public void TappingHairAddsItsGramsAndTheCleanBonusAndShowsText()
    {
        StartGame();
        // With a clean bonus of 0.5, tapping the single hair yields 1.5 g and leaves hairCount at
        // 0.
        GM.CleanUseIndex = 0.5f;

        Run("tap Hair", "wait 0.1");

        Assert.Equal(1.5f, GM.hairGetGram);
        Assert.Equal("1.5", Label("_gram"));
        Assert.Equal(0, GM.hairCount);
        Assert.Equal("줍!", Label("h_Text"));
    }

    [Fact]
    public void ExchangePaysGramsWithTheCarBonusAndTheAdBonusPaysHalfMore()
    {
        Engine.RandomOverride = (min, max) => max == 5 ? 1 : min;
        StartGame();
        GM.hairGetGram = 100;
        GM.carBuff = 50;
        // 100 g with carBuff 50 pays 150, taking money from 5000 to 5150 and grams to 0. The
        // success pop-up closes within 1 s.
        Run("tap MakeOpenBtn", "wait 0.1", "tap MakeNorBtn", "wait 0.1");
        Assert.Equal(5150, GM.money);
        Assert.Equal(0, GM.hairGetGram);
        Assert.True(Shown("_succespop"));
        Run("wait 1");
        Assert.False(Shown("_succespop"));

        Engine.RandomOverride = (min, max) => min;
        GM.hairGetGram = 100;
        Run("tap MakeOpenBtn", "wait 0.1");
        // The ad offer shows half of 150, 75 g. Tapping it pays 225, which is the 150 plus that
        // half, so money goes from 5150 to 5375.
        Assert.Equal("動画広告見てボーナス毛75g", Label("_bonus"));
        Run("tap MakeSpBtn", "wait 0.1");
        Assert.Equal(5375, GM.money);
    }

    [Fact]
    public void EveryFourthExchangeShowsTheInterstitialAndCancelPaysNothing()
    {
        Engine.RandomOverride = (min, max) => max == 5 ? 1 : min;
        StartGame();
        for (int i = 0; i < 4; i++)
        {
            GM.hairGetGram = 100;
            Run("tap MakeOpenBtn", "wait 0.1", "tap MakeNorBtn", "wait 1.1");
        }
        // Only three of the four 100 g exchanges have paid by the time the interstitial is loaded:
        // 5000 + 300.
        Assert.Equal(5300, GM.money);
        Assert.True(GM.mInterstitialAd.IsLoaded());
        Run("tap MakeCloseBtn", "wait 0.1");

        Engine.RandomOverride = (min, max) => min;
        // With every draw at its minimum, the exchange pop-up is replaced by _makePop_Spcial.
        // Cancelling it closes it, pays nothing and clears mainPopUpOpneChk.
        Run("tap MakeOpenBtn", "wait 0.1", "tap MakeCancleBtn", "wait 0.1");
        Assert.False(Shown("_makePop_Spcial"));
        Assert.Equal(5300, GM.money);
        Assert.False(GM.mainPopUpOpneChk);
    }

    [Fact]
    public void TimedVideoPaysAThousandThenCountsDown()
    {
        StartGame();
        Run("tap ShowRewardedAd_Time", "wait 0.1");
        // The video pays 1000, 5000 to 6000, and starts a 3-minute countdown that shows "02 : 59"
        // after 0.1 s.
        Assert.Equal(6000, GM.money);
        Assert.True(Shown("_timeRewardPop"));
        Assert.Equal("02 : 59", Label("ShowRewardedAd_Time"));

        // After 5 more seconds the label shows "02 : 54", and a second tap during the countdown
        // pays nothing.
        Run("wait 5", "tap ShowRewardedAd_Time", "wait 0.1");
        Assert.Equal(6000, GM.money);
        Assert.Equal("02 : 54", Label("ShowRewardedAd_Time"));
    }

    [Fact]
    public void SkippedVideoPaysNothing()
    {
        StartGame();
        Advertisement.nextResult = ShowResult.Skipped;

        Run("tap ShowRewardedAd_Time", "wait 0.1");

        Assert.Equal(5000, GM.money);
    }

    [Fact]
    public void ElevenPreRewardCallsGiveAHundredCashOnce()
    {
        StartGame();
        for (int i = 0; i < 10; i++)
            Run("tap PreReward");
        // Cash starts at 10, so ten taps pay nothing. The eleventh adds 100, and the twelfth and
        // thirteenth add none: 110.
        Assert.Equal(10, GM.cash);
        for (int i = 0; i < 3; i++)
            Run("tap PreReward");
        Assert.Equal(110, GM.cash);
    }

    [Fact]
    public void ThiefMouseDrainsGramsUntilCaughtAndMenusOpenAgainAfterTheRewardPopUp()
    {
        Engine.RandomOverride = (min, max) => max == 5 ? 3 : min;
        StartGame();
        GM.hairGetGram = 10;
        // MouseTimer is set on the GM instance, and with the max-5 draw answering 3 the mouse
        // appears within 0.2 s, along with its warning sound and music.
        Gm.MouseTimer = 60;
        Run("wait 0.2");
        Assert.True(Shown("_warningPop"));
        Assert.StartsWith("泥棒ネズミが現れました！", Label("warning"));
        Assert.Equal("warningEft", Playing("EftSound"));
        Assert.Equal("mouseBgm", Playing("GM"));

        Run("wait 2");
        // Over 2 s the mouse has taken grams from 10 down to 9 and has moved off x = 0.
        Assert.Equal(9, GM.hairGetGram);
        Assert.NotEqual(0, Obj("Mouse").transform.position.x);

        Run("tap Mouse", "wait 1.1");
        Assert.True(Shown("_mouseGetPop"));
        Assert.True(Shown("rewardPop"));
        Assert.False(Shown("_warningPop"));
        Assert.True(Obj("Mouse").GetComponent<Animator>().GetBool("dieChk"));
        // While the reward pop-up is open, the shop button does nothing. After the pop-up is
        // closed, the same tap opens the shop.
        Run("tap ShopOpenBtn", "wait 0.1");
        Assert.False(Shown("_shopPop"));

        Run("tap MouseGetPopCloseBtn", "wait 0.1", "tap ShopOpenBtn", "wait 0.1");
        Assert.False(Shown("_mouseGetPop"));
        Assert.True(Shown("_shopPop"));
    }

    [Fact]
    public void ThiefMouseEscapesAfterAboutThirtySeconds()
    {
        Engine.RandomOverride = (min, max) => max == 5 ? 3 : min;
        StartGame();
        Gm.MouseTimer = 60;
        Run("wait 0.1");
        Engine.RandomOverride = (min, max) => min;
        // The mouse is still there 29.1 s after appearing and gone by 30.6 s, with the warning
        // hidden and normal music back.
        Run("wait 29");
        Assert.True(Shown("Mouse"));

        Run("wait 1.5");

        Assert.False(Shown("Mouse"));
        Assert.False(Shown("_warningPop"));
        Assert.Equal("norBgm", Playing("GM"));
    }

    [Fact]
    public void FeverRunsAboutFiveSecondsWithFastHairDanceEffectsAndMusic()
    {
        StartGame();
        // The max-100 draw answering 7 starts the fever once FeverTimer is set. The override is
        // reset right after so a second fever does not begin.
        Engine.RandomOverride = (min, max) => max == 100 ? 7 : min;
        Gm.FeverTimer = 10;
        Run("wait 0.2");
        Engine.RandomOverride = (min, max) => min;
        Assert.True(Shown("FeverGuageObj"));
        Assert.True(Shown("feverEft"));
        Assert.True(Shown("feverEft2"));
        Assert.True(Obj("Cat").GetComponent<Animator>().GetBool("fever1"));
        Assert.Equal("fevBgm", Playing("GM"));

        Run("wait 1");
        Assert.True(GM.hairCount > 5);
        // After 1 to 1.2 s of the fever, more than five hairs have fallen. A gauge drained evenly
        // over 5 s would read 0.8 to 0.76, inside the asserted range.
        Assert.InRange(Obj("FGSlider").GetComponent<UISlider>().value, 0.7f, 0.8f);

        Run("wait 4");
        Assert.False(Shown("FeverGuageObj"));
        Assert.False(Shown("feverEft"));
        Assert.False(Shown("feverEft2"));
        Assert.False(Obj("Cat").GetComponent<Animator>().GetBool("fever1"));
        Assert.Equal("norBgm", Playing("GM"));
    }
}
