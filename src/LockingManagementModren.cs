/*
 * Runs the modern-mode level list. Each frame, without checking whether any panel is visible, it
 * shows or hides every level's LevelsNo and LevelLocked objects from the saved MML flags.
 * LoadLevel1 records the level and mode, shows the splash and requests ads after 0.2 s, but loads
 * nothing. LoadScene saves the scene name and starts loading Inventory.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class LockingManagementModren : MonoBehaviour {
    
    public GameObject[] LevelsNo;

    public GameObject[] LevelLocked;

    public GameObject LoadingSplash;

    /// <summary>
    /// The field is static, so the value survives scene loads, and it starts at 1 until LoadLevel1
    /// sets it.
    /// </summary>
    public static int LevelNumberMM=1;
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
        for (int i = 0; i < LevelsNo.Length; i++)
        {

            // Index 0 reads MML2, so the first level has no flag. A missing key gives 0 and shows
            // the level as locked.
            if (PlayerPrefs.GetInt("MML" + (i + 2)) == 1)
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
    public void LoadLevel1(int lvl)
    {


        LevelNumberMM = lvl;


        StartCoroutine(ShowAds());
        LoadingSplash.gameObject.SetActive(true);
        PlayerPrefs.SetString("mode", "modern");


    }
    public void LoadScene(string scene)
    {

        PlayerPrefs.SetString("scene", scene);
        SceneManager.LoadSceneAsync("Inventory");
    }
    IEnumerator ShowAds()
    {
        yield return new WaitForSeconds(.2f);
        if (PlayerPrefs.GetInt("adsRemoved") == 0)
        {
            AdsManager.Instance.ShowUnityAddAndAdmob();
        }
    }
}
