/*
 * Shows one marker per upgrade level reached. Each frame, each of the four level objects sits at
 * height 2.3 if level is above its index (0 to 3), and is moved to height 5000 otherwise; for
 * example, level 2 raises only the A and B markers.
 */
using Boo.Lang;
using UnityEngine;
public class TowerUpgrade : MonoBehaviour
{
  public int level = default(int);
  public GameObject AlevelObject;
  public GameObject BlevelObject;
  public GameObject ClevelObject;
  public GameObject DlevelObject;
  public virtual void Update()
  {
    ShowUpgradeEffect(AlevelObject, 0);
    ShowUpgradeEffect(BlevelObject, 1);
    ShowUpgradeEffect(ClevelObject, 2);
    ShowUpgradeEffect(DlevelObject, 3);
  }
  public virtual void ShowUpgradeEffect(GameObject levelObject, int when)
  {
    // Level objects that are not assigned are skipped.
    if (levelObject)
    {
      if (level > when)
      {
        Vector3 position = levelObject.transform.position;
        position.y = 2.3f;
        levelObject.transform.position = position;
      }
      else
      {
        Vector3 position = levelObject.transform.position;
        position.y = 5000;
        levelObject.transform.position = position;
      }
    }
  }
}
