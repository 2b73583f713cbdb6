/*
 * While the hero stands within 3 units of this tower, it publishes the tower's name, stats and
 * range to GameState for the info panel. It also shows the sell button and, when the player can
 * afford them, the upgrade and air-force buttons; otherwise it only hides the tower's arrow. Start
 * finds the three shared buttons by name, so they must be in the scene when it runs. Stats are
 * read by name from the Damage and Gun components through runtime reflection. The buttons are
 * driven by setting sellPrice, hide and timer on their sellScript components.
 */
using Boo.Lang;
using UnityScript.Lang;
using UnityEngine;
public class TowerGUI : MonoBehaviour
{
  public GameObject sellButton;
  public GameObject upgradeButton;
  public GameObject airForceButton;
  public GameObject arrow;
  public float upgradeTimer = default(float);
  public int upgradeValue = 3;
  public int towerValue = 5;
  public int airForceValue = 5;
  public bool canGiveUpgrade;
  public bool canHaveAirForce;
  public string towersName = string.Empty;
  public GameObject gunObject;
  public virtual void Start()
  {
    sellButton = GameObject.Find("GUI Sell");
    upgradeButton = GameObject.Find("GUI Upgrade");
    airForceButton = GameObject.Find("GUI airForce");
  }
  public virtual void Update()
  {
    // This block runs on every frame the hero is near, so the panel and buttons are refreshed
    // continuously rather than once.
    if (GetClosed())
    {
      // GetTowersName also writes CurrentTowerPower and CurrentTowerRate as a side effect.
      GameState.CurrentTowerName = GetTowersName(gameObject);
      GameState.CurrentTowerMaxHealth = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(UnityRuntimeServices.GetProperty(gameObject.GetComponent("Damage"), "MaxHealth"));
      GameState.CurrentTowerLevel = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(UnityRuntimeServices.GetProperty(gameObject.GetComponent("Damage"), "upgradeLevel"));
      GameState.CurrentTowerRange = Boo.Lang.Runtime.RuntimeServices.UnboxSingle(UnityRuntimeServices.GetProperty(gunObject.GetComponent("Gun"), "range"));
      // Clearing the hide flag and its timer every frame keeps TowersInfo showing details; it
      // hides them again 0.1 seconds after the refreshes stop.
      GameState.TowerInfoHide = false;
      GameState.TowerInfotimer = 0;
      GameState.selectedTower = gameObject;
      // The sell button receives towerValue as is, while the upgrade and air-force buttons below
      // receive their costs negated.
      Boo.Lang.Runtime.RuntimeServices.SetProperty(sellButton.GetComponent("sellScript"), "sellPrice", towerValue);
      Boo.Lang.Runtime.RuntimeServices.SetProperty(sellButton.GetComponent("sellScript"), "hide", false);
      Boo.Lang.Runtime.RuntimeServices.SetProperty(sellButton.GetComponent("sellScript"), "timer", 0f);
      sellButton.guiTexture.enabled = true;
      sellButton.guiText.enabled = true;
      // upgradeTimer counts seconds since this component started and is not reset here, so both
      // extra buttons stay off for the first second. Both also need at least upgradeValue coins:
      // with upgradeValue 3 and airForceValue 5, a player with four coins sees only the upgrade
      // button.
      if (!((upgradeTimer <= 1f)) && ((GameState.Coins >= upgradeValue)))
      {
        if (canGiveUpgrade)
        {
          GameState.selectedTower = gameObject;
          Boo.Lang.Runtime.RuntimeServices.SetProperty(upgradeButton.GetComponent("sellScript"), "sellPrice", -upgradeValue);
          Boo.Lang.Runtime.RuntimeServices.SetProperty(upgradeButton.GetComponent("sellScript"), "hide", false);
          Boo.Lang.Runtime.RuntimeServices.SetProperty(upgradeButton.GetComponent("sellScript"), "timer", 0f);
          upgradeButton.guiTexture.enabled = true;
          upgradeButton.guiText.enabled = true;
        }
        // The air-force check is nested under the upgrade check, so it also needs the upgrade's
        // coin threshold and the one-second delay.
        if (canHaveAirForce && CanGetAirForce() && ((GameState.Coins >= airForceValue)))
        {
          GameState.selectedTower = gameObject;
          Boo.Lang.Runtime.RuntimeServices.SetProperty(airForceButton.GetComponent("sellScript"), "sellPrice", -airForceValue);
          Boo.Lang.Runtime.RuntimeServices.SetProperty(airForceButton.GetComponent("sellScript"), "hide", false);
          Boo.Lang.Runtime.RuntimeServices.SetProperty(airForceButton.GetComponent("sellScript"), "timer", 0f);
          airForceButton.guiTexture.enabled = true;
          airForceButton.guiText.enabled = true;
        }
      }
      arrow.renderer.enabled = true;
    }
    else {arrow.renderer.enabled = false;}
    upgradeTimer += UnityEngine.Time.deltaTime;
  }
  public virtual bool CanGetAirForce()
  {
    bool result = false;
    // Returns true only when Damage's airAttackLevel is 0 and its upgradeLevel is 3; each failed
    // check returns false at once.
    if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(gameObject.GetComponent("Damage"), "airAttackLevel"), 0)) result = true; else {return false;}
    if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(gameObject.GetComponent("Damage"), "upgradeLevel"), 3)) result = true; else {return false;}
    return result;
  }
  public virtual bool GetClosed()
  {
    // The hero counts as near only at strictly less than 3 units.
    return !(Vector3.Distance(GameState.HeroObject.transform.position, transform.position) >= 3f);
  }
  public virtual string GetTowersName(GameObject tower)
  {
    // Maps the clone name of one of four tower prefabs to a display name and loads that tower
    // kind's power and trigger time into GameState. The trigger time is truncated to a whole
    // number, so 1.8 becomes 1. Any other name, or a missing tower, returns null and leaves the
    // stats unchanged.
    if (tower)
    {
      if (tower.name == "Tower(Clone)")
      {
        GameState.CurrentTowerPower = GameState.BulletPowerTower;
        GameState.CurrentTowerRate = checked((int)(GameState.BulletTriggerTime));
        return "Gunner";
      }
      else if (tower.name == "Tower Magic(Clone)")
      {
        GameState.CurrentTowerPower = GameState.RocketPowerTower;
        GameState.CurrentTowerRate = checked((int)(GameState.RocketTriggerTime));
        return "Rocket Tower";
      }
      else if (tower.name == "Tower Tactic(Clone)")
      {
        GameState.CurrentTowerPower = GameState.MagicPowerTower;
        GameState.CurrentTowerRate = checked((int)(GameState.MagicTriggerTime));
        return "Magic Tower";
      }
      else if (tower.name == "Tower Pyramid(Clone)")
      {
        GameState.CurrentTowerPower = GameState.LaserPowerTower;
        GameState.CurrentTowerRate = checked((int)(GameState.LaserTriggerTime));
        return "Pyramid";
      }
    }
    return null;
  }
}
