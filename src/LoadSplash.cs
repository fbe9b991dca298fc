/*
 * Runs once in the boot scene: it creates the "adsRemoved" preference as 0 if it is missing,
 * resets the time scale, shows a top banner when ads aren't removed, and after one second loads
 * MainMenu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadSplash : MonoBehaviour {

    void Start() {
        Time.timeScale = 1f;
        if (!PlayerPrefs.HasKey("adsRemoved")) {

            PlayerPrefs.SetInt("adsRemoved", 0);
        }

        StartCoroutine("Load");
    }

    // Update is called once per frame
    void Update() {

    }
    IEnumerator Load() {

        if (PlayerPrefs.GetInt("adsRemoved") == 0) {

            AdsManager.Instance.ShowBannerAtTopCenter();
        }
        yield return new WaitForSeconds(1f);

        SceneManager.LoadSceneAsync("MainMenu");
    }
}
