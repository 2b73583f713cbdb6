/*
 * Each frame tests for any collider within distance of this object, tinting it red and setting see
 * to 1 if one is found, else green and 0.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class Eye : MonoBehaviour {
	public float distance = 1.2F;
	public int see;

	public virtual void Update() {
		if (Physics.CheckSphere(transform.position, distance)) {
			this.renderer.material.color = Color.red;
			this.see = 1;
		}
		else {
			this.renderer.material.color = Color.green;
			this.see = 0;
		}
	}

	public virtual int CanSee() {
		return this.see;
	}

	public virtual void Main() {
	}
}
