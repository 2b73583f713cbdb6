using Boo.Lang;
using UnityEngine;
/// <summary>
/// show is public and is set from outside, directly or by name as in doNextWave. The texture stays visible for
/// about 0.4 seconds.
/// </summary>
public class ShowScore : MonoBehaviour
{
  public bool show;
  private float timer = default(float);
  public virtual void Update()
  {
    guiTexture.enabled = show;
    if (show)
    {
      timer += UnityEngine.Time.deltaTime;
      if (!((timer <= 0.4f)))
      {
        show = false;
        timer = 0;
      }
    }
  }
}
