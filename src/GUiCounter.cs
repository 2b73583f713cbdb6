/*
 * Floating text label that rises 4 units per second and destroys itself after 0.7 seconds, about
 * 2.8 units up, while OnGUI draws Text at its screen position.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class GUiCounter : MonoBehaviour {
	public string Text;
	public GUIStyle customGuiStyle;
	public Vector3 screenPosition;
	public int offsetX = 28;
	public int offsetY = 20;
	public float timer;

	public virtual void Update() {
		var position = transform.position;
		position.y += Time.deltaTime * 4;
		transform.position = position;
		this.timer += Time.deltaTime;
		if ((this.timer > 0.7F)) {
			UnityEngine.Object.Destroy(gameObject);
		}
		this.screenPosition = UnityEngine.Camera.main.WorldToScreenPoint(this.transform.position);
		// Screen points count y from the bottom and GUI rects from the top, so y is flipped.
		this.screenPosition.y = (Screen.height - this.screenPosition.y);
	}

	public virtual void OnGUI() {
		GUI.Label(new Rect((this.screenPosition.x - this.offsetX), (this.screenPosition.y - this.offsetY), 60, 60), this.Text, this.customGuiStyle);
	}

	public virtual void Main() {
	}
}
