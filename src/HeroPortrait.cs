/*
 * Each frame shows the Keeper texture for selected hero 1 and Fox for hero 2. Any other value
 * leaves the current texture in place.
 */
using UnityEngine;

[System.Serializable]
public class HeroPortrait : MonoBehaviour{
	public Texture2D Keeper;
	public Texture2D Fox;

	public virtual void Update (){
		if(GameState.CurrentSelectedHero == 1){
			guiTexture.texture = Keeper;
		}
		if(GameState.CurrentSelectedHero == 2){
			guiTexture.texture = Fox;
		}
	}
}
