/*
 * On click, kind 0 loads scene 0 and kind 1 loads the level stored in
 * GameState.CurrentloadedLevel.
 */
using UnityEngine;

[System.Serializable]
public class GuiReturn : MonoBehaviour{
	public int kind;

	public virtual void OnMouseDown (){
		if(kind == 0){
			Application.LoadLevel(0);
		}
		if(kind == 1){
			Application.LoadLevel(GameState.CurrentloadedLevel);
		}
	}
}
