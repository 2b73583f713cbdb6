/*
 * Dims this GUITexture when the GameState stat chosen by kind is zero or less, and shows it fully
 * when positive.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class ItemOpacity : MonoBehaviour {
	public int kind;

	public virtual void Update() {
		switch (kind) {
			case 0:
				ChangeOpacity(GameState.ItemMadness);
				break;
			
			case 1:
				ChangeOpacity(GameState.ItemArmor);
				break;
			
			case 2:
				ChangeOpacity(GameState.ItemMechanic);
				break;
			
			case 3:
				ChangeOpacity(GameState.ItemSpeed);
				break;
		}
	}

	public virtual void ChangeOpacity(float num) {
		// Only alpha differs, 1 when positive and 0.2 otherwise; a kind outside 0 to 3 leaves the
		// color untouched.
		var shown = new Color(0.5F, 0.5F, 0.5F, 1);
		var dimmed = new Color(0.5F, 0.5F, 0.5F, 0.2F);
		if (!(num <= 0)) {
			this.guiTexture.color = shown;
		}
		else {
			this.guiTexture.color = dimmed;
		}
	}

	public virtual void Main() {
	}
}
