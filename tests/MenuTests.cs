/*
 * Checks LoadSplash, MenuManager, MusicManager and SelectLanguage, each added to an empty scene
 * with its fields set in code. Time advances through Run in 1/30 s frames, and keys are pressed
 * through Input.PressKey. Results are read from PlayerPrefs, the active scene name, active flags,
 * AudioSource state, the localization language and the count of logged lines.
 */
using System;
using I2.Loc;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
    [Fact]
    public void SplashStoresTheAdsFlagAsksForTheBannerAndLoadsTheMenuAfterASecond()
    {
        Add<LoadSplash>();
        // 0.9 s is 27 frames. By then the flag is stored and the banner requested, but the menu
        // loads only after the next 0.2 s pushes past one second.
        Run(0.9f);
        // The -1 default tells a stored 0 apart from a missing key.
        Assert.Equal(0, PlayerPrefs.GetInt("adsRemoved", -1));
        Assert.Equal(1, Logged("Ad ShowBannerAtTopCenter"));
        Assert.NotEqual("MainMenu", SceneManager.GetActiveScene().name);
        Run(0.2f);
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void SplashAsksForNoBannerOnceAdsAreRemoved()
    {
        // A preset 1 must come through the splash unchanged, and the banner request is skipped.
        PlayerPrefs.SetInt("adsRemoved", 1);
        Add<LoadSplash>();
        Run(1.1f);
        Assert.Equal(1, PlayerPrefs.GetInt("adsRemoved"));
        Assert.Equal(0, Logged("Ad ShowBannerAtTopCenter"));
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// The exit dialog starts inactive and the other three objects start active, so each assertion
    /// shows whether the menu changed them or left them alone.
    /// </summary>
    static MenuManager MakeMenu()
    {
        MenuManager menu = Add<MenuManager>();
        menu.escape = Make("Exit", false);
        menu.setting = Make("Settings");
        menu.RemoveAdsButton = Make("RemoveAds");
        menu.AdsFree = Make("AdsFree");
        return menu;
    }

    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    public void MenuShowsTheRemoveAdsButtonOrTheAdsFreeBadgeFromTheFlag(int adsRemoved)
    {
        PlayerPrefs.SetInt("adsRemoved", adsRemoved);
        MenuManager menu = MakeMenu();
        Engine.Step();
        // Exactly one of the two is shown: the remove-ads button for 0, the ads-free badge for 1.
        Assert.Equal(adsRemoved == 0, menu.RemoveAdsButton.activeSelf);
        Assert.Equal(adsRemoved == 1, menu.AdsFree.activeSelf);
    }

    [Fact]
    public void EscapeShowsTheExitDialogAndMutesWhileNoUnmutesAndYesQuits()
    {
        // Both flags are "True" here. The next test keeps SoundOn but sets MusicOn to "False", and
        // then Escape mutes nothing, so the muting depends on MusicOn.
        PlayerPrefs.SetString("SoundOn", "True");
        PlayerPrefs.SetString("MusicOn", "True");
        MenuManager menu = MakeMenu();
        AudioSource[] sources = Sources(2);
        // One Escape press plus one frame opens the exit dialog, hides settings and mutes both
        // sources made here.
        Input.PressKey(KeyCode.Escape);
        Engine.Step();
        Assert.True(menu.escape.activeSelf);
        Assert.False(menu.setting.activeSelf);
        Assert.All(sources, source => Assert.True(source.mute));
        // No is called without a frame being stepped, so it must unmute at once, and it logs one
        // ad request.
        menu.No();
        Assert.All(sources, source => Assert.False(source.mute));
        Assert.Equal(1, Logged("Ad ShowAppLovinInt"));
        // Application.isPlaying turning false is how quitting is observed here.
        menu.yes();
        Assert.False(Application.isPlaying);
    }

    [Fact]
    public void EscapeMutesNothingWhenTheMusicIsOff()
    {
        PlayerPrefs.SetString("SoundOn", "True");
        PlayerPrefs.SetString("MusicOn", "False");
        MakeMenu();
        AudioSource source = Add<AudioSource>();
        Input.PressKey(KeyCode.Escape);
        Engine.Step();
        Assert.False(source.mute);
    }

    [Fact]
    public void LoadLevelStoresTheSceneAndLoadsInventoryAfterFourSeconds()
    {
        MenuManager menu = MakeMenu();
        // The scene name is stored and the interstitial request logged at once. Inventory follows
        // only after about four seconds: 117 frames leave no scene loaded, and 123 frames bring
        // Inventory.
        menu.LoadLevel("Jungle");
        Assert.Equal("Jungle", PlayerPrefs.GetString("scene"));
        Assert.Equal(1, Logged("Ad ShowInterstitial"));
        Run(3.9f);
        // No scene has been loaded yet in this test, so the active scene's name is null.
        Assert.Null(SceneManager.GetActiveScene().name);
        Run(0.2f);
        Assert.Equal("Inventory", SceneManager.GetActiveScene().name);
        // Medieval loads its own scene, not Inventory, after the same wait.
        menu.Medieval();
        Run(4.1f);
        Assert.Equal("Medieval", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void MoreGamesAndRateUsOpenTheirPages()
    {
        MenuManager menu = MakeMenu();
        // Each button logs one OpenURL line for its own page, and both are checked separately.
        menu.MoreGames();
        menu.Rateus();
        Assert.Equal(1, Logged("OpenURL https://play.google.com/store/apps/developer?id=ExampleStudio"));
        Assert.Equal(1, Logged("OpenURL https://play.google.com/store/apps/details?id=com.example.app"));
    }

    /// <summary>
    /// Returns the manager, an AudioSource on the manager's own object and an AudioListener on a
    /// separate object. All four on/off indicator objects start active.
    /// </summary>
    static (MusicManager music, AudioSource source, AudioListener listener) MakeMusic()
    {
        MusicManager music = Add<MusicManager>();
        music.SoundOn = Make("SoundOn");
        music.SoundOff = Make("SoundOff");
        music.MusicOn = Make("MusicOn");
        music.MusicOff = Make("MusicOff");
        return (music, music.gameObject.AddComponent<AudioSource>(), Add<AudioListener>());
    }

    [Fact]
    public void MusicStoresUnsetFlagsAsTrueAndFlipsThemWithTheButtons()
    {
        var (music, source, listener) = MakeMusic();
        // With no flags stored, one frame saves both as "True", hides the Off indicators, leaves
        // the listener enabled and starts the music.
        Engine.Step();
        Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
        Assert.Equal("True", PlayerPrefs.GetString("MusicOn"));
        Assert.True(music.SoundOn.activeSelf && music.MusicOn.activeSelf && listener.enabled && source.isPlaying);
        Assert.False(music.SoundOff.activeSelf || music.MusicOff.activeSelf);
        // Each button flips its flag. Sound off drops AudioListener.volume to 0, and music off
        // stops the source.
        music.SoundOnOff();
        music.MusicOnOff();
        Engine.Step();
        Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));
        Assert.Equal("False", PlayerPrefs.GetString("MusicOn"));
        Assert.False(music.SoundOn.activeSelf || music.MusicOn.activeSelf || source.isPlaying);
        Assert.Equal(0, AudioListener.volume);
        Assert.True(music.SoundOff.activeSelf && music.MusicOff.activeSelf);
        // Music on again plays the source with ignoreListenerVolume set, so it is heard even
        // though the listener volume is still 0.
        music.MusicOnOff();
        Engine.Step();
        Assert.True(source.isPlaying && source.ignoreListenerVolume && listener.enabled);
    }

    [Fact]
    public void MusicKeepsAStoredFalse()
    {
        // A stored "False" is kept, not overwritten with "True". The music stays stopped while the
        // listener stays enabled.
        PlayerPrefs.SetString("MusicOn", "False");
        var (music, source, listener) = MakeMusic();
        Engine.Step();
        Assert.Equal("False", PlayerPrefs.GetString("MusicOn"));
        Assert.False(source.isPlaying);
        Assert.True(listener.enabled);
    }

    [Fact]
    public void LanguageFollowsTheDropdownAndTheButtons()
    {
        // Korean is expected to map to dropdown index 8 on the first frame, and index 2 then
        // selects French.
        LocalizationManager.CurrentLanguage = "Korean";
        SelectLanguage language = Add<SelectLanguage>();
        language.D = language.gameObject.AddComponent<Dropdown>();
        Engine.Step();
        Assert.Equal(8, language.D.value);
        language.D.value = 2;
        language.languageSelect();
        Assert.Equal("French", LocalizationManager.CurrentLanguage);
        // Index 11 is not applied, and the language stays French.
        language.D.value = 11;
        language.languageSelect();
        Assert.Equal("French", LocalizationManager.CurrentLanguage);
        // Neighbouring entries name different languages, so a button that set nothing would leave
        // the previous language and fail its check.
        var buttons = new (Action press, string language)[]
        {
            (language.Eng, "English"), (language.Spanish, "Spanish"), (language.French, "French"),
            (language.portegase, "Portuguese"), (language.russian, "Russian"), (language.thai, "Thai"),
            (language.Vetnamese, "Vietnamese"), (language.Indonesian, "Indonesian"), (language.Korean, "Korean"),
            (language.Japnese, "Japanese"), (language.Filipino, "Filipino"),
        };
        foreach (var button in buttons)
        {
            button.press();
            Assert.Equal(button.language, LocalizationManager.CurrentLanguage);
        }
    }

    [Fact]
    public void AnUnknownLanguageLeavesTheDropdownAlone()
    {
        // A language with no dropdown entry leaves the preset index 4 untouched after the first
        // frame.
        LocalizationManager.CurrentLanguage = "Klingon";
        SelectLanguage language = Add<SelectLanguage>();
        language.D = language.gameObject.AddComponent<Dropdown>();
        language.D.value = 4;
        Engine.Step();
        Assert.Equal(4, language.D.value);
    }
}
