using UnityEngine;

/// <summary>
/// Declares no fields or logic. Adding it only tags a GameObject with this type.
/// </summary>
public class wayps : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
