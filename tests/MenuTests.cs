/*
 * Runs the menu scenes, namely the main menu, settings, achievements and results, through
 * World.Load with seeded preferences, then drives them with Engine.Send messages, key presses,
 * clicks on drawn elements and stepped frames. Checks land on saved preferences, the log lines for
 * URLs, quitting, audio, sounds and ads, and the loaded level name. Missions builds the preference
 * pairs the achievements screen reads, and OpenSecretBox and Enter work the hidden code box by
 * tapping and typing.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Main menu, secret code box, settings, achievements and results.</summary>
public class MenuTests
{
    [Fact]
    public void FirstLaunchSeedsDefaultsAndSetsUpAdsThenLaterShowsAnInterstitial()
    {
        // A first launch must seed 10 missiles and PlayerCar1 and set up the banner and
        // interstitial; after 500 frames a reload of the menu must show the interstitial.
        World.Load("mainMenu");
        Assert.Equal(10, PlayerPrefs.GetInt("missile"));
        Assert.Equal("PlayerCar1", PlayerPrefs.GetString("playerSelect"));
        Assert.True(World.Logged("ad: banner YOUR_BANNER_AD_UNIT_ID shown"));
        Assert.True(World.Logged("ad: YOUR_INTERSTITIAL_AD_UNIT_ID loaded"));
        Engine.Frames(500);
        Engine.Load("mainMenu");
        Engine.Frames(1);
        Assert.True(World.Logged("ad: interstitial YOUR_INTERSTITIAL_AD_UNIT_ID shown"));
    }

    [Fact]
    public void SavedValuesAreNotSeededAgain()
    {
        // Trailing key and value pairs seed preferences; with a score already saved, no defaults
        // are added, so coins keep 700 and missile stays absent.
        World.Load("mainMenu", "score", 0, "coins", 700);
        Assert.Equal(700, PlayerPrefs.GetInt("coins"));
        Assert.False(PlayerPrefs.HasKey("missile"));
    }

    [Fact]
    public void MenuButtonsLoadOpenQuitAndPauseTheAudio()
    {
        World.Load("mainMenu");
        // RateUs, Exit and Music log the store URL, quit and audio paused in that order, leaving
        // audioLis at 0; Mute then logs audio resumed and saves 1.
        foreach (string button in new[] { "RateUs", "Exit", "Music" })
        {
            Engine.Send("menu", button);
        }
        Assert.Equal(0, PlayerPrefs.GetInt("audioLis"));
        Engine.Send("menu", "Mute");
        Assert.Equal(1, PlayerPrefs.GetInt("audioLis"));
        Assert.Equal(new[] { "open URL: market://details?id=com.traffic.carracer", "quit", "audio paused", "audio resumed" }, Engine.Log.Skip(Engine.Log.Count - 4));
        // Two frames after Escape, the button sound and an interstitial must both be logged.
        Engine.Key(KeyCode.Escape);
        Engine.Frames(2);
        Assert.True(World.Logged("sound: button on audioPlayer"));
        Assert.True(World.Logged("ad: interstitial YOUR_INTERSTITIAL_AD_UNIT_ID shown"));
        Engine.Send("menu", "PlayerSelect");
        Engine.Frames(1);
        Assert.Equal("playerSelect", Application.loadedLevelName);
    }

    [Fact]
    public void AchievementsButtonLoadsTheAchievementsScreen()
    {
        World.Load("mainMenu");
        Engine.Send("menu", "Achievements");
        Engine.Frames(110);
        Assert.True(World.Logged("ad: interstitial YOUR_INTERSTITIAL_AD_UNIT_ID shown"));
        Assert.True(World.Shows("Earn 30 Coins"));
    }

    /// <summary>
    /// Taps the hidden button the given number of times, then steps a frame so the box can be
    /// drawn.
    /// </summary>
    private static void OpenSecretBox(int taps)
    {
        for (int i = 0; i < taps; i++)
        {
            World.Click("Button", "secretStyle");
        }
        Engine.Frames(1);
    }

    /// <summary>
    /// Focuses the text field, types the code, steps a frame so the field holds it, then presses
    /// OK.
    /// </summary>
    private static void Enter(string code)
    {
        World.Click("TextField", null);
        Engine.Type(code);
        Engine.Frames(1);
        World.Click("Button", "OK");
    }

    [Fact]
    public void SixTapsOpenTheCodeBoxAndTheCodeGivesCoins()
    {
        World.Load("mainMenu");
        OpenSecretBox(6);
        Enter("tabullah");
        Engine.Frames(1);
        Assert.Equal(50000, PlayerPrefs.GetInt("coins"));
        Assert.Null(World.Drawn("Window", "Put Code Here"));
    }

    [Fact]
    public void CodeBoxNeedsSixTapsRefusesOtherCodesClearsWithDataAndClosesWithX()
    {
        World.Load("mainMenu");
        // Five taps leave the box closed and a sixth opens it; a code one letter off shows the
        // notice and leaves coins at 0, data leaves no score saved, and X closes the box.
        OpenSecretBox(5);
        Assert.Null(World.Drawn("Window", "Put Code Here"));
        OpenSecretBox(1);
        Enter("tabulah");
        Engine.Frames(1);
        Assert.True(World.Shows(" Please Provide A Legel Code"));
        Assert.Equal(0, PlayerPrefs.GetInt("coins"));
        Enter("data");
        Assert.False(PlayerPrefs.HasKey("score"));
        OpenSecretBox(6);
        World.Click("Button", "X");
        Engine.Frames(1);
        Assert.Null(World.Drawn("Window", "Put Code Here"));
    }

    [Fact]
    public void VolumeSliderIsSavedAndAppliedAndTheButtonsLeave()
    {
        World.Load("settings", "music", 0);
        GuiElement slider = World.Drawn("HorizontalSlider", null);
        // A click three quarters along the slider must save and apply 0.3, to three decimals, two
        // frames later.
        Engine.Click(slider.rect.x + slider.rect.width * 3 / 4, slider.rect.y + 1);
        Engine.Frames(2);
        Assert.Equal(0.3f, PlayerPrefs.GetFloat("music"), 3);
        Assert.Equal(0.3f, GameObject.Find("soundObject").audio.volume, 3);
        World.Click("Button", "helpStyle");
        // Help is opened with backLevel saved as settings.
        Assert.Equal("settings", PlayerPrefs.GetString("backLevel"));
        Assert.Equal("help", Application.loadedLevelName);
        World.Load("settings");
        World.Click("Button", "creditStyle");
        Assert.Equal("credits", Application.loadedLevelName);
        World.Load("settings");
        World.Click("Button", "backStyle");
        Assert.Equal("mainMenu", Application.loadedLevelName);
        World.Load("settings");
        Engine.Key(KeyCode.Escape);
        Engine.Frames(2);
        Assert.Equal("mainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void ClearDataAsksFirstAndNoKeepsTheData()
    {
        // The first clearDataStyle click only asks; noStyle closes the warning and keeps the 40
        // coins, while yesStyle deletes them.
        World.Load("settings", "coins", 40);
        World.Click("Button", "clearDataStyle");
        Engine.Frames(1);
        World.Click("Button", "noStyle");
        Engine.Frames(1);
        Assert.Null(World.Drawn("Window", "Warrning"));
        Assert.Equal(40, PlayerPrefs.GetInt("coins"));
        World.Click("Button", "clearDataStyle");
        Engine.Frames(1);
        World.Click("Button", "yesStyle");
        Assert.False(PlayerPrefs.HasKey("coins"));
    }

    /// <summary>
    /// Builds level1 to level39 as "true" or "false" strings, true for the numbers in done, then
    /// currentLevel and completeStatus 1; the 39 pairs fill indexes 0 to 77, so 2*39+4 = 82 slots
    /// leave 78 to 81 for the last two pairs. For example level4 goes to indexes 6 and 7.
    /// </summary>
    private static object[] Missions(int currentLevel, params int[] done)
    {
        object[] prefs = new object[2 * 39 + 4];
        for (int i = 1; i <= 39; i++)
        {
            prefs[2 * i - 2] = "level" + i;
            prefs[2 * i - 1] = done.Contains(i) ? "true" : "false";
        }
        prefs[78] = "currentLevel";
        prefs[79] = currentLevel;
        prefs[80] = "completeStatus";
        prefs[81] = 1;
        return prefs;
    }

    [Fact]
    public void AchievementsShowTheCurrentLevelsMissionsTicksBarAndTrophy()
    {
        // With currentLevel 1, the page shows levels 4 to 6, so done levels 4 and 5 give ticks
        // done, done, empty.
        World.Load("achievements", Missions(1, 4, 5));
        Engine.Frames(60);
        Assert.True(World.Shows("Unlock F1 Car") && World.Shows("Get 500 Coins (total)") && World.Shows("Trophy 2"));
        Assert.Equal(new[] { "tickDone", "tickDone", "tickEmpty" }, Engine.Drawn.Where(e => e.style == "tickStyle").Select(e => e.image));
        Assert.Equal(280f, Engine.Drawn.Where(e => e.kind == "Group").Last().rect.width);
        MissionManager manager = GameObject.Find("achievements").GetComponent<MissionManager>();
        Assert.Equal("level1", manager.levelStyle.normal.background.name);
        Assert.Equal("complete2", manager.completeStyle.normal.background.name);
        World.Click("Button", "backBtn");
        Assert.Equal("mainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void BrowsingPagesStopsAtTheFirstAndTheCurrentLevel()
    {
        World.Load("achievements", Missions(1, 2));
        Engine.Frames(60);
        // missionButtons opens the first page, levels 1 to 3, where only level 2 is ticked; Back
        // there stays put, and two Next clicks stop at the current page, so one Back returns to
        // the first.
        World.Click("Button", "missionButtons");
        Engine.Frames(51);
        Assert.True(World.Shows("Earn 30 Coins"));
        Assert.Equal(new[] { "tickEmpty", "tickDone", "tickEmpty" }, Engine.Drawn.Where(e => e.style == "tickStyle").Select(e => e.image));
        World.Click("Button", "cBackBtn");
        Assert.True(World.Shows("Earn 30 Coins"));
        for (int i = 0; i < 2; i++)
        {
            World.Click("Button", "cNextBtn");
            Engine.Frames(1);
        }
        Assert.True(World.Shows("Unlock F1 Car") && World.Shows("Trophy 2"));
        World.Click("Button", "cBackBtn");
        Engine.Frames(1);
        Assert.True(World.Shows("Earn 30 Coins"));
    }

    [Fact]
    public void ResultsCountUpTheRunAndRaiseTheLevel()
    {
        // After 101 frames the count-up shows the run's score, coins and time; a full XP bar at
        // level 1 saves level 2.
        World.Load("endGame", "score", 4000, "coins", 120, "highScore", 5000, "timerM", 1, "timerS", 30);
        Engine.Frames(101);
        Assert.True(World.Shows("4000") && World.Shows("120") && World.Shows("1 : 30") && World.Shows("Level: 1") && World.Shows("XP: 100%"));
        Assert.Equal(2, PlayerPrefs.GetInt("level"));
        // The next result counts XP from 0: 4000 of level 2's 6000 keeps the level.
        Engine.Load("endGame");
        Engine.Frames(1);
        Assert.Equal(2, PlayerPrefs.GetInt("level"));
        Engine.Key(KeyCode.Escape);
        Engine.Frames(2);
        Assert.Equal("mainMenu", Application.loadedLevelName);
        // Fifty frames are enough for a score of 50 to be shown.
        World.Load("endGame", "score", 50);
        Engine.Frames(50);
        Assert.True(World.Shows("50"));
        Engine.Send("endGame", "Player");
        Engine.Frames(1);
        Assert.Equal("playerSelect", Application.loadedLevelName);
    }

    [Fact]
    public void XpAddsUpBelowTheLevelsScore()
    {
        // 2000 of level 1's 4000 and 3000 of level 2's 6000 both give 50 XP, and neither raises
        // the level.
        World.Load("endGame", "score", 2000, "level", 1);
        Assert.Equal(50f, PlayerPrefs.GetFloat("xp"));
        World.Load("endGame", "score", 3000, "level", 2);
        Assert.Equal(50f, PlayerPrefs.GetFloat("xp"));
        Assert.Equal(2, PlayerPrefs.GetInt("level"));
    }
}
