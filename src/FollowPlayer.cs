/*
 * Moves this object onto the hero each frame: Mode 0 lerps toward the hero, Mode 1 copies the
 * hero's x and z but keeps its own height.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class FollowPlayer : MonoBehaviour {
	public float smooth = 1.5F;
	public float near = 3;
	public float range = 5;
	public int Mode;

	public virtual void Update() {
		if (!(GameState.HeroObject)) {
			return;
		}
		switch (Mode) {
			case 0:
				// Lerp clamps t to 1, so smooth 1.5 snaps straight to the hero.
				transform.position = Vector3.Lerp(transform.position, GameState.HeroObject.transform.position, smooth);
				break;
			
			case 1:
				transform.position = new Vector3(GameState.HeroObject.transform.position.x, transform.position.y, GameState.HeroObject.transform.position.z);
				break;
		}
	}

	public virtual void Main() {
	}
}
