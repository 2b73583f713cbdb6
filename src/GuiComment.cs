/*
 * In the last three seconds before WaveresetTimer reaches WavePriud, shows a blinking notice.
 * Otherwise it clears the text.
 */
using UnityEngine;

[System.Serializable]
public class GuiComment : MonoBehaviour{
	public float timer;

	public virtual void Update (){
		if (GameState.WaveresetTimer >= GameState.WavePriud - 3f){
		    timer += Time.deltaTime;
		    // timer wraps every second: "..." for 0.3 s, then "Next Wave" for 0.7 s.
		    if(timer > 1f){
		    	timer = 0;
		    }
		    if(timer > 0.3f){
		    	guiText.text = "Next Wave";
		    }else{
		    	guiText.text = "...";
		    }		
		}else{
			guiText.text = string.Empty;
		}

	}
	
}
