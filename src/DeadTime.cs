/*
 * Destroys its object once life seconds have passed, 100 by default.
 */
using UnityEngine;

public class DeadTime : MonoBehaviour {
    public float life=100.0F;
    public float timer;
    public void Start()
    {
    }
    public void Update()
    {
        timer += Time.deltaTime;
        if (timer > life)
            Destroy(gameObject);
    }

}
