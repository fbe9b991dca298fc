/*
 * Runs the in-level HUD for the ancient levels as a small state machine keyed by the PanelName
 * string. Each frame Update works out health from the health bar's fill, forces the game-over
 * state when it drops low, turns on the one panel that belongs to the current state and counts the
 * timer down only during play. The button handlers change PanelName, the time scale and the mute
 * state of every AudioSource, or load another scene. Awake plays or stops this object's music from
 * the "MusicOn" preference, and Start puts the HUD into the play state and hides the loading
 * splash.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameMasterAncient : MonoBehaviour {
    public GameObject GamePlayPanel;
    public GameObject PausePanel;
    public GameObject GameOverPanel;
    public GameObject LevelCompletPanel;
    public GameObject LoadingSplash;
    /// <summary>
    /// Only "GamePlayPanel", "PausePanel", "GameOverPanel", "LevelCompletPanel" and "Waiting" match
    /// a case in Update; any other value leaves the panels as they were.
    /// </summary>
    public string PanelName;

    public Text TimerTex;
    /// <summary>
    /// Seconds remaining, reduced only while the state is "GamePlayPanel".
    /// </summary>
    public float TimeLeft;

    public Text HealthText;
    public Image healthimage;
    /// <summary>
    /// Overwritten every frame from healthimage, so values set from outside don't last.
    /// </summary>
    public float health;

    /// <summary>
    /// While true, the game-over and level-complete states mute every AudioSource on every frame;
    /// Resume sets it, and the "Waiting" state clears it after one pass.
    /// </summary>
    public bool togle;
    public GameObject StartPoint;

    public int LevelMedieval;

    void Awake() {

        // Any stored value other than exactly "True" stops the music.
        if (PlayerPrefs.GetString("MusicOn") == "True")
        {
            GetComponent<AudioSource>().Play();
        }
        else
        {
            GetComponent<AudioSource>().Stop();
        }
        // Time.timeScale is global and survives scene loads, so a scene left paused at 0.1 or 0
        // would otherwise start slowed.
        Time.timeScale = 1f;

    }
    void Start() {
        if (PlayerPrefs.GetInt("adsRemoved") == 0) {
            
        }
        PanelName = "GamePlayPanel";

        LoadingSplash.gameObject.SetActive(false);

    }

    // Update is called once per frame
    void Update() {
        
    	if(PlayerPrefs.GetInt("adsRemoved") == 1) {
            
        }

        // The fill runs 0 to 1, so a fill of 0.487 gives health 48.7, shown as "48".
        health = (healthimage.fillAmount) * 100;
        HealthText.text = Mathf.Floor(health).ToString();

        // This runs before the switch on every frame, so a fill of 0.051 or less pulls the state
        // back to game over even right after a handler sets "GamePlayPanel".
        if (health < 5.1f) {
            PanelName = "GameOverPanel";
        }

        switch (PanelName) {
            case "GamePlayPanel":
                GamePlayPanel.gameObject.SetActive(true);
                PausePanel.gameObject.SetActive(false);
                GameOverPanel.gameObject.SetActive(false);
                LevelCompletPanel.gameObject.SetActive(false);

                // Time.deltaTime is scaled, so the countdown runs ten times slower at a time scale
                // of 0.1 and stops at 0.
                TimeLeft -= Time.deltaTime;
                var minutes = Mathf.Floor(TimeLeft / 60);//Divide the time left by sixty to get the minutes.
                var seconds = Mathf.Floor(TimeLeft % 60);//Use the remainder for the seconds.
                // For example, TimeLeft 125.7 gives minutes 2 and seconds floor(5.7) = 5, shown as
                // "02:05".
                TimerTex.text = string.Format("{0:00}:{1:00}", minutes, seconds);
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
                // 0.1 slows the game rather than freezing it, so Update and scaled timers keep
                // running.
                Time.timeScale = 0.1f;

                if (togle) {
                    AudioSource[] mAudioSources = FindObjectsOfType<AudioSource>();

                    foreach (AudioSource mAudioS in mAudioSources) {

                        mAudioS.mute = true;
                    }

                    if (PlayerPrefs.GetInt("adsRemoved") == 0) {

                    }
                }
                break;

            case "LevelCompletPanel":
                GamePlayPanel.gameObject.SetActive(false);
                PausePanel.gameObject.SetActive(false);
                GameOverPanel.gameObject.SetActive(false);
                LevelCompletPanel.gameObject.SetActive(true);
                Time.timeScale = 0.1f;

                if (togle) {
                    AudioSource[] mAudioSources = FindObjectsOfType<AudioSource>();

                    foreach (AudioSource mAudioS in mAudioSources) {

                        mAudioS.mute = true;
                    }

                    if (PlayerPrefs.GetInt("adsRemoved") == 0) {

                    }
                }

                break;

            // Shows the level-complete panel without changing the time scale, mutes everything
            // once, then clears togle so the search isn't repeated.
            case "Waiting":
                GamePlayPanel.gameObject.SetActive(false);
                PausePanel.gameObject.SetActive(false);
                GameOverPanel.gameObject.SetActive(false);
                LevelCompletPanel.gameObject.SetActive(true);

                if (togle) {
                    AudioSource[] mAudioSources = FindObjectsOfType<AudioSource>();

                    foreach (AudioSource mAudioS in mAudioSources) {

                        mAudioS.mute = true;
                    }

                    if (togle) {
                    }
                    togle = false;
                }
                break;
        }
    }

    /// <summary>
    /// Only restores normal speed; the panel and mute state stay as they are.
    /// </summary>
    public void ClickHereToContinue() {
        Time.timeScale = 1f;
    }

    /// <summary>
    /// Mutes all audio, slows time to 0.1 and switches to the pause state; Resume undoes all three.
    /// </summary>
    public void PausedHere() {
        AudioSource[] mAudioSources = FindObjectsOfType<AudioSource>();

        foreach (AudioSource mAudioS in mAudioSources) {

            mAudioS.mute = true;
        }
        if (PlayerPrefs.GetInt("adsRemoved") == 0) {
        }

        Time.timeScale = 0.1f;
        PanelName = "PausePanel";
    }
    /// <summary>
    /// Freezes time completely and mutes everything but leaves PanelName alone, so the current
    /// panel stays up; SettingBackClicked restores speed 1 and sound whatever the state was before.
    /// </summary>
    public void SettingClicked() {
        Time.timeScale = 0.0f;
        AudioSource[] mAudioSources = FindObjectsOfType<AudioSource>();

        foreach (AudioSource mAudioS in mAudioSources) {

            mAudioS.mute = true;
        }

        if (!PausePanel.gameObject.activeSelf && !GameOverPanel.gameObject.activeSelf) {
        }
    }
    public void SettingBackClicked() {
        Time.timeScale = 1f;
        AudioSource[] mAudioSources = FindObjectsOfType<AudioSource>();

        foreach (AudioSource mAudioS in mAudioSources) {

            mAudioS.mute = false;
        }
    }
    /// <summary>
    /// Returns to play only if the pause panel is showing, so calling it from game over restores
    /// sound and speed but leaves the panel up; it also sets togle, which turns muting back on for
    /// the end states.
    /// </summary>
    public void Resume() {
        if (PlayerPrefs.GetInt("adsRemoved") == 0) {
        }
        AudioSource[] mAudioSources = FindObjectsOfType<AudioSource>();

        foreach (AudioSource mAudioS in mAudioSources) {

            mAudioS.mute = false;
        }
        if (PausePanel.activeSelf) {
            PanelName = "GamePlayPanel";
        }
        Time.timeScale = 1f;
        togle = true;
    }

    /// <summary>
    /// The time scale is reset before reloading because it carries over into the reloaded scene.
    /// </summary>
    public void Restart() {
        AudioListener[] mAudioListeners = FindObjectsOfType<AudioListener>();

        foreach (AudioListener mAudioL in mAudioListeners) {

            mAudioL.enabled = true;
        }
        if (PlayerPrefs.GetInt("adsRemoved") == 0) {
        }
        Time.timeScale = 1f;
        SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().name);
    }

    public void MenuBack() {
        AudioListener[] mAudioListeners = FindObjectsOfType<AudioListener>();

        foreach (AudioListener mAudioL in mAudioListeners) {

            mAudioL.enabled = true;
        }
        if (PlayerPrefs.GetInt("adsRemoved") == 0) {
        }
        Time.timeScale = 1f;
        SceneManager.LoadSceneAsync("MainMenu");
    }

    /// <summary>
    /// Goes to MainMenu like MenuBack, but without re-enabling the audio listeners.
    /// </summary>
    public void Next() {
        if (PlayerPrefs.GetInt("adsRemoved") == 0) {
        }
        Time.timeScale = 1f;
        SceneManager.LoadSceneAsync("MainMenu");
    }
    public void OnGun() {
        if (PlayerPrefs.GetInt("adsRemoved") == 0) {
        }
        Time.timeScale = 1f;
        SceneManager.LoadSceneAsync("Inventory");
    }
    /// <summary>
    /// This method and the four after it open a fixed store page through Application.OpenURL.
    /// </summary>
    public void ToyTruck() {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.toytruck");
    }
    public void WildHunter() {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.wildhunter");
    }
    public void DuckHunter() {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.duckhunter");
    }
    public void Rabbithunter() {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.rabbithunter");
    }
    public void RateUS() {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.dinogame");
    }

    void PlayerSpawnpoint() {

    }


    public void Continue() {
        Time.timeScale = 1f;
    }

    /// <summary>
    /// Unmutes everything and restores speed, and switches to play only if the game-over panel is
    /// up; unless the health bar's fill has been raised above 0.051, the check in Update sends the
    /// state straight back to game over.
    /// </summary>
    public void GameOverResume() {

        AudioSource[] mAudioSources = FindObjectsOfType<AudioSource>();

        foreach (AudioSource mAudioS in mAudioSources) {

            mAudioS.mute = false;
        }
        Time.timeScale = 1f;
        if (GameOverPanel.activeSelf) {
            PanelName = "GamePlayPanel";
        }
    }

    /// <summary>
    /// WaitForSeconds uses scaled time, so at a time scale of 0.1 the two seconds take about twenty
    /// real seconds before the state becomes level complete.
    /// </summary>
    IEnumerator WaitFroWhile() {
        yield return new WaitForSeconds(2);
        PanelName = "LevelCompletPanel";
    }
}
