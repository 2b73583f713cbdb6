/*
 * Hides its renderer at start, then keeps turning toward GameState.ShootTarget whenever one is
 * set.
 */
using UnityEngine;

[System.Serializable]
public class HideMe : MonoBehaviour{
	public virtual void Start (){
		renderer.enabled = false;
	}

	public virtual void Update (){
		if(!GameState.ShootTarget) return;
		transform.LookAt(GameState.ShootTarget.transform);
	}
}
