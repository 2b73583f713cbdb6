/*
 * Shows this GUITexture only once GameState.HeroLevel reaches LevelOfUi, and hides it otherwise.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class LevelUiToggle : MonoBehaviour {
	public float LevelOfUi;

	public virtual void Update() {
		if ((GameState.HeroLevel >= LevelOfUi)) {
			this.guiTexture.enabled = true;
		}
		else {
			this.guiTexture.enabled = false;
		}
	}

	public virtual void Main() {
	}
}
