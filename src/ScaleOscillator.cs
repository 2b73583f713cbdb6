/*
 * Grows the object from zero scale at 200 units per second and holds it at full size. It then
 * shrinks it to zero and leaves it there. FatOffset widens x and z only.
 */
using UnityEngine;

[System.Serializable]
public class ScaleOscillator : MonoBehaviour{

	public float maximum = 100f;
	public float ScaleAmount;

	public float currentScale;

	public int mode;

	public float FatOffset;

	public virtual void Start (){
		this.transform.localScale = Vector3.zero ;
	}

	public virtual void Update (){
		// Applies the previous frame's currentScale, so the visible scale lags one frame behind.
		this.transform.localScale = new Vector3(currentScale/100 + FatOffset, currentScale/100, currentScale/100 + FatOffset) ;

		if(mode == 0){
			ScaleAmount += Time.deltaTime * 200;
		}
		if(mode == 1){
			ScaleAmount -= Time.deltaTime * 200;
		}
		// ScaleAmount overshoots to 1.5 × maximum before turning back. With maximum 100, the
		// object is full size at 0.5 s, starts shrinking at 0.75 s, falls below full at about 1 s
		// and reaches zero at 1.5 s. Mode never returns to 0.
		if(ScaleAmount <= maximum + maximum/2){

		}else{
			mode = 1;
		}
		if(ScaleAmount >= 0){
		}else{
			ScaleAmount = 0;
		}

		currentScale = ScaleAmount;

		if(currentScale <= maximum){
			
		}else{
			currentScale = maximum;
		}
    
    }
	
}
