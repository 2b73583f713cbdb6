/*
 * Maps the three shared award.inventoryItem slots to a mixed-item name each frame and writes it
 * into the attached guiText. Each slot is compared against 1 and 2 only, so the eight checks cover
 * every 1/2 combination and at most one of them can match. If any slot holds another value, such
 * as the zero written by award.Start, no check matches and result keeps its previous value, which
 * starts at 0. The switch then turns result into a name, and mode decides whether the label shows
 * that name or a fixed description.
 */
using System;
using UnityScript.Lang;

[Serializable]
public class awardMixingItem : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Selects the label: 0 shows the mixed-item name, 1 shows the fixed description, and any other
    /// value leaves guiText unchanged.
    /// </summary>
    public int mode;
    /// <summary>
    /// Never reset between frames, so the last matched combination stays shown after the slots
    /// change to an unmatched set.
    /// </summary>
    public int result;
    public string texts;
    public awardMixingItem()
    {
        texts = string.Empty;
    }
    public virtual void Start()
    {
    }
    public virtual void Update()
    {
        displayAward();
    }
    public virtual void displayAward()
    {
        // The slot pattern read left to right, for example 1,1,1, gives result 1, and 1,2,1 gives
        // 2; the other six patterns follow below.
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(award.inventoryItem[0], 1) && Boo.Lang.Runtime.RuntimeServices.EqualityOperator(award.inventoryItem[1], 1) && Boo.Lang.Runtime.RuntimeServices.EqualityOperator(award.inventoryItem[2], 1))
        {
            this.result = 1;
        }
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(award.inventoryItem[0], 1) && Boo.Lang.Runtime.RuntimeServices.EqualityOperator(award.inventoryItem[1], 2) && Boo.Lang.Runtime.RuntimeServices.EqualityOperator(award.inventoryItem[2], 1))
        {
            this.result = 2;
        }
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(award.inventoryItem[0], 1) && Boo.Lang.Runtime.RuntimeServices.EqualityOperator(award.inventoryItem[1], 2) && Boo.Lang.Runtime.RuntimeServices.EqualityOperator(award.inventoryItem[2], 2))
        {
            this.result = 3;
        }
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(award.inventoryItem[0], 1) && Boo.Lang.Runtime.RuntimeServices.EqualityOperator(award.inventoryItem[1], 1) && Boo.Lang.Runtime.RuntimeServices.EqualityOperator(award.inventoryItem[2], 2))
        {
            this.result = 4;
        }
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(award.inventoryItem[0], 2) && Boo.Lang.Runtime.RuntimeServices.EqualityOperator(award.inventoryItem[1], 1) && Boo.Lang.Runtime.RuntimeServices.EqualityOperator(award.inventoryItem[2], 1))
        {
            this.result = 5;
        }
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(award.inventoryItem[0], 2) && Boo.Lang.Runtime.RuntimeServices.EqualityOperator(award.inventoryItem[1], 2) && Boo.Lang.Runtime.RuntimeServices.EqualityOperator(award.inventoryItem[2], 1))
        {
            this.result = 6;
        }
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(award.inventoryItem[0], 2) && Boo.Lang.Runtime.RuntimeServices.EqualityOperator(award.inventoryItem[1], 2) && Boo.Lang.Runtime.RuntimeServices.EqualityOperator(award.inventoryItem[2], 2))
        {
            this.result = 7;
        }
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(award.inventoryItem[0], 2) && Boo.Lang.Runtime.RuntimeServices.EqualityOperator(award.inventoryItem[1], 1) && Boo.Lang.Runtime.RuntimeServices.EqualityOperator(award.inventoryItem[2], 2))
        {
            this.result = 8;
        }
        // Case 0 is only reached while no combination has matched yet, so an empty inventory shows
        // Golden; results above 8 cannot occur here.
        switch (result)
        {
            case 0:
            {
                this.texts = "Golden";
                break;
            }
            case 1:
            {
                this.texts = "Ice";
                break;
            }
            case 2:
            {
                this.texts = "Knight";
                break;
            }
            case 3:
            {
                this.texts = "Magician";
                break;
            }
            case 4:
            {
                this.texts = "Soul";
                break;
            }
            case 5:
            {
                this.texts = "Fate";
                break;
            }
            case 6:
            {
                this.texts = "Master";
                break;
            }
            case 7:
            {
                this.texts = "Stone";
                break;
            }
            case 8:
            {
                this.texts = "Wind";
                break;
            }
        }
        if (this.mode == 0)
        {
            guiText.text = this.texts;
        }
        // This text ignores result entirely, so a mode 1 label never changes with the inventory.
        if (this.mode == 1)
        {
            guiText.text = "Power + Gun + Speed";
        }
    }
}
