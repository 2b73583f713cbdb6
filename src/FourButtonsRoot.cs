/*
 * After 2 seconds, replaces itself with CreateObject at the same position and rotation.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class FourButtonsRoot : MonoBehaviour {
	public Transform CreateObject;
	public float timer;

	public virtual void Start() {
		this.timer = 0;
	}

	public virtual void Update() {
		this.timer += Time.deltaTime;
		if ((this.timer > 2)) {
			// Destroy is deferred to the end of the frame, so the transform read below is still
			// valid.
			UnityEngine.Object.Destroy(this.gameObject);
			UnityEngine.Object.Instantiate(this.CreateObject, this.transform.position, this.transform.rotation);
		}
	}

	public virtual void Main() {
	}
}
