/*
 * Shows this GUI text only while GuiMapSelect.showInfo at index level is true. While it is shown,
 * it slides up one pixel per frame from y 90 to 96, and when hidden it snaps back to 90 so the
 * next showing replays the slide.
 */
using Boo.Lang;
using UnityEngine;
public class GuiTextSlider : MonoBehaviour
{
  public int level = 0;
  public virtual void Start()
  {
    Vector2 offset = guiText.pixelOffset;
    offset.y = 90;
    guiText.pixelOffset = offset;
    guiText.enabled = false;
  }
  public virtual void Update()
  {
    // Effect runs before enabled is refreshed, so each frame it acts on the previous frame's
    // visibility.
    Effect();
    guiText.enabled = Boo.Lang.Runtime.RuntimeServices.UnboxBoolean(GuiMapSelect.showInfo[level]);
  }
  public virtual void Effect()
  {
    if (guiText.enabled)
    {
      if (!((guiText.pixelOffset.y >= 96)))
      {
        Vector2 offset = guiText.pixelOffset;
        offset.y += 1;
        guiText.pixelOffset = offset;
      }
    }
    else
    {
      Vector2 offset = guiText.pixelOffset;
      offset.y = 90;
      guiText.pixelOffset = offset;
    }
  }
}
