using UnityEngine;

//help gui face to camera
[System.Serializable]
public class BillBoard : MonoBehaviour 
{
	//this script it make your gui alwayse face to      t he camera
	[HideInInspector]
	public GameObject cameraToLookAt;
	//------------< Start >-------------
	public void Start (){

		//Camera Position to all 
		if(!cameraToLookAt)
		{
			// Used only when no camera is set; the lookup is by object name.
			cameraToLookAt =GameObject.Find("Main Camera");
		}
		
	}
	//------------< Update >------------
	// Runs every frame


	public void  Update (){

		//get the Camera Object And Disply the Text Object repersentation in Camera Range
		transform.LookAt(cameraToLookAt.transform.position);


	
	}
	public void Main()
	{
	}

	

}
