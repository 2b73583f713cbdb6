/*
 * Acts as a map button: clicking loads scene 6 and records levelToLoad as the current level.
 * Hovering sets that level's flag in the static showInfo array, which all buttons share.
 */
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class GuiMapSelect : MonoBehaviour{
	public int levelToLoad;

	public static Array showInfo = new Array ();

	public virtual void OnMouseDown (){
		// A levelToLoad of 0 or less makes the button ignore clicks.
		if(levelToLoad > 0){
			Application.LoadLevel(6);
			GameState.CurrentloadedLevel = levelToLoad;
		}
	}

	public virtual void OnMouseOver (){
		showInfo[levelToLoad] = true;
	}

	public virtual void OnMouseExit (){
		showInfo[levelToLoad] = false;
	}

	/// <summary>
	/// Sizes the shared array to ten entries, all false.
	/// </summary>
	public virtual void Main (){
		showInfo.Push(false);
		showInfo.length = 10;
		for(int i = 0; i < 10; i++){
			showInfo[i] = false;
		}
	}
}
