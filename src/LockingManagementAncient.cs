/*
 * Drives the ancient level-select screen. Each frame it shows either the open button or the locked
 * marker for each level, based on "AL" preference flags. LoadLevel1 stores the chosen level in a
 * static field, shows the loading splash, sets the mode to "ancient" and shows an ad after 0.2
 * seconds when ads aren't removed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LockingManagementAncient : MonoBehaviour {
    public static int LevelNumberAncient = 1;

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
            // Index i reads key "AL" + (i + 2), so index 0 is level 2; LevelLocked must be at
            // least as long as LevelsNo.
            if (PlayerPrefs.GetInt("AL" + (i + 2)) == 1) {
                LevelsNo[i].gameObject.SetActive(true);
                LevelLocked[i].gameObject.SetActive(false);
            }
            else {
                LevelsNo[i].gameObject.SetActive(false);
                LevelLocked[i].gameObject.SetActive(true);
            }
        }
    }

    public void LoadLevel1(int lvl) {
        LevelNumberAncient = lvl;
        StartCoroutine(ShowAds());
        LoadingSplash.gameObject.SetActive(true);



        PlayerPrefs.SetString("mode", "ancient");
    }

    /// <summary>
    /// The chosen scene name is saved for the Inventory scene to read, rather than loaded directly.
    /// </summary>
    public void LoadScene(string scene) {
        PlayerPrefs.SetString("scene", scene);
        SceneManager.LoadSceneAsync("Inventory");
    }

    IEnumerator ShowAds() {
        yield return new WaitForSeconds(0.2f);
        if (PlayerPrefs.GetInt("adsRemoved") == 0) {

            AdsManager.Instance.ShowUnityAddAndAdmob();
        }
    }
}
