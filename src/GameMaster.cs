/*
 * Runs the in-level HUD and menus as a state machine on the PanelName string. Update copies the
 * player's hitPoints into the health bar and text every frame, forces the game-over state once
 * health drops below 5.1, and shows only the panel that matches PanelName. Button handlers change
 * PanelName, Time.timeScale and the mute state of every AudioSource, and make AdsManager calls
 * when the adsRemoved preference is 0. The togle flag limits the muting and ads of the game-over
 * and level-complete states to one run per entry; Resume and Next set it back to true.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using ArabicSupport;
using UnityStandardAssets.CrossPlatformInput;

public class GameMaster : MonoBehaviour
{

    public GameObject GamePlayPanel;
    public GameObject PausePanel;
    public GameObject GameOverPanel;
    public GameObject LevelCompletPanel;
    public GameObject LoadingSplash;
    /// <summary>
    /// Only the four case labels in Update have an effect; any other string leaves the panels as
    /// they are.
    /// </summary>
    public string PanelName;
    public int LevelNo;
    public Text TimerTex;
    public float TimeLeft;
    public Text HealthText;
    public Image healthimage;
    public FPSPlayer PlayerHealth;
    public float health;
    public bool togle;
  

    public GameObject StartPoint;


    void Awake()
    {

        // This only logs; Update still reads PlayerHealth.hitPoints every frame.
        if (!PlayerHealth)
            Debug.Log("Assign fps player script to game manager");

        if (PlayerPrefs.GetString("MusicOn") == "True")
        {
            GetComponent<AudioSource>().Play();
        }
        else
        {
            GetComponent<AudioSource>().Stop();
        }

        // Time.timeScale is global and survives scene loads, so a 0 left by a pause or end panel
        // is cleared here.
        Time.timeScale = 1;
    }

    void Start()
    {
        PanelName = "GamePlayPanel";
        LoadingSplash.gameObject.SetActive(false);
        togle = true;
      
    }
    void Update()
    {
        health = PlayerHealth.hitPoints;
        // hitPoints is treated as out of 100: 75 fills three quarters of the bar, and Floor shows
        // 75.6 as 75.
        healthimage.fillAmount = health / 100;
        this.HealthText.text = Mathf.Floor(health).ToString();
        // Play goes on at 5.1 or above, while 5.0 means game over. Because this check runs before
        // the switch every frame, no other state can hold while health stays this low.
        if (health < 5.1f)
        {
            PanelName = "GameOverPanel";
        }

        switch (PanelName)
        {
            case "GamePlayPanel":
                GamePlayPanel.gameObject.SetActive(true);
                PausePanel.gameObject.SetActive(false);
                GameOverPanel.gameObject.SetActive(false);
                LevelCompletPanel.gameObject.SetActive(false);
                // The timer only runs in this state, so pausing or ending the level freezes it.
                TimeLeft -= Time.deltaTime;
                float minutes = Mathf.Floor(TimeLeft / 60);
                float seconds = TimeLeft % 60;
                break;
            case "PausePanel":
                GamePlayPanel.gameObject.SetActive(false);
                PausePanel.gameObject.SetActive(true);
                GameOverPanel.gameObject.SetActive(false);
                LevelCompletPanel.gameObject.SetActive(false);
                break;
            case "GameOverPanel":
                GamePlayPanel.gameObject.SetActive(false);
                PausePanel.gameObject.SetActive(false);
                GameOverPanel.gameObject.SetActive(true);
                LevelCompletPanel.gameObject.SetActive(false);
                // A timeScale of 0 stops gameplay driven by deltaTime, but Update still runs, so
                // the panel switch keeps being applied.
                Time.timeScale = 0;
                // Without this guard, audio would be muted and an ad requested on every frame this
                // state lasts.
                if (togle)
                {
                    AudioSource[] audios = FindObjectsOfType<AudioSource>();
                    foreach (AudioSource source in audios)
                    {
                        source.mute = true;
                    }
                    if (PlayerPrefs.GetInt("adsRemoved") == 0)
                    {
                        AdsManager.Instance.ShowAppLovinInt();
                    }
                    togle = false;
                }
                
                break;
            // WaitFroWhile sets this state two seconds after it starts.
            case "LevelCompletPanel":
                GamePlayPanel.gameObject.SetActive(false);
                PausePanel.gameObject.SetActive(false);
                GameOverPanel.gameObject.SetActive(false);
                LevelCompletPanel.gameObject.SetActive(true);
                Time.timeScale = 0;
                if (togle)
                {
                    AudioSource[] audios = FindObjectsOfType<AudioSource>();
                    foreach (AudioSource source in audios)
                    {
                        source.mute = true;
                    }
                    if (PlayerPrefs.GetInt("adsRemoved") == 0)
                    {
                        AdsManager.Instance.ShowBannerMediamRect();
                        AdsManager.Instance.ShowUnityApplovin();
                    }
                    togle = false;
                }
                break;
        }

    }
    public void ClickHereToContinue()
    {
        // Only restores time; PanelName and any muted audio stay as they are.
        Time.timeScale = 1;
    }
    public void PausedHere()
    {
        // Unlike the end states, pausing has no togle guard, so it mutes and requests ads on every
        // call.
        PanelName = "PausePanel";
        AudioSource[] audios = FindObjectsOfType<AudioSource>();
        foreach (AudioSource source in audios)
        {
            source.mute = true;
        }
        if (PlayerPrefs.GetInt("adsRemoved") == 0)
        {
            AdsManager.Instance.ShowBannerMediamRect();
            AdsManager.Instance.ShowUnityApplovin();
        }
        Time.timeScale = 0;
    }

    public void SettingClicked()
    {
        Time.timeScale = 0;
        AudioSource[] audios = FindObjectsOfType<AudioSource>();
        foreach (AudioSource source in audios)
        {
            source.mute = true;
        }
        if (!PausePanel.gameObject.activeSelf && !GameOverPanel.gameObject.activeSelf)
        {

        }
    }

    /// <summary>
    /// Undoes the pause and mute of SettingClicked but leaves PanelName alone.
    /// </summary>
    public void SettingBackClicked()
    {
        Time.timeScale = 1;
        AudioSource[] audios = FindObjectsOfType<AudioSource>();
        foreach (AudioSource source in audios)
        {
            source.mute = false;
        }
    }

    public void Resume()
    {
        if (PlayerPrefs.GetInt("adsRemoved") == 0)
        {
            AdsManager.Instance.BannerMEdiamDestroy();
        }
        AudioSource[] audios = FindObjectsOfType<AudioSource>();
        foreach (AudioSource source in audios)
        {
            source.mute = false;
        }
        // Only the pause state is left here; if an end panel is showing, PanelName stays and only
        // time and sound come back.
        if (PausePanel.activeSelf)
        {
            PanelName = "GamePlayPanel";
        }
        Time.timeScale = 1;
        // Re-arming togle lets a later game-over or level-complete run its mute and ad again.
        togle = true;
      
    }
    public void Restart()
    {
        // Every AudioListener is re-enabled before the active scene is reloaded by name.
        AudioListener[] listeners = FindObjectsOfType<AudioListener>();
        foreach (AudioListener listener in listeners)
        {
            listener.enabled = true;
        }
        Time.timeScale = 1;

        if (PlayerPrefs.GetInt("adsRemoved") == 0)
        {
            AdsManager.Instance.BannerMEdiamDestroy();
        }
        SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().name);
    }
    public void MenuBack()
    {
        AudioListener[] listeners = FindObjectsOfType<AudioListener>();
        foreach (AudioListener listener in listeners)
        {
            listener.enabled = true;
        }
        Time.timeScale = 1;
        // LoadScene waits four seconds of scaled time, so timeScale is set to 1 first; at 0 the
        // wait would never finish.
        StartCoroutine("LoadScene", "MainMenu");
        if (PlayerPrefs.GetInt("adsRemoved") == 0)
        {
            AdsManager.Instance.BannerMEdiamDestroy();
            AdsManager.Instance.ShowInterstitial();
        }
    }
    /// <summary>
    /// Returns to gameplay from the level-complete panel, unmuting audio and re-arming togle for
    /// the next end state.
    /// </summary>
    public void Next()
    {
        AudioSource[] audios = FindObjectsOfType<AudioSource>();
        foreach (AudioSource source in audios)
        {
            source.mute = false;
        }
        PanelName = "GamePlayPanel";
        Time.timeScale = 1;
        togle = true;
        if (PlayerPrefs.GetInt("adsRemoved") == 0)
        {
            AdsManager.Instance.BannerMEdiamDestroy();
        }
    }
    IEnumerator LoadScene(string scene)
    {
        // WaitForSeconds counts scaled time, so the scene loads only while timeScale is above
        // zero; both callers set it to 1 in the same frame.
        yield return new WaitForSeconds(4);
        SceneManager.LoadSceneAsync(scene);
    }

    public void OnGun()
    {
        StartCoroutine("LoadScene", "Inventory");
        Time.timeScale = 1;
        if (PlayerPrefs.GetInt("adsRemoved") == 0)
        {
            AdsManager.Instance.BannerMEdiamDestroy();
            AdsManager.Instance.ShowAppLovinInt();
        }
    }


    /// <summary>
    /// Each of these handlers opens a fixed store page through Application.OpenURL.
    /// </summary>
    public void BusSimulator()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.busdriver");
    }
    public void ToyTruck()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.toytruck");
    }
    public void WildHunter()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.wildhunter");
    }
    public void DuckHunter()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.duckhunter");
    }
    public void Rabbithunter()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.rabbithunter");
    }
    public void DinosaurHunter3D()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.dinohunter");
    }
    public void RateUS()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.dinoworld");
    }

    void PlayerSpawnpoint()
    {
        
    }
    /// <summary>
    /// Adds 30 points through the ScoreManager singleton.
    /// </summary>
    public void Ondeath()
    {
        ScoreManager.Instance.AddScore(30);
    }
    /// <summary>
    /// Revives the player at StartPoint with sound and time restored. Health has to be reset, or
    /// the below-5.1 check in the next Update would force game over again.
    /// </summary>
    public void GameOverResume()
    {
        // This tops health up to exactly 100, whatever it was.
        PlayerHealth.hitPoints = 100;
        AudioSource[] audios = FindObjectsOfType<AudioSource>();
        foreach (AudioSource source in audios)
        {
            source.mute = false;
        }

        Time.timeScale = 1;
        PlayerHealth.transform.position = StartPoint.transform.position;
        if (GameOverPanel.activeSelf)
        {
            PanelName = "GamePlayPanel";
        }
    }
    /// <summary>
    /// Waits two seconds of scaled time, then switches to the level-complete state; its panel, mute
    /// and ads follow in the next Update.
    /// </summary>
    IEnumerator WaitFroWhile()
    {

        yield return new WaitForSeconds(2);
        PanelName = "LevelCompletPanel";

    }
}
