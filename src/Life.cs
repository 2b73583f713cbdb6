/*
 * Turns this object every frame to face the transform MainCamera publishes.
 */
using UnityEngine;

public class Life : MonoBehaviour
{
    void Update()
    {
        transform.LookAt(MainCamera.CameraTransform);
    }
}
