/*
 * Drives the menu, launcher, game over and continue scenes through a test engine and checks what
 * they leave behind. Play loads a scene, Engine.Run advances simulated seconds, Engine.Frame steps
 * once, and Click or Key send input. Assertions then read the scene name, PlayerPrefs, audio
 * state, ad flags and the captured log. PlayerPrefs written before Play are read by the scene, so
 * several tests seed values first.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The launcher, the menus and the continue scene.
/// </summary>
public class MenuTests : GameTest
{
    [Fact]
    public void LauncherOpensTheMenuAfterThreeSeconds()
    {
        Play("Launcher");
        // The 2.9 and 0.2 second steps bracket the three-second delay: the launcher is still
        // showing at 2.9 seconds and the menu is showing by 3.1 seconds.
        Engine.Run(2.9f);
        Assert.Equal("Launcher", Engine.SceneName);
        Engine.Run(0.2f);
        Assert.Equal("Main Menu", Engine.SceneName);
    }

    [Fact]
    public void NewGameWritesTheStartingPrefsThenLoadsLevel1()
    {
        Play("Main Menu");
        Engine.Click(Find("New Game"));
        // These prefs are checked straight after the click, so they are written before the scene
        // changes.
        Assert.Equal(3, PlayerPrefs.GetInt("PlayerCurrentLives"));
        Assert.Equal(5, PlayerPrefs.GetInt("PlayerCurrentHealth"));
        Assert.Equal(5, PlayerPrefs.GetInt("PlayerMaxHealth"));
        Assert.True(PlayerPrefs.HasKey("CurrentPlayerScore"));
        Assert.Equal(1, PlayerPrefs.GetInt("Level1"));
        // Loading is delayed: the menu is still showing at 0.4 seconds and Level 1 by 0.6 seconds.
        Engine.Run(0.4f);
        Assert.Equal("Main Menu", Engine.SceneName);
        Engine.Run(0.2f);
        Assert.Equal("Level 1", Engine.SceneName);
    }

    [Fact]
    public void NewGameKeepsSavedPositiveValues()
    {
        // A saved life count of 0 is replaced by 3, while the positive health of 2 and score of 70
        // are kept.
        PlayerPrefs.SetInt("PlayerCurrentLives", 0);
        PlayerPrefs.SetInt("PlayerCurrentHealth", 2);
        PlayerPrefs.SetInt("CurrentPlayerScore", 70);
        Play("Main Menu");
        Engine.Click(Find("New Game"));
        Assert.Equal(3, PlayerPrefs.GetInt("PlayerCurrentLives"));
        Assert.Equal(2, PlayerPrefs.GetInt("PlayerCurrentHealth"));
        Assert.Equal(70, PlayerPrefs.GetInt("CurrentPlayerScore"));
    }

    [Fact]
    public void MuteAllSoundsTogglesTheVolumeAndSprite()
    {
        Play("Main Menu");
        var button = Find("MutAllSounds");
        var sprites = button.GetComponent<ButtonOnClick>();
        Engine.Click(button);
        // Volume and sprite are checked after one frame: the first click sets volume 0 with
        // buttonUp, and the second sets volume 1 with buttonDown.
        Engine.Frame();
        Assert.Equal(0, AudioListener.volume);
        Assert.Same(sprites.buttonUp, button.GetComponent<SpriteRenderer>().sprite);
        Engine.Click(button);
        Engine.Frame();
        Assert.Equal(1, AudioListener.volume);
        Assert.Same(sprites.buttonDown, button.GetComponent<SpriteRenderer>().sprite);
    }

    [Fact]
    public void MuteMusicMutesTheMenuAndLevelMusic()
    {
        Play("Main Menu");
        Engine.Click(Find("MuteMusicLevel"));
        Engine.Frame();
        Assert.True(Get<AudioSource>("MainMusic").mute);
        // The mute set in the menu carries into Level 1. Writing LevelMusic as 0 unmutes the track
        // within one frame, so the level music follows that pref.
        Play("Level 1");
        Assert.True(Get<AudioSource>("LevelMusic").mute);
        PlayerPrefs.SetInt("LevelMusic", 0);
        Engine.Frame();
        Assert.False(Get<AudioSource>("LevelMusic").mute);
    }

    [Fact]
    public void MenuMusicStaysOneObjectUntilALevelStarts()
    {
        Play("Main Menu");
        var music = Find("MainMusic");
        // Loading the menu again keeps the first music object and creates no second copy. Only
        // loading a level removes it.
        Play("Main Menu");
        Assert.Same(music, Find("MainMusic"));
        Assert.Single(Engine.Objects, o => o.name == "MainMusic");
        Play("Level 1");
        Assert.Null(Find("MainMusic"));
    }

    [Fact]
    public void WebsiteOpensItsAddress()
    {
        Play("Main Menu");
        Engine.Click(Find("Website"));
        // The click is checked through the OpenURL entry it writes to the log.
        Assert.Contains("OpenURL: https://example.com/", log.ToString());
    }

    [Fact]
    public void MenuShowsTheBannerAndEscapeQuits()
    {
        // The banner is hidden first, so the assertion shows that loading the scene itself turns
        // it back on.
        AdmobVNTIS._hideBanner();
        Play("Main Menu");
        Assert.True(AdmobVNTIS.bannerShown);
        Assert.False(Engine.HasQuit);
        Engine.Key(KeyCode.Escape);
        Assert.True(Engine.HasQuit);
    }

    [Fact]
    public void GetSkinReturnsTheAwokenManagersSkin()
    {
        Play("Main Menu");
        Assert.Same(Get<MyGuiManager>("MyGuiManager").guiSkin, MyGuiManager.GetSkin());
    }

    [Theory]
    [InlineData(null)]
    [InlineData("GotoMainMenu")]
    public void GameOverGoesToTheMenuAfterTheFade(string method)
    {
        AdmobVNTIS._hideBanner();
        Play("Game Over");
        Assert.True(AdmobVNTIS.bannerShown);
        // Both exits are covered, the Escape key and a GotoMainMenu call on the scene's object.
        // Each leaves in the same window between 0.4 and 0.6 seconds.
        if (method == null)
            Engine.Key(KeyCode.Escape);
        else
            Engine.Click(Find("Game Over"), method);
        Engine.Run(0.4f);
        Assert.Equal("Game Over", Engine.SceneName);
        Engine.Run(0.2f);
        Assert.Equal("Main Menu", Engine.SceneName);
    }

    [Theory]
    [InlineData(0, true)]
    [InlineData(1, false)]
    public void ContinueLoadsTheSavedLevelWithTheInterstitialUnlessFromKillPlayer(int fromKillPlayer, bool interstitial)
    {
        // levelToOpen names the scene that is loaded. A fromKillPlayer of 0 shows the
        // interstitial, and 1 skips it.
        PlayerPrefs.SetString("levelToOpen", "Level 2");
        PlayerPrefs.SetInt("fromKillPlayer", fromKillPlayer);
        Play("Touch To Countinue");
        Engine.Click(Find("Touch To Countinue"), "gotoPlayLevel");
        Assert.Equal(interstitial, log.ToString().Contains("Interstitial shown"));
        Engine.Frame();
        Assert.Equal("Level 2", Engine.SceneName);
    }

    [Fact]
    public void ContinueWithNoSavedLevelLogsAnErrorAndStays()
    {
        Play("Touch To Countinue");
        Engine.Click(Find("Touch To Countinue"), "gotoPlayLevel");
        Engine.Frame();
        // With no levelToOpen saved, the load is logged as an error and the continue scene stays
        // loaded.
        Assert.Contains("Error: Level ''", log.ToString());
        Assert.Equal("Touch To Countinue", Engine.SceneName);
    }

    [Fact]
    public void ContinueEscapeOpensTheMenu()
    {
        Play("Touch To Countinue");
        Engine.Key(KeyCode.Escape);
        // Escape reaches the main menu within half a second.
        Engine.Run(0.5f);
        Assert.Equal("Main Menu", Engine.SceneName);
    }
}
