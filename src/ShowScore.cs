using Boo.Lang;
using UnityEngine;
/// <summary>
/// show is private and is set from outside by name, in doNextWave. The texture stays visible for
/// about 0.4 seconds.
/// </summary>
public class ShowScore : MonoBehaviour
{
  private bool show;
  private float timer = default(float);
  public virtual new void Update()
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
