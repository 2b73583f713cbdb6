/*
 * Pulses the object's uniform scale between 0 and maxim at speed per second, starting from wave.
 * Start applies the initial value, so a default wave of 0 begins at zero scale.
 */
using Boo.Lang;
using UnityEngine;
public class Waving : MonoBehaviour
{
  public bool dire = true;
  public float maxim = 1;
  public float wave = default(float);
  public float speed = 0.1f;
  public virtual void Start()
  {
    transform.localScale = new Vector3(wave, wave, wave);
  }
  public virtual void Update()
  {
    if (dire)
    {
      wave += speed * UnityEngine.Time.deltaTime;
      if (!((wave <= maxim))) dire = false;
    }
    if (!dire)
    {
      wave -= speed * UnityEngine.Time.deltaTime;
      // Both direction checks run in the same frame, so the turn happens right after a bound is
      // passed.
      if (!((wave >= 0))) dire = true;
    }
    transform.localScale = new Vector3(wave, wave, wave);
  }
}
