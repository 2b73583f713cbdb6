/*
 * Keeps the selected hero's character object at z 0 and moves every other character object to z
 * -700.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class GameOverCharacter : MonoBehaviour {
	public int thischaracter;

	public virtual void Update() {
		if ((GameState.CurrentSelectedHero == this.thischaracter)) {
			var position = this.transform.position;
			position.z = 0;
			this.transform.position = position;
		}
		else {
			var position = this.transform.position;
			position.z = -700;
			this.transform.position = position;
		}
	}

	public virtual void Main() {
	}
}
