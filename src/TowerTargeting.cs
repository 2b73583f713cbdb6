using UnityEngine;
//bot see the falling target
[System.Serializable]
public class TowerTargeting : MonoBehaviour {


	
	public int Mode=0;
	
	

	
	public Transform TargetZero;


	
	public float smooth=5f;

	public float ClosestVehicleDistance=100;
	public float ClosestBirdDistance=100;

	public int TowerKind;
	public int level;

	public float range;
	public int gunPower;

	public Vector3 LookAtTarget= Vector3.zero;

	// Use this for initialization
	public void Start (){

		getBasePowers();

	}
	
	// Update is called once per frame
	public void Update (){
		
	Quaternion rotation;
	rotation = new Quaternion();
		
	ClosestVehicle();//--------------  Vehicle Target  -----------
	ClosestBird();//---------------    Bird target   -------------
	

	getUpgrades();//  Upgrade tower setting

	//mode 0=vehicle = Fast and dangurues  mode 1 =Bird =large and sloower
	if(Mode==0)
	{
		//looking Vechicle target
		if(ClosestVehicleDistance<range)
		{
		// The second argument is the fixed aim height. Vehicles are aimed at 0.5 and birds at 3.5.
		LookAtClosest(0,0.5f);
		}
		else
		{

		// With no target in range, the tower faces TargetZero at its own height.
		LookAtTarget=new Vector3(TargetZero.position.x,this.transform.position.y,TargetZero.position.z);
		}
	}
	if(Mode==1)
	{
		//looking Bird target
		//if Far from Vehicle and bird not so far
		if(ClosestBirdDistance<range)
		{
		LookAtClosest(1,3.5f);
		}
		else
		{
			if(ClosestVehicleDistance<range)
			{
				LookAtClosest(0,0.5f); //look vehicle
				
			}
			else
			{
				//Not any one
			LookAtTarget=new Vector3(TargetZero.position.x,this.transform.position.y,TargetZero.position.z);
			}
		}

	}

	//can see
    rotation = Quaternion.LookRotation(LookAtTarget-transform.position, Vector3.up);
	this.transform.rotation = Quaternion.Slerp(this.transform.rotation,rotation,Time.deltaTime*smooth);

	//No X rotation--------------
	//--
	//--------------------------

	     // Zeroing raw quaternion x and z without normalizing approximates a yaw-only turn.
	     Quaternion noXRotation= this.transform.rotation;
			noXRotation.x=0;
			this.transform.rotation =noXRotation;
	//---

	//No Z rotation---
	//--
	//----------------

	         Quaternion noZRotation= this.transform.rotation;
			noZRotation.z=0;
			this.transform.rotation=noZRotation;

	   }
	//for store updates upgradesLvl
	public void getUpgrades ()
	{
	
	}
	
	//Basic powers for root tower boult tower rocket tower--
	public void getBasePowers ()
	{
	if(TowerKind==0)
	{
		// Each tower level adds 5 to the base range. For example, level 2 adds 10.
		this.range=GameState.TowerGunnerRange+(level*5);
		this.gunPower=GameState.TowerGunnerPower;
	}
	if(TowerKind==1)
	{
		this.range=GameState.TowerRocketRange+(level*5);
		this.gunPower=GameState.TowerRocketPower;
	}
	if(TowerKind==2)
	{
		this.range=GameState.TowerMagicRange+(level*5);
		this.gunPower=GameState.TowerMagicPower;
	}
	if(TowerKind==3)
	{
		this.range=GameState.TowerPyramidRange+(level*5);
		this.gunPower=(int)GameState.TowerPyramidPower;
	}
	}
	//look at Closest Target with specific height
 public void LookAtClosest (int kind, float headHeight)
 {
	GameObject closest=null;
	
	if(kind==0)
	{
		closest=ClosestVehicle();
	}
	if(kind==1)
	{
		closest=ClosestBird();
	}
	
	if(closest!=null)
	{
		LookAtTarget=new Vector3(closest.transform.position.x,headHeight,closest.transform.position.z);
	}



}
	//Bird Target
public GameObject ClosestBird () {
	GameObject closest = null;
	
	GameObject[] targets = null;
	targets = GameObject.FindGameObjectsWithTag("bird");
	float distance = Mathf.Infinity;
	Vector3 pos = transform.position;
	
	foreach (GameObject go in targets)
	{
		Vector3 diff = go.transform.position - pos;
		float sqrDistance= diff.sqrMagnitude;
		
		if (sqrDistance < distance)
		{
			closest = go;
			distance= sqrDistance;
		}
	}
	
	// Stays Infinity when no birds exist, so the range test above fails.
	ClosestBirdDistance=Mathf.Sqrt(distance);
	
	return closest;
}
	//vehicle (FlyingCar/FlyingTank/HeroCar)
public GameObject ClosestVehicle () {
	GameObject closest = null;
	
	GameObject[] targets = null;
	targets = GameObject.FindGameObjectsWithTag("vehicle");
	float distance = Mathf.Infinity;
	Vector3 pos = transform.position;
	
	foreach (GameObject go in targets)
	{
		Vector3 diff = go.transform.position - pos;
		float sqrDistance= diff.sqrMagnitude;
		
		if (sqrDistance < distance)
		{
			closest = go;
			distance= sqrDistance;
		}
	}
	
	ClosestVehicleDistance=Mathf.Sqrt(distance);
	return closest;
}


public void Main()
{
}

}
