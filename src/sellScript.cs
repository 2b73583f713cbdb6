/*
 * Drives the tower action buttons, each set by kind to sell (0), upgrade (1) or give air attack
 * (2) to the tower in GameState.selectedTower. A click or a hotkey goes to the same dispatch, and
 * every action adds sellPrice to GameState.Coins, triggers the plus-coin display and spawns a
 * sound at the tower. Upgrade and air-force reach the tower's components by name and set their
 * properties through the Boo runtime, so a renamed component or property fails only at run time.
 * The hotkeys work only while a short timer runs after the script starts or is reset through hide
 * and timer; once it passes, the label hides and keys are ignored.
 */
using System;
using UnityScript.Lang;

[Serializable]
public class sellScript : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject PawnerObject;
    public UnityEngine.GameObject Sounder;
    /// <summary>
    /// Added to Coins for every kind, so an upgrade or air-force cost has to be stored as a
    /// negative number here.
    /// </summary>
    public int sellPrice;
    public UnityEngine.GameObject GuiPlusCoin;
    public UnityEngine.Transform UpgradeEffect;
    public float timer;
    public bool hide;
    public int kind;
    public virtual void Start()
    {
        // Found by name once at start; if no object has that name, the plus-coin display is
        // skipped by the null checks.
        GuiPlusCoin = UnityEngine.GameObject.Find("Gui Plus Coin");
        guiTexture.enabled = false;
        guiText.enabled = false;
    }
    public virtual void Update()
    {
        string sign = default(string);
        // Only non-negative prices get a plus sign, since a negative number already carries its
        // minus, giving +25 or -50.
        if (sellPrice >= 0)
        {
            sign = "+";
        }
        else
        {
            sign = string.Empty;
        }
        guiText.text = Boo.Lang.Runtime.RuntimeServices.op_Addition(sign, sellPrice);
        if (!hide)
        {
            timer += UnityEngine.Time.deltaTime;
        }
        // Once the timer passes 0.1 seconds the flag latches, the timer stops growing and the
        // hotkey checks below are skipped.
        if (timer > 0.1f)
        {
            hide = true;
            guiTexture.enabled = false;
            guiText.enabled = false;
        }
        if (!hide)
        {
            // Kinds 1 and 2 share the U key, so if both buttons are live, one press runs both
            // actions.
            if ((kind == 0) && UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.L))
            {
                this.Presskey();
            }
            if ((kind == 1) && UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.U))
            {
                this.Presskey();
            }
            if ((kind == 2) && UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.U))
            {
                this.Presskey();
            }
        }
    }
    public virtual void OnMouseDown()
    {
        // With no selected tower, a click only hides the button's label and texture.
        if (!GameState.selectedTower)
        {
            guiTexture.enabled = false;
            guiText.enabled = false;
        }
        else
        {
            if (kind == 0)
            {
                SellTower();
            }
            if (kind == 1)
            {
                UpgradeTower();
            }
            if (kind == 2)
            {
                AirForceTower();
            }
        }
    }
    public virtual void AirForceTower()
    {
        if (!GameState.selectedTower) {
            return;
        }
        // Resetting the tower GUI's upgradeTimer and setting airAttackLevel to 1 is all this
        // action does to the tower, so repeating it only spends sellPrice again.
        Boo.Lang.Runtime.RuntimeServices.SetProperty(GameState.selectedTower.GetComponent("TowerGUI"), "upgradeTimer", 0f);
        Boo.Lang.Runtime.RuntimeServices.SetProperty(GameState.selectedTower.GetComponent("Damage"), "airAttackLevel", 1);
        GameState.Coins += sellPrice;
        if (GuiPlusCoin)
        {
            Boo.Lang.Runtime.RuntimeServices.SetProperty(GuiPlusCoin.GetComponent(typeof(ShowScore)), "show", true);
        }
        UnityEngine.Object.Instantiate(Sounder, GameState.selectedTower.transform.position, UnityEngine.Quaternion.identity);
        UnityEngine.Object.Instantiate(UpgradeEffect, GameState.selectedTower.transform.position, UnityEngine.Quaternion.identity);
    }
    public virtual void UpgradeTower()
    {
        if (!GameState.selectedTower)
        {
            return;
        }
        Boo.Lang.Runtime.RuntimeServices.SetProperty(GameState.selectedTower.GetComponent("TowerGUI"), "upgradeTimer", 0f);
        // upgradeLevel is increased first, and the new value then sets the health bonus in the
        // next lines.
        Boo.Lang.Runtime.RuntimeServices.SetProperty(GameState.selectedTower.GetComponent("Damage"), "upgradeLevel", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", UnityScript.Lang.UnityRuntimeServices.GetProperty(GameState.selectedTower.GetComponent("Damage"), "upgradeLevel"), 1));
        object level = UnityScript.Lang.UnityRuntimeServices.GetProperty(GameState.selectedTower.GetComponent("Damage"), "upgradeLevel");
        // Health and MaxHealth each rise by the new level times 50, so going from level 0 to 1
        // adds 50, and 1 to 2 adds 100.
        Boo.Lang.Runtime.RuntimeServices.SetProperty(GameState.selectedTower.GetComponent("Damage"), "Health", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", UnityScript.Lang.UnityRuntimeServices.GetProperty(GameState.selectedTower.GetComponent("Damage"), "Health"), Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Multiply", level, 50)));
        Boo.Lang.Runtime.RuntimeServices.SetProperty(GameState.selectedTower.GetComponent("Damage"), "MaxHealth", Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Addition", UnityScript.Lang.UnityRuntimeServices.GetProperty(GameState.selectedTower.GetComponent("Damage"), "MaxHealth"), Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_Multiply", level, 50)));
        GameState.Coins += sellPrice;
        if (GuiPlusCoin)
        {
            Boo.Lang.Runtime.RuntimeServices.SetProperty(GuiPlusCoin.GetComponent(typeof(ShowScore)), "show", true);
        }
        UnityEngine.Object.Instantiate(Sounder, GameState.selectedTower.transform.position, UnityEngine.Quaternion.identity);
        UnityEngine.Object.Instantiate(UpgradeEffect, GameState.selectedTower.transform.position, UnityEngine.Quaternion.identity);
    }
    public virtual void SellTower()
    {
        GameState.Coins += sellPrice;
        if (GuiPlusCoin)
        {
            Boo.Lang.Runtime.RuntimeServices.SetProperty(GuiPlusCoin.GetComponent(typeof(ShowScore)), "show", true);
        }
        UnityEngine.Object.Instantiate(Sounder, GameState.selectedTower.transform.position, UnityEngine.Quaternion.identity);
        // The replacement object is placed at the tower's x and z but at a height of 0.5, and only
        // then is the tower destroyed.
        UnityEngine.Vector3 towerPosition = GameState.selectedTower.transform.position;
        UnityEngine.Object.Instantiate(PawnerObject, new UnityEngine.Vector3(towerPosition.x, 0.5f, towerPosition.z), UnityEngine.Quaternion.identity);
        UnityEngine.Object.Destroy(GameState.selectedTower);
    }
    /// <summary>
    /// Same dispatch as OnMouseDown, used for the hotkeys so that a key press and a click have the
    /// same effect.
    /// </summary>
    public virtual void Presskey()
    {
        if (!GameState.selectedTower)
        {
            guiTexture.enabled = false;
            guiText.enabled = false;
        }
        else
        {
            if (kind == 0)
            {
                SellTower();
            }
            if (kind == 1)
            {
                UpgradeTower();
            }
            if (kind == 2)
            {
                AirForceTower();
            }
        }
    }
}
