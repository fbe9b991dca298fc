using System;
using System.Linq;
using I2.Loc;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Does the host's part when the game opens: loads the splash scene and runs frames until the main
/// menu is active, then makes the main menu's objects as that scene holds them and runs a few
/// frames. The engine's log shows as it happens; what the game did is printed at the end.
/// </summary>
public static class Program
{
    public static void Main()
    {
        new GameObject("Splash").AddComponent<LoadSplash>();
        for (int frame = 0; frame < 300 && SceneManager.GetActiveScene().name != "MainMenu"; frame++)
        {
            Engine.Step();
        }

        MenuManager menu = new GameObject("MenuManager").AddComponent<MenuManager>();
        menu.escape = Make("ExitDialog", false);
        menu.setting = Make("Settings", false);
        menu.chekConnection = Make("CheckConnection", false);
        menu.RemoveAdsButton = Make("RemoveAdsButton", true);
        menu.AdsFree = Make("AdsFree", false);

        GameObject music = Make("MusicManager", true);
        music.AddComponent<AudioSource>();
        MusicManager musicManager = music.AddComponent<MusicManager>();
        musicManager.SoundOn = Make("SoundOnIcon", true);
        musicManager.SoundOff = Make("SoundOffIcon", true);
        musicManager.MusicOn = Make("MusicOnIcon", true);
        musicManager.MusicOff = Make("MusicOffIcon", true);

        GameObject language = Make("LanguageDropdown", true);
        language.AddComponent<SelectLanguage>().D = language.AddComponent<Dropdown>();
        for (int frame = 0; frame < 5; frame++)
        {
            Engine.Step();
        }

        GameObject[] icons = { musicManager.SoundOn, musicManager.SoundOff, musicManager.MusicOn, musicManager.MusicOff };
        Console.WriteLine("Active scene: " + SceneManager.GetActiveScene().name);
        Console.WriteLine("SoundOn: " + PlayerPrefs.GetString("SoundOn") + ", MusicOn: " + PlayerPrefs.GetString("MusicOn"));
        Console.WriteLine("Icons showing: " + string.Join(", ", icons.Where(icon => icon.activeSelf).Select(icon => icon.name)));
        Console.WriteLine("Music playing: " + music.GetComponent<AudioSource>().isPlaying);
        Console.WriteLine("Language: " + LocalizationManager.CurrentLanguage + " (dropdown " + language.GetComponent<Dropdown>().value + ")");
    }

    static GameObject Make(string name, bool active)
    {
        var made = new GameObject(name);
        made.SetActive(active);
        return made;
    }
}
