/*
 * Drives a tower-purchase button. Each frame it compares GameState.Coins with the price that kind
 * selects, swaps the texture to match and grows the button in. A click with enough coins spawns
 * building and Effect at rootObj's ground position, pays the price and destroys rootObj.
 */
using UnityEngine;

//set you building in cell
[System.Serializable]
public class Buttons : MonoBehaviour {

public Transform building;
public Transform Effect;

public int kind=0;
public Transform rootObj;
public float timer=0;
/// <summary>
/// Starts true, and a kind outside 0 to 3 never changes it, so such a button cannot buy.
/// </summary>
public bool notEnoughMoney=true;
public Texture defaultTexture;
public Texture FirstClickTexture;

	// Update is called once per frame
	
public void Update (){
	switch(kind)
	{
	case 0:
		notEnoughMoney=(GameState.Coins < GameState.PriceOfTowerA);
		break;
	case 1:
		notEnoughMoney=(GameState.Coins < GameState.PriceOfTowerB);
		break;
	case 2:
		notEnoughMoney=GameState.Coins < GameState.PriceOfTowerC;
		break;
	case 3:
		notEnoughMoney=GameState.Coins < GameState.PriceOfTowerD;
		break;

	}

	if(notEnoughMoney)
	{
		 renderer.material.SetTexture("_MainTex",FirstClickTexture);
	
	}
	if(notEnoughMoney==false)
	{
		 renderer.material.SetTexture("_MainTex",defaultTexture);
	}

	
	// The scale follows timer up to 0.2: after 0.1 seconds it is 0.1, and from 0.2 seconds on it
	// stays 0.2. timer itself stops growing at about 5.
	float scale=timer;
	if(scale>0.2f) scale =0.2f;
	
	transform.localScale= new Vector3(scale,scale,scale);
	
	if(timer<5)timer+=Time.deltaTime;
	
	}
public void OnMouseDown()
{

	if(notEnoughMoney!=true)
	{
		// y is forced to 0 so the tower sits on the ground below rootObj.
		Vector3 Posbuild= new Vector3(rootObj.position.x,0,rootObj.position.z);
		Instantiate(building,Posbuild,transform.rotation);
		Instantiate(Effect,Posbuild,transform.rotation);

			switch(kind)
			{
			case 0:
				GameState.Coins -= GameState.PriceOfTowerA;
				break;
			case 1:
				GameState.Coins -= GameState.PriceOfTowerB;
				break;
			case 2:
				GameState.Coins -= GameState.PriceOfTowerC;
				break;
			case 3:
				GameState.Coins -= GameState.PriceOfTowerD;
				break;
			}



		// When Main has set rootObj to this button's root, the button is removed along with it.
		Destroy(rootObj.gameObject);
	}
	
	
}	
public void Main()
{
	
	rootObj = transform.root;
		

}
}
