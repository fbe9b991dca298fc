/*
 * Drives the medieval level select. Each frame it shows the open or locked button for each level
 * from "MedL" preference flags. LoadLevel1 stores the level in a static field, shows the splash
 * and starts the ad coroutine, while LoadScene loads the Medieval scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LockingManagementMedieval : MonoBehaviour {

    public static int LevelNumberMedieval = 1;

    public GameObject[] LevelsNo;
    public GameObject[] LevelLocked;

    public GameObject LoadingSplash;
    void Start() {
        if (LoadingSplash) {
            LoadingSplash.gameObject.SetActive(false);
        }
     
    }

    // Update is called once per frame
    void Update() {

        for (int i = 0; i < LevelsNo.Length; i++) {
            // Index i reads key "MedL" + (i + 2), so index 0 is level 2; LevelLocked must be at
            // least as long as LevelsNo.
            if (PlayerPrefs.GetInt("MedL" + (i + 2)) == 1) {
                LevelsNo[i].gameObject.SetActive(true);
                LevelLocked[i].gameObject.SetActive(false);
            }
            else {
                LevelsNo[i].gameObject.SetActive(false);
                LevelLocked[i].gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Loads no scene itself; it records the level, shows the splash and shows an ad after 0.2
    /// seconds when ads aren't removed.
    /// </summary>
    public void LoadLevel1(int lvl) {
        LevelNumberMedieval = lvl;
        StartCoroutine(ShowAds());
        LoadingSplash.gameObject.SetActive(true);
    }

    public void LoadScene(string scene) {

        SceneManager.LoadSceneAsync("Medieval");
    }

    IEnumerator ShowAds() {
        yield return new WaitForSeconds(0.2f);
        if (PlayerPrefs.GetInt("adsRemoved") == 0) {

            AdsManager.Instance.ShowUnityAddAndAdmob();
        }
    }
}
