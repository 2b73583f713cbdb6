using Boo.Lang;
using UnityEngine;
/// <summary>
/// Scales uniformly between 0 and maxim at speed per second, starting from wave.
/// </summary>
public class Waving : MonoBehaviour
{
  public bool dire = true;
  public float maxim = 1;
  public float wave = default(float);
  public float speed = 0.1f;
  public virtual void Start()
  {
    // This applies the starting size before the first frame. With the default wave of 0, the
    // object starts at zero scale.
    float size = wave;
    Vector3 scale = transform.localScale;
    scale.z = size;
    transform.localScale = scale;
    scale = transform.localScale;
    scale.y = size;
    transform.localScale = scale;
    scale = transform.localScale;
    scale.x = size;
    transform.localScale = scale;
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
      // Scale can dip just below 0 for one frame before turning. A negative scale mirrors the
      // object.
      if (!((wave >= 0))) dire = true;
    }
    float size = wave;
    Vector3 scale = transform.localScale;
    scale.z = size;
    transform.localScale = scale;
    scale = transform.localScale;
    scale.y = size;
    transform.localScale = scale;
    scale = transform.localScale;
    scale.x = size;
    transform.localScale = scale;
  }
}
