/*
 * Raises the object from y = -1 toward a ceiling of 0 at three units per second, while adding to
 * its rotation's y component.
 */
using UnityEngine;

[System.Serializable]
public class Grow : MonoBehaviour {
	private float maximum = 1f;
	private float currentPose;

	public virtual void Start () {
		// This overwrites the initializer of 1, so the rise stops at y = 0, about a third of a
		// second after start.
		maximum = 0;
		currentPose = -1;
		var pos  = this.transform.position;
		pos.y =  -1 ;
		this.transform.position = pos ;
	}

	public virtual void Update (){
		var pos  = this.transform.position;
		pos.y =  currentPose ;
		this.transform.position = pos ;
		currentPose += Time.deltaTime * 3;
		if(currentPose <= maximum){

		}else{
			currentPose = maximum;
		}
		if(transform.rotation.y >= 180){

		}else{
			var rot  = this.transform.rotation;
			rot.y += Time.deltaTime * 5;
			this.transform.rotation = rot ;			
		}
	}
}
