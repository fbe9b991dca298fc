/*
 * Controls the main menu. Each frame it shows either the remove-ads button or the ads-free object,
 * depending on the saved adsRemoved flag. Escape opens the quit prompt, hides settings and mutes
 * every AudioSource when both sound and music are on; No unmutes them under the same condition and
 * may show an ad. Level buttons save the scene name, start a coroutine that loads after four
 * seconds, and request an interstitial straight away.
 */
using UnityEngine;
using System.Collections;
using ControlFreak2;
using UnityEngine.SceneManagement;

public class MenuManager : MonoBehaviour {

    public GameObject escape;
    public GameObject setting;
    public GameObject chekConnection;
    public GameObject RemoveAdsButton;
    public GameObject AdsFree;

    // Use this for initialization
    
    void Start()
    {
        // Time.timeScale is global and persists across scene loads, so the menu sets normal speed
        // here.
        Time.timeScale = 1f;
    
    }   

    // Update is called once per frame
    void Update () {
        if (PlayerPrefs.GetInt("adsRemoved") == 0)
        {
            RemoveAdsButton.gameObject.SetActive(true);
            AdsFree.gameObject.SetActive(false);
        }
        else
        {
            RemoveAdsButton.gameObject.SetActive(false);
            AdsFree.gameObject.SetActive(true);
        }




        // This is checked every frame while the key is held, so the panel changes and muting
        // repeat until the key is released.
        if (CF2Input.GetKey(KeyCode.Escape))
        {

            escape.gameObject.SetActive(true);
            setting.gameObject.SetActive(false);
            if ((PlayerPrefs.GetString("SoundOn") == "True") && (PlayerPrefs.GetString("MusicOn") == "True"))
            {
                AudioSource[] objs = FindObjectsOfType<AudioSource>();
                foreach (AudioSource obj in objs)
                {
                    obj.mute = true;

                }

            }

        }
    }
    public void LoadLevel(string scene)
    {
        PlayerPrefs.SetString("scene", scene);
        // The coroutine is started by name so that it receives the string argument. The ad below
        // is requested at once, before the four-second wait ends.
        StartCoroutine("LoadScene", "Inventory");

        if (PlayerPrefs.GetInt("adsRemoved") == 0)
        {
            AdsManager.Instance.ShowInterstitial();
        }
    }
    public void Medieval()
    {

        StartCoroutine("LoadScene", "Medieval");
        if (PlayerPrefs.GetInt("adsRemoved") == 0)
        {
            AdsManager.Instance.ShowInterstitial();
        }
    }
    public void yes()
    {
        Application.Quit();
    }

    public void MoreGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleStudio");
    }

    public void Rateus()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app");
    }
    public void No()
    {
        if ((PlayerPrefs.GetString("SoundOn") == "True") && (PlayerPrefs.GetString("MusicOn") == "True"))
        {
            AudioSource[] objs = FindObjectsOfType<AudioSource>();
            foreach (AudioSource obj in objs)
            {
                obj.mute = false;
            }
        }


        if (PlayerPrefs.GetInt("adsRemoved") == 0)
        {
            AdsManager.Instance.ShowAppLovinInt();
        }
    }

    public void RewardedVideo()
    {
       
    }

    IEnumerator LoadScene(string scene)
    {
        yield return new WaitForSeconds(4f);
        // Both loads are started back to back with no yield between them: Inventory first, then
        // the named scene.
        SceneManager.LoadSceneAsync("Inventory");
        SceneManager.LoadSceneAsync(scene);
    }
}
