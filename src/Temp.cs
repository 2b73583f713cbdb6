/*
 * Grows the object from zero scale, picks its texture from state, and when clicked spawns Buttons
 * at its own position and rotation, then removes itself.
 */
using System;
using Boo.Lang;
using UnityEngine;
public class Temp : MonoBehaviour
{
  public int state = default(int);
  public Texture defaultTexture = default(Texture);
  public Texture FirstClickTexture = default(Texture);
  public float timer = default(float);
  public Transform Buttons = default(Transform);
  public virtual void Update()
  {
    if (state == 0) renderer.material.SetTexture("_MainTex", defaultTexture); else if (state == 1) renderer.material.SetTexture("_MainTex", FirstClickTexture);
    // Scale follows timer, capped at 0.15, so the object reaches full size after 0.15 seconds;
    // timer itself stops counting at 5.
    float size = timer;
    if (!((size <= 0.15f))) size = 0.15f;
    transform.localScale = new Vector3(size, size, size);
    if (!((timer >= 5))) timer += UnityEngine.Time.deltaTime;
  }
  public virtual void OnMouseDown()
  {
    UnityEngine.Object.Instantiate(Buttons, transform.position, transform.rotation);
    Destroy(gameObject);
    timer = 0;
  }
}
