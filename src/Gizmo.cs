/*
 * Draws an editor icon at this object's position, chosen by Kind from 0 to 3; any other Kind draws
 * nothing.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class Gizmo : MonoBehaviour {
	public int Kind;

	public virtual void OnDrawGizmos() {
		if ((Kind == 0)) {
			// Icon names are file names that Unity resolves in the project's Gizmos folder.
			Gizmos.DrawIcon(transform.position, "way Point.png");
		}
		if ((Kind == 1)) {
			Gizmos.DrawIcon(transform.position, "Target.psd");
		}
		if ((Kind == 2)) {
			Gizmos.DrawIcon(transform.position, "Eye.psd");
		}
		if ((Kind == 3)) {
			Gizmos.DrawIcon(transform.position, "way Point B.png");
		}
	}

	public virtual void Main() {
	}
}
