/*
 * Collects a coin when the hero comes within 2 units: the coin removes itself, adds one to
 * GameState.Coins, shows the coin popup and spawns Sounder and ExplodeDimond at its position.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class CoinPickup : MonoBehaviour {
	public Transform Sounder;
	public Transform ExplodeDimond;

	public virtual void Update() {
		GameObject GuiPlusScore = null;
		GuiPlusScore = GameObject.Find("Gui Plus Coin");
		if ((Vector3.Distance(transform.position, GameState.HeroObject.transform.position) < 2)) {
			// Destroy takes effect at the end of the frame, so the lines below still run with this
			// object's transform.
			UnityEngine.Object.Destroy(gameObject);
			GameState.Coins += 1;
			RuntimeServices.SetProperty(GuiPlusScore.GetComponent(typeof(ShowScore)), "show", true);
			UnityEngine.Object.Instantiate(this.Sounder, transform.position, Quaternion.identity);
			UnityEngine.Object.Instantiate(this.ExplodeDimond, transform.position, Quaternion.identity);
		}
	}

	public virtual void Main() {
	}
}
