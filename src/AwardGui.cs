using UnityEngine;

//this script to control your award after every wave
//change texture -setup by mode-/fade Gui -if mode 1 or 2-/show gui -if mode 0-
//show pluse +2
[System.Serializable]
public class AwardGui : MonoBehaviour 
{

	/// <summary>
	/// Mode 0 is the sliding award panel. Modes 1 and 2 are selectable item slots.
	/// </summary>
	public int mode ; //0 for cartoon gui 1 for item gui

	public Texture ATexture;

	public Texture BTexture;

	public Texture CTexture;

	public Texture DTexture;

	public Texture ETexture;

	public Texture FTexture;
	
	//fade center gui variables
	private float OpacityMode=0.4f;

	private float FadeSmooth=7;

	//pluse effect reference
	private GameObject GuiPlusRed ;

	private GameObject GuiPlusBlue ;

	public void Start()
	{
	//pluse effect refrence 
	GuiPlusRed = GameObject.Find("Gui Plus awardRed");
	GuiPlusBlue = GameObject.Find("Gui Plus awardBlue");

	//show/hide gui variables
	OpacityMode=0.4f;

	FadeSmooth=7;
	

	//Start-----
	GameState.showAward=false;

		if(mode==0)
		{
			// The panel starts hidden below the view at y = -1.5.
			Vector3 position = transform.position;
			position.y = -1.5f;
			transform.position = position;
		} 
}

	// Update is called once per frame
	public void Update (){
		switch(mode)
		{
			//show gui and pluse effect 
		    case 0:
			ShowMe();
			break;
			//fade center gui and change texture by result of slot machine
			case 1:
			
			fadeMe();
			changeTexture(System.Convert.ToInt32(award.inventoryItem[award.awardStep]));
			break;

			//the same of cade 1 but cade each gui in center gui 
			case 2:
			fadeMe();
			// Mode 2 adds 3, so item values 0 to 2 map to textures B, D and F instead of A, C and
			// E.
			changeTexture(System.Convert.ToInt32(award.inventoryItem[award.awardStep])+3);
			break;

		}
       
	}
    //change texture after slot machine giv result-------------
	public void changeTexture (int currentTexture)
	{

		switch(currentTexture)
		{

		case 0:
			guiTexture.texture= ATexture;
			break;
		case 1:	
			guiTexture.texture=CTexture;	
			break;
		case 2:
			guiTexture.texture=ETexture;	
			break;
		
		
		
		case 3:
			guiTexture.texture=BTexture;	
			break;
		case 4:
			guiTexture.texture=DTexture;	
			break;
		case 5:
			guiTexture.texture=FTexture;	
			break;
		case 6:
			guiTexture.texture=FTexture;	
			break;
		case 7:
			guiTexture.texture=FTexture;	
			break;
		case 8:
			guiTexture.texture=FTexture;	
			break;
		
		}

		
		
	}
	//fade center gui -------------------
	public void fadeMe ()
	{
		Color color = guiTexture.color;
		color.a=OpacityMode;
		guiTexture.color = color;
	}
	//show gui
	public void ShowMe ()
	{
		if(GameState.showAward==true)
		{
			// The panel eases up from where it is toward 0.14, FadeSmooth times the gap a second.
			Vector3 position = transform.position;
			position.y = Mathf.Lerp(position.y, 0.14f, Time.deltaTime*FadeSmooth);
			transform.position = position;
			
			// The plus effects trigger only while y is inside the narrow band 0.1 to 0.13.
			if(transform.position.y>0.1f && transform.position.y<0.13f)
			{
			
			GuiPlusRed.GetComponent<ShowScore>().show =true;
			GuiPlusBlue.GetComponent<ShowScore>().show =true;
			}
		
		}
		else
		{
			Vector3 position = transform.position;
			position.y = -1.5f;
			transform.position = position;
		}



	}
	//-------------------------- Mouse Colliders----------------
	public void OnMouseOver()
	{
		// The panel in mode 0 ignores hover and clicks.
		if(mode==0)return;
		
		OpacityMode=0.5f;
		
		if(Input.GetMouseButton(0))
		{
			
			GameState.showAward=false;
			
			
			// Writes the previous step's slot, so awardStep must be at least 1 when a click
			// happens.
			if(mode==1)award.inventoryItem[award.awardStep-1]=1;

			if(mode==2)award.inventoryItem[award.awardStep-1]=2;
		}
	
		
	}

	public void OnMouseExit()
	{
		if(mode==0)return;
		
		OpacityMode=0.4f;
	}

	//----------------------------


	public void Main()
	{
	}
}
