/*
 * Scrolls the object along x at speed units per second, rightward for dir 0 and leftward for dir
 * 1. It wraps between -68.04 and 68.04 so the motion loops.
 */
using Boo.Lang;
using UnityEngine;
public class Water : MonoBehaviour
{
  public float waveX = default(float);
  public int speed = 5;
  public int dir = default(int);
  public virtual void Update()
  {
    if (dir == 0)
    {
      waveX += UnityEngine.Time.deltaTime * speed;
      if (!((waveX <= 68.04f))) waveX = -68.04f;
    }
    else if (dir == 1)
    {
      waveX -= UnityEngine.Time.deltaTime * speed;
      if (!((waveX >= -68.04f))) waveX = 68.04f;
    }
    Vector3 position = transform.position;
    position.x = waveX;
    transform.position = position;
  }
}
