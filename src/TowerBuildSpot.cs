/*
 * Shows a build marker only while the hero is alive and Coins cover PriceOfTowerA, growing it from
 * zero to scale 0.2 over 0.2 seconds. Clicking it spawns Buttons at the spot and removes the spot.
 */
using UnityEngine;
public class TowerBuildSpot : MonoBehaviour {
	public float timer;

	public Transform Buttons;
	public GameObject Empty;
	public void Update () {
	
		
	if(!CanBuild())
	{
	((Behaviour)gameObject.GetComponent("Halo")).enabled=false;
	renderer.enabled=false;
		timer=0;}else {((Behaviour)gameObject.GetComponent("Halo")).enabled=true;
		renderer.enabled=true;}
		
		float scale=timer;
		if(scale>0.2f)
		scale=0.2f;
		transform.localScale = new Vector3(scale,scale,scale);
		// The timer stops growing at 5, and while building is impossible it is reset so the marker
		// regrows from nothing.
		if(timer<5) timer += Time.deltaTime;
		if(Empty) if(!CanBuild()) Empty.renderer.enabled=true;else Empty.renderer.enabled=false;
	}

	public void OnMouseDown(){
		if(CanBuild()){
			Instantiate(Buttons,
            transform.position,
            transform.rotation);
			
		Destroy(gameObject);
		timer=0;
			
		}
	}
	public bool CanBuild()
	{
         	bool can=true; 
                if(GameState.Coins>=GameState.PriceOfTowerA)can=true;
                else can=false;
	if (!GameState.HeroIsAlive)
	    return false;
		return can;
	   
	}
}
