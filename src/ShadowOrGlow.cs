/*
 * Shows the shadow texture until the mouse first enters the object, then the glow texture from
 * then on, because nothing here sets state back to false.
 */
using Boo.Lang;
using UnityEngine;
public class ShadowOrGlow : MonoBehaviour
{
  public Texture shadowTexture = default(Texture);
  public Texture GlowTexture = default(Texture);
  public bool state = false;
  public virtual void Update()
  {
    if (state) renderer.material.SetTexture("_MainTex", GlowTexture); else renderer.material.SetTexture("_MainTex", shadowTexture);
  }
  public virtual void OnMouseEnter()
  {
    state = true;
  }
}
