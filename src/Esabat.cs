/*
 * Spawns ExplodeBadaneh when an object tagged Bullet collides with this object.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class Esabat : MonoBehaviour {
	public Transform ExplodeBadaneh;

	public virtual void OnCollisionEnter(Collision collision) {
		// The tag test is late-bound; collisions with anything else do nothing.
		if (RuntimeServices.EqualityOperator(UnityRuntimeServices.GetProperty(collision.gameObject, "tag"), "Bullet")) {
			// Reads the bullet's position through late-bound property calls and raises it by 0.5
			// on y: a bullet at (2, 1, 4) gives (2, 1.5, 4).
			var position = new Vector3(RuntimeServices.UnboxSingle(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(collision.gameObject, "transform"), "position"), "x")), RuntimeServices.UnboxSingle(RuntimeServices.InvokeBinaryOperator("op_Addition", UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(collision.gameObject, "transform"), "position"), "y"), 0.5F)), RuntimeServices.UnboxSingle(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(UnityRuntimeServices.GetProperty(collision.gameObject, "transform"), "position"), "z")));
			UnityEngine.Object.Instantiate(this.ExplodeBadaneh, position, Quaternion.identity);
		}
	}

	public virtual void Main() {
	}
}
