/*
 * Turns the object about its Y axis while the left mouse button is dragged, and spins it slowly
 * otherwise.
 */
using UnityEngine;

public class rotateCar : MonoBehaviour
{
    public float sensitivity;
    Vector3 mouseReference;
    Vector3 mouseOffset;
    Vector3 rotation;
    // Use this for initialization
    void Start()
    {
        rotation = Vector3.zero;


    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            mouseReference = Input.mousePosition;
        }
        if (Input.GetMouseButton(0))
        {
            mouseOffset = Input.mousePosition - mouseReference;
            // Horizontal and vertical drag add up: with sensitivity 0.5, moving 10 right and 4 up
            // turns by -7 degrees this frame.
            rotation.y = -(mouseOffset.x + mouseOffset.y) * sensitivity;
            transform.Rotate(rotation);
            mouseReference = Input.mousePosition;
        }
        else
        {
            // The idle spin is sensitivity degrees per frame, so its speed follows the frame rate.
            transform.Rotate(Vector3.up * sensitivity);
        }
    }
}
