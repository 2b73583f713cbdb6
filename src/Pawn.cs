/*
 * Clicking this object swaps it for building and Effect at its pose; Destroy waits until the end
 * of the frame, so the transform is still readable.
 */
using UnityEngine;

public class Pawn : MonoBehaviour
{
    
    public Transform building;
    public Transform Effect;
   

    void OnMouseDown()
    {
        Destroy(gameObject);
        Instantiate(building, transform.position, transform.rotation);
        Instantiate(Effect, transform.position, transform.rotation);

    }
}
