/*
 * Shows the selected tower's stats while TowerGUI keeps clearing GameState.TowerInfoHide, and a
 * hint to move close to a tower otherwise. The shared timer runs only while the stats are shown,
 * so 0.1 seconds without a refresh sets the hide flag.
 */
using System;
using Boo.Lang;
using UnityEngine;
public class TowersInfo : MonoBehaviour
{
  public virtual void Update()
  {
    if (GameState.TowerInfoHide) Comment(); else ShowInfo();
    if (!(GameState.TowerInfoHide)) GameState.TowerInfotimer += UnityEngine.Time.deltaTime;
    if (!((GameState.TowerInfotimer <= 0.1f))) GameState.TowerInfoHide = true;
  }
  public virtual void ShowInfo()
  {
    // Stats scale with level: power is multiplied by level plus one, range gains 5 per level, and
    // speed loses 1 per level. For level 2 with power 10, range 8 and rate 3, this shows Power 30,
    // Range 18 and Speed 1.
    guiText.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(Boo.Lang.Runtime.RuntimeServices.op_Addition(GameState.CurrentTowerName, "  -  Level: "), GameState.CurrentTowerLevel), "\nMax Health: "), GameState.CurrentTowerMaxHealth), " - "), "Power: "), checked(GameState.CurrentTowerPower * (GameState.CurrentTowerLevel + 1))), "\n"), "Range: "), (GameState.CurrentTowerRange + checked(GameState.CurrentTowerLevel * 5))), " - "), "Speed: "), checked(GameState.CurrentTowerRate - GameState.CurrentTowerLevel * 1));
  }
  public virtual void Comment()
  {
    guiText.text = "Close to a tower\nto view details";
  }
}
