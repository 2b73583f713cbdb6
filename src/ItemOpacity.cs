using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class ItemOpacity : MonoBehaviour {
	public int kind;

	public virtual void Update() {
		float Value = 0;
		switch (kind) {
			case 0:
				Value = GameState.ItemMadness;
				ChangeOpacity(Value);
				break;
			
			case 1:
				Value = GameState.ItemArmor;
				ChangeOpacity(Value);
				break;
			
			case 2:
				Value = GameState.ItemMechanic;
				ChangeOpacity(Value);
				break;
			
			case 3:
				Value = GameState.ItemSpeed;
				ChangeOpacity(Value);
				break;
		}
	}

	public virtual void ChangeOpacity(float num) {
		var Colors = new Color(0.5F, 0.5F, 0.5F, 1);
		var Colors2 = new Color(0.5F, 0.5F, 0.5F, 0.2F);
		// A positive value shows the icon at full opacity; 0 or less dims it to 0.2 alpha.
		if (!(num <= 0)) {
			this.guiTexture.color = Colors;
		}
		else {
			this.guiTexture.color = Colors2;
		}
	}

	public virtual void Main() {
	}
}
