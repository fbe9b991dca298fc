/*
 * Runs the mountain level list in the same way as the jungle one. Saved ML flags decide, while
 * LevelSelection is active, which of each level's two objects is shown. LoadMountainLevel records
 * the level statically, saves the scene and mode, shows the splash and loads Inventory.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class LockingManagementMountain : MonoBehaviour {

    public GameObject LevelSelection;
    public GameObject[] LevelsNo;
    public GameObject[] LevelLocked;
    public static int LevelNumberM;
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

                // Element i reads the key ML(i+2), so element 0 uses ML2. A flag of 1 unlocks the
                // level; anything else, including a missing key, locks it.
                if (PlayerPrefs.GetInt("ML" + (i + 2)) == 1)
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
    public void LoadMountainLevel(int lvl)
    {


        LevelNumberM = lvl;


        // The ad check runs 0.1 s later inside a coroutine, after the asynchronous load below has
        // been started.
        StartCoroutine(ShowAds());
        PlayerPrefs.SetString("scene", "Mountain");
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
