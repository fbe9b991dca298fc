/*
 * Hides a panel after its exit animation. Swape starts a coroutine that waits one frame, plays
 * "exit" on the first Animation found in the panel or its children, and deactivates the panel 0.3
 * s later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class PanelSwitching : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void Swape(GameObject panel) {

        StartCoroutine(SwitchPanel(panel));
    }

    IEnumerator SwitchPanel(GameObject panel)
    {
        yield return new WaitForSeconds(0);
        panel.gameObject.GetComponentInChildren<Animation>().Play("exit");
        yield return new WaitForSeconds(0.3f);
        panel.gameObject.SetActive(false);
    }



    


}
