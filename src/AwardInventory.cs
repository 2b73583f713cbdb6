using UnityEngine;

//here you choise your award gui and change texture if you have lost 
[System.Serializable]
public class AwardInventory : MonoBehaviour 
{
	public int rak;
	public Texture ATexture;

	public Texture BTexture;
	
	public Texture CTexture;

	// Use this for initialization
	public void Start (){
	}
	
	// Update is called once per frame
	public void  Update (){

		if(GameState.canMixAward==true)
		{

		// Once awards can be mixed, this slot hides itself and stops updating.
		gameObject.active=false;
		}

		ChangeTexture(rak);
	}
	
	public void ChangeTexture (int itemRak)
	{


		object obj=award.inventoryItem[itemRak];

		// object.Equals matches only a boxed int. Any other value keeps the current texture.
		if(object.Equals(obj,0))
		{
			guiTexture.texture=ATexture;
		}
		else if(object.Equals(obj,1))
		{
			guiTexture.texture=BTexture;
		}
		else if(object.Equals(obj,2)){
		
			guiTexture.texture=CTexture;
		}


	}

	public void Main()
	{
	}


}
