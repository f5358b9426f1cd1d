/*
 * Tests the start-up sequence and the main menu's pop-ups through host commands. It covers the
 * logo and title timings that StartGame relies on, first-run values, help, option and quit
 * pop-ups, the language choice kept across a restart, banner and social calls seen on the console,
 * and animation events sent by name.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>Start, pop-ups of the main menu, language, ads at start, animation events.</summary>
public class SceneTests : GameTest
{
    [Fact]
    public void LogoFadesToThePrologueWhichWaitsForTheTitleButton()
    {
        Engine.StartScene(0);
        // The logo is still shown at 4 s and gone by 4.5 s. The title button appears by 7.5 s, and
        // 1.5 s after it is tapped the main scene holds GM and DataManager.
        Run("wait 4");
        Assert.True(Shown("Logo"));
        Run("wait 0.5");
        Assert.False(Shown("Logo"));
        Run("wait 3");
        Assert.True(Shown("TitleBtn"));

        Run("tap TitleBtn", "wait 1.5");

        Assert.True(Shown("GM"));
        Assert.False(Shown("TitleBtn"));
        Assert.True(Shown("DataManager"));
    }

    [Fact]
    public void LoadingQuoteShowsAndGoesAfterAboutFiveSeconds()
    {
        StartGame(false);
        Assert.StartsWith("人生とは自分を探すことではない。", Label("LoadingText"));
        Assert.True(Shown("LoadingBg"));

        // The loading quote is still up when StartGame(false) returns and gone 4.6 s later.
        Run("wait 4.6");

        Assert.False(Shown("LoadingBg"));
    }

    [Fact]
    public void FirstRunSeedsMoneyAndCashAndTheStartPopCloses()
    {
        StartGame(false);
        // A first run seeds 5000 money, shown with a thousands separator, and 10 cash.
        Assert.Equal("5,000", Label("_money"));
        Assert.Equal("10", Label("_cash"));
        Assert.True(Shown("_startpop"));

        Run("tap StartPopCloseBtn");

        Assert.False(Shown("_startpop"));
    }

    [Fact]
    public void HelpOptionAndQuitOpenAndCloseAndSoundTurnsOff()
    {
        StartGame();
        Run("tap HelpOpenBtn", "wait 0.2");
        Assert.True(Shown("_helpPop"));
        Run("key escape", "wait 0.2");
        Assert.False(Shown("_helpPop"));

        Run("tap OptionOpenBtn", "wait 0.2", "tap SoundOffBtn", "wait 0.2");
        Assert.True(Shown("soundOffBtn"));
        // Turning sound off leaves GM's music source not playing. Turning it back on restarts
        // norBgm.
        Assert.Null(Playing("GM"));
        Run("tap SoundOnBtn", "wait 0.2");
        Assert.True(Shown("soundOnBtn"));
        Assert.Equal("norBgm", Playing("GM"));
        Run("tap OptionCloseBtn", "wait 0.2");
        Assert.False(Shown("_optionPop"));

        Run("key escape", "wait 0.2");
        Assert.True(Shown("_QuitPop"));
        Run("tap QuitNoBtn", "wait 0.2");
        Assert.False(Shown("_QuitPop"));
        // Escape on the main screen opens the quit pop-up, and a second escape inside it quits
        // within 1 s.
        Run("key escape", "wait 0.2", "key escape", "wait 1");
        Assert.True(Engine.Quitted);
    }

    [Fact]
    public void LanguageIsPickedFromTheOptionList()
    {
        StartGame();
        Run("tap OptionOpenBtn", "wait 0.2");
        Assert.Equal(new[] { "Japanese", "Korean" }, Obj("_optionPop").GetComponent<UIPopupList>().items);

        // Choosing Korean sets Localization.language. The restart below shows the choice is kept
        // and reselected in the list.
        Run("select _optionPop Korean");

        Assert.Equal("Korean", Localization.language);
        Restart();
        Run("tap OptionOpenBtn", "wait 0.2");
        Assert.Equal("Korean", Obj("_optionPop").GetComponent<UIPopupList>().value);
    }

    [Fact]
    public void BannerShowsAtStartAndSocialScreensNeedSignIn()
    {
        StringWriter output = new StringWriter();
        TextWriter console = Console.Out;
        // Debug.Log writes to the console here, so capturing Console.Out collects the game's ad
        // and social messages. The finally restores it even if the game throws.
        Console.SetOut(output);
        try
        {
            StartGame();
            Run("tap ShowAchievements", "tap ShowLeaderboards");
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.Contains("[Ad] banner", output.ToString());
        // The local user is never signed in, so neither social screen is asked for.
        Assert.DoesNotContain("[Social]", output.ToString());
    }

    [Fact]
    public void AnimationEventsHideTheirObjectsAndPlayTheCatSound()
    {
        // The max-5 draw answering 3 lets the mouse appear later in this test when MouseTimer is
        // set.
        Engine.RandomOverride = (min, max) => max == 5 ? 3 : min;
        StartGame();
        Run("tap Hair", "send Touch TouchEnd", "send Cat CiSoundPlay");
        Assert.True(Shown("hairtext"));
        Assert.False(Shown("_TouchEft"));
        Assert.Equal("_catSound", Playing("Cat"));

        // Each "send" delivers the named animation event to the named object. The asserts after it
        // check that the hair text and the mouse have hidden themselves.
        Run("send HairAni HairAniEnd");
        Gm.MouseTimer = 60;
        Run("wait 0.1", "send Mouse MouseDelete");

        Assert.False(Shown("hairtext"));
        Assert.False(Shown("Mouse"));
    }
}
