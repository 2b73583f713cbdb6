/*
 * Clicking this object makes it the hero's shoot target and sets heroState to 2. Each frame while
 * the hero lives, its shadow blob shows the highlight texture if it is the current target and the
 * shadow texture otherwise.
 */
using Boo.Lang;
using UnityEngine;
public class HeroSelector : MonoBehaviour
{
  public GameObject ShadowBlob = default(GameObject);
  public Texture Shadow = default(Texture);
  public Texture Hightlight = default(Texture);
  public virtual void OnMouseDown()
  {
    GameState.heroState = 2;
    GameState.ShootTarget = gameObject;
  }
  public virtual void Update()
  {
    if (!(GameState.HeroIsAlive)) return;
    if (GameState.ShootTarget == gameObject) ShadowBlob.renderer.material.SetTexture("_MainTex", Hightlight); else ShadowBlob.renderer.material.SetTexture("_MainTex", Shadow);
  }
}
