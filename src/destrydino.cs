using UnityEngine;

public class destrydino : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        // This runs every frame, and each call schedules another removal. The object goes about 6
        // seconds after its first frame.
        Destroy(this.gameObject, 6f);
    }
}
