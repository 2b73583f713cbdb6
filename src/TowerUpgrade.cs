using Boo.Lang;
using UnityEngine;
/// <summary>
/// A marker is shown at y 2.3 once level exceeds its index, and is moved to y 5000 otherwise. For
/// example, level 2 shows markers A and B.
/// </summary>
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
    // A null slot is skipped, which allows towers with fewer than four markers.
    if (levelObject)
    {
      if (level > when)
      {
        float shownY = 2.3f;
        Vector3 position = levelObject.transform.position;
        position.y = shownY;
        levelObject.transform.position = position;
      }
      else
      {
        int hiddenY = 5000;
        Vector3 position = levelObject.transform.position;
        position.y = hiddenY;
        levelObject.transform.position = position;
      }
    }
  }
}
