/*
 * Renders this object only once GameState.HeroLevel is above 2.
 */
using Boo.Lang;
using UnityEngine;
public class UnlockMe : MonoBehaviour
{
  public virtual void Update()
  {
    if (GameState.HeroLevel > 2) renderer.enabled = true; else renderer.enabled = false;
  }
}
