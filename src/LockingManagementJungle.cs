/*
 * Runs the jungle level list. While LevelSelection is active, each frame shows a level's LevelsNo
 * object and hides its LevelLocked object when the saved flag is 1, and does the reverse
 * otherwise. LoadJungleLevel stores the chosen level in a static field that survives the scene
 * change, saves the scene and mode strings, shows the splash and starts loading Inventory.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class LockingManagementJungle : MonoBehaviour {
    public GameObject LevelSelection;
    public GameObject[] LevelsNo;
    public GameObject[] LevelLocked;
    public static int LevelNumberJ;
    public GameObject LoadingSplash;
    // Use this for initialization
    void Start()
    {
        if (LoadingSplash)
        {
            LoadingSplash.gameObject.SetActive(false);

        }
    }

    // Update is called once per frame
    void Update()
    {

        if (LevelSelection.gameObject.activeSelf)
        {

            for (int i = 0; i < LevelsNo.Length; i++)
            {

                // Element 0 reads JL2 and element 1 reads JL3, so the first level has no flag
                // here. A missing key reads as 0, which shows the level as locked.
                if (PlayerPrefs.GetInt("JL" + (i + 2)) == 1)
                {

                    LevelsNo[i].gameObject.SetActive(true);
                    LevelLocked[i].gameObject.SetActive(false);
                }
                else
                {
                    LevelsNo[i].gameObject.SetActive(false);
                    LevelLocked[i].gameObject.SetActive(true);
                }
            }
        }
    }
    public void LoadJungleLevel(int lvl)
    {


        LevelNumberJ = lvl;


        // The ad request waits 0.1 s inside a coroutine, so it comes after the scene load below
        // has started.
        StartCoroutine(ShowAds());
        PlayerPrefs.SetString("scene", "Jungle");
        PlayerPrefs.SetString("mode", "notModern");
        LoadingSplash.gameObject.SetActive(true);
        SceneManager.LoadSceneAsync("Inventory");

    }
    IEnumerator ShowAds()
    {
        yield return new WaitForSeconds(.1f);
        if (PlayerPrefs.GetInt("adsRemoved") == 0)
        {
            AdsManager.Instance.ShowInterstitial();
        }
    }
}
