/*
 * Checks the menu-side scripts: which scene each button loads, the defaults written on a first
 * launch, Continue and campaign unlocking from the win keys, menu music and the ad setting.
 * Loading a scene here only clears objects and records the name. Scene changes are therefore
 * checked through Active, and everything else through PlayerPrefs, animator states and activeSelf.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    static string Active => SceneManager.GetActiveScene().name;

    [Fact]
    public void WelcomeStateExitLoadsMainMenu()
    {
        // Leaving the welcome state loads MainMenu; a default state info and layer 0 suffice.
        new AfterWelcome().OnStateExit(new GameObject().AddComponent<Animator>(), default, 0);
        Assert.Equal("MainMenu", Active);
    }

    [Theory]
    [InlineData(typeof(MANAGERSYSTEM))]
    [InlineData(typeof(GameManager))]
    public void FirstLaunchWritesEveryDefault(Type manager)
    {
        // Each manager is checked on an empty install. HasKey matters because GetInt also returns
        // 0 for a missing key. The unlocks and counts must be written as 0, the switches as 1,
        // speed as 2, the saw as normal and the campaign level as 1.
        new GameObject().AddComponent(manager);
        Frames(1);
        foreach (var key in new[] { "green_saw", "red_saw", "blue_saw", "yellow_saw", "violet_saw", "rocket_launcher", "total_rockets",
            "total_green_gems", "total_red_gems", "total_blue_gems", "total_yellow_gems", "total_violet_gems" })
        {
            Assert.True(PlayerPrefs.HasKey(key), key);
            Assert.Equal(0, PlayerPrefs.GetInt(key));
        }
        foreach (var key in new[] { "high_quality", "camera_follow", "background_music", "advertisement" })
            Assert.Equal(1, PlayerPrefs.GetInt(key));
        Assert.Equal(2, PlayerPrefs.GetInt("speed"));
        Assert.Equal("normal", PlayerPrefs.GetString("default_saw"));
        Assert.Equal("1", PlayerPrefs.GetString("current_campaign_level"));
    }

    [Fact]
    public void DefaultsKeepSavedValuesAndRocketsFollowTheLauncher()
    {
        PlayerPrefs.SetInt("speed", 4);
        PlayerPrefs.SetInt("camera_follow", 0);
        PlayerPrefs.SetInt("total_red_gems", 7);
        PlayerPrefs.SetString("current_campaign_level", "12");
        PlayerPrefs.SetInt("rocket_launcher", 3);
        // No frame is stepped: existing values must survive the default pass, and total_rockets
        // must already equal the rocket_launcher level of 3 once the component is added.
        Add<MANAGERSYSTEM>();
        Assert.Equal(4, PlayerPrefs.GetInt("speed"));
        Assert.Equal(0, PlayerPrefs.GetInt("camera_follow"));
        Assert.Equal(7, PlayerPrefs.GetInt("total_red_gems"));
        Assert.Equal("12", PlayerPrefs.GetString("current_campaign_level"));
        Assert.Equal(3, PlayerPrefs.GetInt("total_rockets"));
    }

    [Fact]
    public void MenuButtonsLoadTheirScenesQuitAndAsk()
    {
        var menu = Add<MANAGERSYSTEM>();
        var game = Add<GameManager>();
        // Each pair is a button handler and the scene it must load; both managers share the common
        // buttons, and the market scene name contains a space.
        foreach (var (press, scene) in new (Action, string)[] {
            (menu.CampaignScene, "Campaign"), (menu.SurvivalScene, "Survival"), (menu.UpgradeScene, "Upgrade"),
            (menu.TutorialScene, "Tutorial"), (menu.MainMenu, "MainMenu"), (menu.GemMarket, "Gem Market"),
            (game.CampaignScene, "Campaign"), (game.SurvivalScene, "Survival"), (game.UpgradeScene, "Upgrade"),
            (game.TutorialScene, "Tutorial"), (game.MainMenu, "MainMenu") })
        {
            press();
            Assert.Equal(scene, Active);
        }
        menu.QuitGame();
        Assert.True(Application.quitRequested);

        // The animator sits on an object tagged askwindow, and AskForQuit must play its askwindow
        // state.
        var window = new GameObject { tag = "askwindow" }.AddComponent<Animator>();
        menu.AskForQuit();
        Assert.Equal(new[] { "askwindow" }, window.states);
    }

    [Fact]
    public void RemovingAdsHidesTheButton()
    {
        var menu = Add<MANAGERSYSTEM>();
        menu.isMainMenu = true;
        var ask = menu.panel_askremovead.AddComponent<Animator>();
        menu.removeadsuccess.AddComponent<Animator>();
        Frames(1);
        // Asking plays the ask window but leaves the button shown; only RemoveAd_Success saves
        // advertisement 0, and the button hides from the next frame.
        menu.AskForremovead();
        Assert.Equal(new[] { "askwindow" }, ask.states);
        Assert.True(menu.buttonRemovead.activeSelf);

        menu.RemoveAd_Success();
        Frames(1);
        Assert.Equal(0, PlayerPrefs.GetInt("advertisement"));
        Assert.False(menu.buttonRemovead.activeSelf);
    }

    [Theory]
    [InlineData("", "1", "Start Level 1")]
    [InlineData("1 2", "3", "Continue Level 3")]
    [InlineData("1 2 3", "3", "Continue Level 4")]
    public void ContinueOffersTheSavedOrNextLevel(string won, string saved, string offer)
    {
        // Each listed level is marked won. With nothing won, Level 1 is offered; with 1 and 2 won,
        // the saved 3 is continued; once the saved 3 is won too, the next level, 4, is offered.
        foreach (var level in won.Split(' ', StringSplitOptions.RemoveEmptyEntries)) PlayerPrefs.SetInt("win" + level, 1);
        PlayerPrefs.SetString("current_campaign_level", saved);
        var menu = Add<UISYSTEM>();
        Frames(1);
        Assert.Equal(offer, menu.ContinueText.text);
        Add<LoadScene>().Load_Continue_Level();
        // [^1] takes the offer's last word, the level number, which Load_Continue_Level must load
        // as the scene.
        Assert.Equal(offer.Split(' ')[^1], Active);
    }

    [Fact]
    public void ContinueHidesAfterWin80AndMusicButtonsFollowTheSetting()
    {
        PlayerPrefs.SetString("current_campaign_level", "1");
        PlayerPrefs.SetInt("background_music", 0);
        var menu = Add<UISYSTEM>();
        Frames(1);
        Assert.True(menu.ButtonContinue.activeSelf);
        Assert.True(menu.MusicOffButton.gameObject.activeSelf);
        Assert.False(menu.MusicOnButton.gameObject.activeSelf);

        // After win80 the Continue button hides, and the music buttons swap with the setting on
        // the next frame, so both are read every frame.
        PlayerPrefs.SetInt("win80", 1);
        PlayerPrefs.SetInt("background_music", 1);
        Frames(1);
        Assert.False(menu.ButtonContinue.activeSelf);
        Assert.False(menu.MusicOffButton.gameObject.activeSelf);
        Assert.True(menu.MusicOnButton.gameObject.activeSelf);
    }

    [Fact]
    public void MenuMusicPlaysLoopingAndSwitches()
    {
        PlayerPrefs.SetInt("background_music", 1);
        var music = Add<SYSTEMAUDIO>();
        (music.music2, music.music3, music.music4) = (new AudioClip(), new AudioClip(), new AudioClip());
        Frames(1);
        var source = music.audioData2;
        // Any of the three clips may be chosen, but it must be playing and looping.
        Assert.Contains(source.clip, new[] { music.music2, music.music3, music.music4 });
        Assert.True(source.isPlaying && source.loop);

        // MusicOff and MusicOn change playback at once and save the setting as 0 or 1.
        music.MusicOff();
        Assert.False(source.isPlaying);
        Assert.Equal(0, PlayerPrefs.GetInt("background_music"));
        music.MusicOn();
        Assert.True(source.isPlaying);
        Assert.Equal(1, PlayerPrefs.GetInt("background_music"));
    }

    [Fact]
    public void MenuMusicStaysSilentWhenOff()
    {
        PlayerPrefs.SetInt("background_music", 0);
        var music = Add<SYSTEMAUDIO>();
        Frames(1);
        Assert.False(music.audioData2.isPlaying);
    }

    /// <summary>
    /// A campaign button as the controller expects: an Image for the colour, a Button to enable, a
    /// Text first child for the label, and its level number.
    /// </summary>
    static CampaignButtonController LevelButton(int level)
    {
        var button = new GameObject();
        button.AddComponent<Image>();
        button.AddComponent<Button>();
        new GameObject("label").AddComponent<Text>().transform.SetParent(button.transform);
        var script = button.AddComponent<CampaignButtonController>();
        script.Level_Scene_Campaign = level;
        return script;
    }

    [Fact]
    public void CampaignButtonsShowWinsAndUnlockAfterThePreviousLevel()
    {
        PlayerPrefs.SetInt("win1", 1);
        var (one, two, three) = (LevelButton(1), LevelButton(2), LevelButton(3));
        // With win1 saved, level 1 is green as won, level 2 yellow and enabled as next, and level
        // 3 disabled.
        Frames(1);
        Assert.Equal(Color.green, one.GetComponent<Image>().color);
        Assert.Equal(Color.yellow, two.GetComponent<Image>().color);
        Assert.True(one.GetComponent<Button>().enabled);
        Assert.True(two.GetComponent<Button>().enabled);
        Assert.False(three.GetComponent<Button>().enabled);
        Assert.Equal("LEVEL 2", two.transform.GetChild(0).GetComponent<Text>().text);

        var loader = Add<LoadScene>();
        // Level_2 and Load_Specific_Level(14) load scenes named by the bare number.
        loader.Level_2();
        Assert.Equal("2", Active);
        loader.Load_Specific_Level(14);
        Assert.Equal("14", Active);
    }

    [Fact]
    public void TestingModeTurnsAdsBackOn()
    {
        PlayerPrefs.SetInt("advertisement", 0);
        Add<TESTING_MODE>();
        // Testing mode turns advertisement back to 1 after the first frame.
        Frames(1);
        Assert.Equal(1, PlayerPrefs.GetInt("advertisement"));
    }

    [Fact]
    public void TutorialShowsOnePanelAtATime()
    {
        var tutorial = Add<Tutorial>();
        // Each panel call shows its own panel and hides the other two.
        tutorial.StonePanel();
        Assert.Equal((false, true, false), (tutorial.carPanel.activeSelf, tutorial.stonepanel.activeSelf, tutorial.sawpanel.activeSelf));
        tutorial.SawPanel();
        Assert.Equal((false, false, true), (tutorial.carPanel.activeSelf, tutorial.stonepanel.activeSelf, tutorial.sawpanel.activeSelf));
        tutorial.CarcontrolPanel();
        Assert.Equal((true, false, false), (tutorial.carPanel.activeSelf, tutorial.stonepanel.activeSelf, tutorial.sawpanel.activeSelf));
    }
}
