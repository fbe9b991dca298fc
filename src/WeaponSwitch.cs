/*
 * Drives a weapon selection screen. One weapon object is shown at a time, and the price, name and
 * four stat sliders for the shown index are refreshed every frame. Ownership is a PlayerPrefs flag
 * per weapon, currentWeapon followed by the index, and it decides whether the buy or the play
 * controls appear; buying spends ScoreManager's score. Play stores the chosen index and loads the
 * level named by the scene preference, showing ads unless adsRemoved is set. Every per-weapon
 * array is indexed by current and needs at least as many entries as weapon.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class WeaponSwitch : MonoBehaviour
{

    public GameObject[] weapon;
    public int current;
    public int ancientCurrent;
    /// <summary>
    /// Weapon count used by the wraparound in nextVehicle and preVehicle and by the loop in Switch.
    /// </summary>
    int total;

    public Slider damageSlider;
    public float[] damagesValues;


    public Slider rangeSlider;
    public float[] rangeValues;

    public Slider powerSlider;
    public float[] powerValues;

    public Slider ammoSlider;
    public float[] ammoValues;

    public Text Name;

    public GameObject nextBtn, preBtn, playButton, lockButton;
    public int[] prices;
    public Text priceText;
    public string[] gameObjectNames;
    public Text nameText;
    public GameObject NotEnough;
    public GameObject buy, Unloced, loadingSplash, chekConnection;

    public GameObject withAds, NoAds;

    // Use this for initialization
    void Awake()
    {
        current = 0;
    }

    void Start()
    {
        Time.timeScale = 1;
        total = weapon.Length;
        StartCoroutine(Switch(current));
        // The bare currentWeapon key is written only by Play, so on a first visit the first weapon
        // is marked as owned through its per-index key.
        if (!(PlayerPrefs.HasKey("currentWeapon")))
        {
            PlayerPrefs.SetInt("currentWeapon" + current.ToString(), 1);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Values other than 0 or 1 leave both panels as they are.
        if (PlayerPrefs.GetInt("adsRemoved") == 0)
        {
            withAds.gameObject.SetActive(true);
            NoAds.gameObject.SetActive(false);

        }
        else if (PlayerPrefs.GetInt("adsRemoved") == 1)
        {
            withAds.gameObject.SetActive(false);
            NoAds.gameObject.SetActive(true);
        }
        priceText.text = prices[current].ToString();
        nameText.text = gameObjectNames[current];
        SwitchProps();

        // Only the key's presence counts, not its stored value.
        if (PlayerPrefs.HasKey("currentWeapon" + current.ToString()))
        {
            buy.gameObject.SetActive(false);
            playButton.gameObject.SetActive(true);
            lockButton.gameObject.SetActive(false);
            Unloced.gameObject.SetActive(true);
        }

        else
        {
            buy.gameObject.SetActive(true);
            playButton.gameObject.SetActive(false);
            lockButton.gameObject.SetActive(true);
            Unloced.gameObject.SetActive(false);
        }

    }

    public void nextVehicle()
    {
        weapon[current].gameObject.GetComponent<Animator>().SetTrigger("Exit");
        nameText.gameObject.GetComponent<Animation>().Play("objName");
        // Wraps around: with four weapons, next from index 3 goes to 0, and preVehicle from 0 goes
        // to 3.
        if (current < total - 1)
        {
            current++;

            StartCoroutine(Switch(current));

        }
        else
        {
            current = 0;
            StartCoroutine(Switch(current));
        }
    }

    public void preVehicle()
    {
        weapon[current].gameObject.GetComponent<Animator>().SetTrigger("Exit");
        nameText.gameObject.GetComponent<Animation>().Play("objName");
        if (current > 0)
        {
            current--;

            StartCoroutine(Switch(current));

        }
        else
        {
            current = total - 1;
            StartCoroutine(Switch(current));

        }
    }

    /// <summary>
    /// An interstitial ad is requested first when ads are not removed. The main menu then loads
    /// asynchronously behind the loading splash.
    /// </summary>
    public void back()
    {
        if (PlayerPrefs.GetInt("adsRemoved") == 0)
        {
            AdsManager.Instance.ShowAppLovinInt();
        }

        loadingSplash.gameObject.SetActive(true);
        SceneManager.LoadSceneAsync("MainMenu");
    }
    IEnumerator Switch(int index)
    {
        // The delay gives the Exit trigger set on the old weapon time to play before it is hidden.
        // Every weapon except index is then deactivated.
        yield return new WaitForSeconds(0.45f);

        for (int a = 0; a < total; a++)
        {
            if (a == index)
            {
                weapon[a].gameObject.SetActive(true);

            }
            else
            {
                weapon[a].gameObject.SetActive(false);
            }
        }
    }


    void SwitchProps()
    {
        damageSlider.value = damagesValues[current];
        rangeSlider.value = rangeValues[current];
        powerSlider.value = powerValues[current];
        ammoSlider.value = ammoValues[current];
    }

    public void MoreGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=BririTor");
    }

    public void Rateus()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.play.dino.jurassic.world.app");
    }
    public void Play()
    {
        // Same key name as the first-visit check in Start, with no index suffix; here it holds the
        // selected index.
        PlayerPrefs.SetInt("currentWeapon", (current));
        loadingSplash.gameObject.SetActive(true);

        StartCoroutine(ShowAd());
        // A scene preference other than these four loads nothing, and the loading splash stays on.
        if (PlayerPrefs.GetString("scene") == "Desert")
        {
            SceneManager.LoadSceneAsync("Desert");
        }
        else if (PlayerPrefs.GetString("scene") == "Jungle")
        {
            SceneManager.LoadSceneAsync("Jungle");
        }
        else if (PlayerPrefs.GetString("scene") == "Mountain")
        {
            SceneManager.LoadSceneAsync("Mountain");
        }

        else if (PlayerPrefs.GetString("scene") == "Medieval")
        {
            SceneManager.LoadSceneAsync("Medieval");
        }
    }

    public void BuyObject()
    {
        // A score equal to the price is enough and leaves 0. Otherwise nothing is spent and the
        // not-enough message shows.
        if (ScoreManager.Instance.score >= prices[current])
        {
            NotEnough.gameObject.SetActive(false);
            PlayerPrefs.SetInt("currentWeapon" + current.ToString(), 1);
            ScoreManager.Instance.score = ScoreManager.Instance.score - prices[current];

        }
        else
        {
            NotEnough.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Runs alongside the scene load started in Play, after a 0.1 s delay.
    /// </summary>
    IEnumerator ShowAd()
    {
        yield return new WaitForSeconds(0.1f);

        if (PlayerPrefs.GetInt("adsRemoved") == 0)
        {

            AdsManager.Instance.ShowUnityAdd();
        }
    }
    public void ShowRewardedAd()
    {
    }
}
