using UnityEngine;

public class GunRatate : MonoBehaviour {

	public float speed=0.5f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// Turns speed degrees per frame, so the spin rate follows the frame rate.
		transform.Rotate (0, speed, 0);
	}
}
