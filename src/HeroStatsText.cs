using UnityEngine;

[System.Serializable]
public class HeroStatsText : MonoBehaviour{
    public int kind;
    public virtual void Update (){
        float b1;
        b1 = 0 ;
        // Madness is checked last, so it wins over armor for power; for gun the order is reversed
        // and armor wins.
        if(GameState.ItemArmor > 0){
            b1 = 30;
        }
        if(GameState.ItemMadness > 0){
            b1 = 80;
        }

        float b2 = 0;
        if(GameState.ItemMadness > 0){
            b2 = 40;
        }
        if(GameState.ItemArmor > 0){
            b2 = 70;
        }        

        float b3;
        b3 = 0 ;
        if(GameState.ItemSpeed > 0){
            b3 = 2;
        }        

        // Speed line adds hero level and a flat 2 with the speed item.
        float v3 = GameState.HeroMovementSpeed + GameState.HeroLevel + b3;
        switch(kind){
            case 0:
            guiText.text = "Power: " + (GameState.HeroMeleePower + b1);
            break;
            case 1:
            guiText.text = "Gun:      " + (GameState.HeroGunPower + b2);
            break;
            case 2:
            guiText.text = "Speed:  " + v3;
            break;
        }
    }
	
}
