/*
 * Spins the object about a world axis chosen by Mode at speed degrees per second: 0 is up, 1 is
 * forward and 2 is right. Mode 3 spins about up and also pulses the uniform scale through Wave.
 */
using Boo.Lang;
using UnityEngine;
public class Rotator : MonoBehaviour
{
  public int speed = 200;
  public int Mode = 0;
  public float Wspeed = 0.1f;
  public bool dire = true;
  public float maxim = 5;
  public float wave = 0;
  public float minim = 3;
  public virtual void Update()
  {
    if (Mode == 0) transform.Rotate(Vector3.up * UnityEngine.Time.deltaTime * speed, Space.World);
    if (Mode == 1) transform.Rotate(Vector3.forward * UnityEngine.Time.deltaTime * speed, Space.World);
    if (Mode == 2) transform.Rotate(Vector3.right * UnityEngine.Time.deltaTime * speed, Space.World);
    if (Mode == 3)
    {
      transform.Rotate(Vector3.up * UnityEngine.Time.deltaTime * speed, Space.World);
      Wave();
    }
  }
  /// <summary>
  /// Moves wave back and forth between minim and maxim at Wspeed per second and applies it as
  /// uniform scale. Direction flips only after a bound is passed, so wave can overshoot by one
  /// frame's step.
  /// </summary>
  public virtual void Wave()
  {
    if (dire)
    {
      wave += Wspeed * UnityEngine.Time.deltaTime;
      if (!((wave <= maxim))) dire = false;
    }
    // This is not an else, so on the frame dire turns false, wave also steps back down in the same
    // call.
    if (!dire)
    {
      wave -= Wspeed * UnityEngine.Time.deltaTime;
      if (!((wave >= minim))) dire = true;
    }
    transform.localScale = new Vector3(wave, wave, wave);
  }
}
