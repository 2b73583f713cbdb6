/*
 * Lifts the object to a height of 0.1 on start, then each frame raises it and adds to its
 * rotation's y component, both scaled by speed.
 */
using UnityEngine;

[System.Serializable]
public class FloatAndSpin : MonoBehaviour{

	public int speed = 2;

	public virtual void Start (){
		var pos  = this.transform.position;
		pos.y =  .1f ;
		this.transform.position = pos ;
	}

	public virtual void Update (){
		var pos  = this.transform.position;
		pos.y += Time.deltaTime * speed;
		this.transform.position = pos ;
		var rot  = this.transform.rotation;
		rot.y += Time.deltaTime * speed * 2;
		this.transform.rotation = rot ;
	}
	
}
