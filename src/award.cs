/*
 * Tracks award progress through shared GameState flags and a static three-slot inventory. Start
 * clears the inventory, counters and flags, and Update then mirrors GameState.canMixAward onto two
 * GUI objects each frame. displayAward grants an award through getAward only while awardIsGiven is
 * zero, so repeated calls grant one award until the counter is cleared again. reset clears that
 * counter and enables mixing only when all three inventory slots hold values above zero.
 */
using System;
using UnityScript.Lang;

[Serializable]
public class award : UnityEngine.MonoBehaviour
{
    public static int awardStep;
    public UnityEngine.GameObject mixedItemGui;
    public UnityEngine.GameObject mixedItemInfo;
    /// <summary>
    /// Static, so awardMixingItem reads the same three slots; the elements are boxed, which is why
    /// the comparisons below go through the Boo runtime.
    /// </summary>
    public static UnityScript.Lang.Array inventoryItem = new UnityScript.Lang.Array(new object[] { 0, 0, 0 });
    public virtual void Start()
    {
        GameState.awardIsGiven = 0;
        inventoryItem[0] = 0;
        inventoryItem[1] = 0;
        inventoryItem[2] = 0;
        // reset cannot enable mixing here because the slots were just zeroed, and the next lines
        // then force canMixAward false.
        reset();
        GameState.showAward = false;
        award.awardStep = 0;
        GameState.canMixAward = false;
    }
    public virtual void Update()
    {
        mixedItemGui.active =GameState.canMixAward;
        mixedItemInfo.active =GameState.canMixAward;
    }
    public virtual void  displayAward()
    {
        if (GameState.awardIsGiven == 0)
        {
            getAward();
        }
        // The counter keeps growing after the grant but is held at 3, so calls 2, 3 and 4 give 1,
        // 2, 3, 3, never granting again before reset.
        GameState.awardIsGiven++;
        if (GameState.awardIsGiven > 3)
        {
            GameState.awardIsGiven = 3;
        }
    }
    public virtual void getAward()
    {
        GameState.showAward = true;
        award.awardStep++;
    }
    public virtual void reset()
    {
        GameState.awardIsGiven = 0;
        // Only sets canMixAward true; a slot at zero or below leaves the flag as it was rather
        // than clearing it.
        if (Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_GreaterThan", inventoryItem[0], 0)) && Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_GreaterThan", inventoryItem[1], 0)) && Boo.Lang.Runtime.RuntimeServices.ToBool(Boo.Lang.Runtime.RuntimeServices.InvokeBinaryOperator("op_GreaterThan", inventoryItem[2], 0)))
        {
           GameState.canMixAward = true;
        }
    }
}
