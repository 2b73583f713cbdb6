/*
 * Shows one hero stat, chosen by kind, as GUIText. Item bonuses are added for display: power, gun,
 * or movement speed plus level.
 */
using UnityEngine;

[System.Serializable]
public class HeroStatsText : MonoBehaviour{
    public int kind;
    public virtual void Update (){
        float powerBonus;
        powerBonus = 0 ;
        if(GameState.ItemArmor > 0){
            powerBonus = 30;
        }
        // Checked after armor, so Madness wins: power shows +80 even when armor is also held.
        if(GameState.ItemMadness > 0){
            powerBonus = 80;
        }

        float gunBonus = 0;
        if(GameState.ItemMadness > 0){
            gunBonus = 40;
        }
        // Checked after Madness, so here armor wins: gun shows +70 when both items are held.
        if(GameState.ItemArmor > 0){
            gunBonus = 70;
        }        

        float speedBonus;
        speedBonus = 0 ;
        if(GameState.ItemSpeed > 0){
            speedBonus = 2;
        }        

        // For example, movement speed 5, level 3 and the speed item give 10.
        float speed = GameState.HeroMovementSpeed + GameState.HeroLevel + speedBonus;
        switch(kind){
            case 0:
            guiText.text = "Power: " + (GameState.HeroMeleePower + powerBonus);
            break;
            case 1:
            guiText.text = "Gun:      " + (GameState.HeroGunPower + gunBonus);
            break;
            case 2:
            guiText.text = "Speed:  " + speed;
            break;
        }
    }
	
}
