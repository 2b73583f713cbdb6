/*
 * Each frame writes one GameState value into this object's GUIText: kind 0 to 3 show madness,
 * armor, mechanic or speed, and kind 4 the wave count.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class ItemLabel : MonoBehaviour {
	public int kind;

	public virtual void Update() {
		switch (kind) {
			case 0:
				ChangeText(GameState.ItemMadness);
				break;
			
			case 1:
				ChangeText(GameState.ItemArmor);
				break;
			
			case 2:
				ChangeText(GameState.ItemMechanic);
				break;
			
			case 3:
				ChangeText(GameState.ItemSpeed);
				break;
			
			case 4:
				this.guiText.text = RuntimeServices.op_Addition("Wave: ", GameState.TotalWave);
				break;
		}
	}

	public virtual void ChangeText(object num) {
		// Positive values are shown rounded, so 10.6 becomes 11; zero or below clears the text.
		if (RuntimeServices.ToBool(RuntimeServices.InvokeBinaryOperator("op_GreaterThan", num, 0F))) {
			this.guiText.text = RuntimeServices.op_Addition(string.Empty, Mathf.Round(RuntimeServices.UnboxSingle(num)));
		}
		else {
			this.guiText.text = string.Empty;
		}
	}

	public virtual void Main() {
	}
}
