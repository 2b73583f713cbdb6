using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class GameOverCharacter : MonoBehaviour {
	public int thischaracter;

	public virtual void Update() {
		if ((GameState.CurrentSelectedHero == this.thischaracter)) {
			var Zeiga = 0;
			var BB = this.transform.position;
			// The selected hero is placed at z 0 and the others are moved to z -700, out of view.
			BB.z = Zeiga;
			this.transform.position = BB;
		}
		else {
			var Zeigaa = -700;
			var BBB = this.transform.position;
			BBB.z = Zeigaa;
			this.transform.position = BBB;
		}
	}

	public virtual void Main() {
	}
}
