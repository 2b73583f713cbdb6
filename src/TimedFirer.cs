/*
 * While heroState is 2 and OneTime is 0, counts time and every triggerTimer seconds plays the
 * attached audio and spawns firePreFabs. The count resets whenever the hero leaves state 2.
 */
using UnityEngine;

[System.Serializable]
public class TimedFirer : MonoBehaviour{
    
    public float triggerTimer = 2.0f;
    public float timer;

    public int OneTime;

    public Transform firePreFabs;

	public virtual void FixedUpdate (){
		if(GameState.heroState == 2 && OneTime == 0){
	        // Stops counting at 50, which only matters if triggerTimer is set above that.
	        if(timer < 50){

	            timer += Time.deltaTime;
	        }
	        if(timer > triggerTimer){
	            FireIt();
	            timer = 0;
	        }
	    }
	    if(GameState.heroState != 2){
	    	timer = 0;
	    }
	}

	public virtual void FireIt (){
		audio.Play();
		Instantiate (firePreFabs,transform.position,Quaternion.identity);
	}
}
