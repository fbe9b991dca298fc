/*
 * Drives the desert level select: while the selection panel is visible, it shows the open or
 * locked button for each level from "L" preference flags. Choosing a level stores it in a static
 * field, marks the mode and scene, shows the splash, starts loading Inventory and shows an
 * interstitial after 0.1 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LockingManagementDesert : MonoBehaviour {
    public GameObject LevelSelection;
    public GameObject[] LevelsNo;
    public GameObject[] LevelLocked;
    public static int LevelNumber;

    public GameObject LoadingSplash;

    void Start() {
        if (LoadingSplash) {
            LoadingSplash.gameObject.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update() {
        // The flags are only refreshed while the selection panel is active.
        if (LevelSelection.gameObject.activeSelf) {

            for (int i = 0; i < LevelsNo.Length; i++) {
                // Index i reads key "L" + (i + 2), so index 0 is level 2; a flag of 1 unlocks it.
                if (PlayerPrefs.GetInt("L" + (i + 2)) == 1) {
                    LevelsNo[i].gameObject.SetActive(true);
                    LevelLocked[i].gameObject.SetActive(false);
                }
                else {
                    LevelsNo[i].gameObject.SetActive(false);
                    LevelLocked[i].gameObject.SetActive(true);
                }
            }
        }
    }

    public void LoadDesertLevel(int lvl) {
        // Static, so the choice survives the scene load; unlike the other modes it starts at 0
        // rather than 1.
        LevelNumber = lvl;

        PlayerPrefs.SetString("mode", "notModern");
        PlayerPrefs.SetString("scene", "Desert");
        StartCoroutine(ShowAds());
        LoadingSplash.gameObject.SetActive(true);
        SceneManager.LoadSceneAsync("Inventory");

    }

    IEnumerator ShowAds() {
        yield return new WaitForSeconds(0.1f);
        if (PlayerPrefs.GetInt("adsRemoved") == 0) {
            AdsManager.Instance.ShowInterstitial();
        }
    }

}
