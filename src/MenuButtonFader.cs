/*
 * A menu button whose alpha eases toward 0.5 while hovered and 0.2 otherwise; holding the left
 * button over it loads scene 3, and Escape quits.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class MenuButtonFader : MonoBehaviour {
	public float OpacityMode = 0.2F;
	public float FadeSmooth = 3;

	public virtual void Start() {
		OpacityMode = 0.2F;
	}

	public virtual void OnMouseOver() {
		OpacityMode = 0.5F;
		if (Input.GetMouseButton(0)) {
			Application.LoadLevel(3);
		}
	}

	public virtual void OnMouseExit() {
		OpacityMode = 0.2F;
	}

	public virtual void Update() {
		var color = this.guiTexture.color;
		// Moves a FadeSmooth-scaled share of the remaining gap each frame, so the fade slows as it
		// nears the target.
		color.a = Mathf.Lerp(color.a, OpacityMode, Time.deltaTime * FadeSmooth);
		this.guiTexture.color = color;
		if (Input.GetKey("escape")) {
			Application.Quit();
		}
	}

	public virtual void Main() {
	}
}
