/*
 * Draws a health ring texture and a text label over this object's position on screen, choosing the
 * texture by health percentage. Update picks the texture and projects the position each frame, and
 * OnGUI draws both in a 60 by 60 box at that point, shifted left by offsetX and up by offsetY.
 */
using Boo.Lang;
using UnityEngine;
public class HealthBarGui : MonoBehaviour
{
  public string Text = default(string);
  public int Health = 100;
  public int MaxHealth = 100;
  public int currentHealth = 100;
  public GUIStyle customGuiStyle = default(GUIStyle);
  public Vector3 screenPosition = default(Vector3);
  public int offsetX = 28;
  public int offsetY = 20;
  public Texture UiTexture = default(Texture);
  public Texture Texture10 = default(Texture);
  public Texture Texture9 = default(Texture);
  public Texture Texture8 = default(Texture);
  public Texture Texture7 = default(Texture);
  public Texture Texture6 = default(Texture);
  public Texture Texture5 = default(Texture);
  public Texture Texture4 = default(Texture);
  public Texture Texture3 = default(Texture);
  public virtual void Update()
  {
    ChangeHealthbarTexture();
    screenPosition = UnityEngine.Camera.main.WorldToScreenPoint(transform.position);
    // WorldToScreenPoint measures y from the bottom of the screen, while GUI rectangles measure
    // from the top, so y is flipped before OnGUI uses it.
    screenPosition.y = Screen.height - screenPosition.y;
  }
  public virtual void OnGUI()
  {
    if (UiTexture) GUI.DrawTexture(new Rect(screenPosition.x - offsetX, screenPosition.y - offsetY, 60, 60), UiTexture, ScaleMode.ScaleToFit, true, 10.0F);
    GUI.Label(new Rect(screenPosition.x - offsetX, screenPosition.y - offsetY, 60, 60), Text, customGuiStyle);
  }
  public virtual void ChangeHealthbarTexture()
  {
    // This is integer percentage math: Health 45 of MaxHealth 100 gives 45, which passes the
    // checks up to 40 and ends on Texture5. Values of 30 or below keep Texture3, and a MaxHealth
    // of zero throws DivideByZeroException.
    currentHealth = checked(Health * 100) / MaxHealth;
    UiTexture = Texture3;
    if (currentHealth > 20) UiTexture = Texture3;
    if (currentHealth > 30) UiTexture = Texture4;
    if (currentHealth > 40) UiTexture = Texture5;
    if (currentHealth > 50) UiTexture = Texture6;
    if (currentHealth > 60) UiTexture = Texture7;
    if (currentHealth > 70) UiTexture = Texture8;
    if (currentHealth > 80) UiTexture = Texture9;
    if (currentHealth > 90) UiTexture = Texture10;
  }
}
