//GamePlay bots---------------------
using UnityEngine;

/// <summary>
/// Moves a bot along its waypoint list in the horizontal plane and turns it to face the way it is
/// moving.
/// </summary>
[System.Serializable]
public class WaypointMover : MonoBehaviour {
public Transform[] waypoint;
public float speed=35;
/// <summary>
/// Index of the waypoint being steered toward. It starts at 1 and wraps with modulo MaxWayPoint, so
/// waypoint needs at least MaxWayPoint entries.
/// </summary>
private int currentWaypoint=1;

private bool loop=true;
public int lookatTimer;

public int MaxWayPoint=3;
public GameObject eyeObject;

	// Update is called once per frame
	public void Update (){

		// The target takes the bot's own height, so relative is flat and the bot never climbs or
		// dives toward a waypoint.
		float xc=waypoint[currentWaypoint].position.x;
		float yc=this.transform.position.y;
		float zc=waypoint[currentWaypoint].position.z;
		Vector3 target= new Vector3(xc,yc,zc);
		Vector3 relative = target-this.transform.position;
		// Within one unit of its waypoint the bot heads for the next, and after the last back to 0
		// while loop is set.
		if(relative.magnitude<1 && (loop || currentWaypoint<MaxWayPoint-1))
			currentWaypoint=(currentWaypoint+1)%MaxWayPoint;
		// Velocity is set again every frame to a full-speed vector toward the target. With speed
		// 35 the bot moves 35 units a second, whatever the distance.
		rigidbody.velocity=relative.normalized*speed;

		Quaternion rotation=Quaternion.LookRotation(relative);
		this.transform.rotation = Quaternion.Slerp(this.transform.rotation,rotation,Time.time*0.5f);

		timerSwitcher();
	
		Eye EyeScript=null;
		// Every frame this looks up the Eye component on eyeObject again and logs what CanSee
		// returns, together with the eye object's name.
		EyeScript=(Eye)eyeObject.GetComponent(typeof(Eye));
		print("bot see is "+EyeScript.CanSee()+eyeObject.name);
	}
	/// <summary>
	/// lookatTimer counts 0, 1, …, 100 and then goes back to 0, so one cycle lasts 101 calls.
	/// </summary>
	public void timerSwitcher ()
	{
		if (lookatTimer <100){
		      lookatTimer=lookatTimer+1;
		}else{
		      lookatTimer=0;
		}
	}
	public void Main()
	{
	}
}

//---------------------------------

[System.Serializable]
public class Animagic : MonoBehaviour {
	
/// <summary>
/// At 0 the air clip is cross-faded, at 1 magic is played and at 3 fire is cross-faded. Any other
/// value makes Update do nothing.
/// </summary>
public int animeState=0;

public GameObject MagicianObject;

	// Update is called once per frame
	public void  Update (){
	//Magic wizard animation
	switch(animeState)
	{
		case 0:
		
                MagicianObject.animation.CrossFade("air");
		
		        break;
			
		case 1:
			// Once the magic clip has run past 0.2 seconds, the state becomes 2. No case handles
			// 2, so the animation is left as it is.
			if(MagicianObject.animation["magic"].time>0.2f)animeState =2;
			
	               MagicianObject.animation.Play("magic");
	               
		        break;
			
		case 3:
		
                MagicianObject.animation.CrossFade("fire");
		        break;
			
	}
	
	//--------------------------
	}
	//Face position------------------------------------------
	
	public void Main()
	{
	//slow down Magic wizard
	MagicianObject.animation["magic"].speed=0.4f;
}

}
//--------------------------


[System.Serializable]
public class GhulAnimation : MonoBehaviour {
	
/// <summary>
/// At 0 the ghul goes for the hero and at 1 for the nearest tower base. Any other value makes
/// CanFightMelee return false, so the ghul only walks.
/// </summary>
public int fightMode=0;

	//------------
	// Update is called once per frame
	public void  Update (){
		
		if(CanFightMelee())
{
		
        animation.CrossFade("fight");

}



else{
		
animation.CrossFade("walk");
			
		
		        }
	}
	public void Main()
	{
	//slow down Ghul walk speed
	animation["walk"].speed =0.6f;

}
	//attack tower or Hero
	public bool CanFightMelee ()
	{
	
		bool can = false;
		if(fightMode==0)
		{
			
			if(GameState.HeroIsAlive==true)
			{
				// The hero must be closer than GameState.GhulMeleeNearRange, which GameManager
				// resets to 2.
				if(Vector3.Distance(transform.position,GameState.HeroObject.transform.position)<GameState.GhulMeleeNearRange)
				{
					can = true;
				}
			}
		

		}
		if(fightMode==1)
		{
			// FindClosestTower runs twice here, and each run scans every towerBase object. The
			// null check keeps the distance call from failing when there are none.
			if(FindClosestTower()!=null )
			{
			
				if(Vector3.Distance(transform.position,FindClosestTower().transform.position)<GameState.GhulTowerFightNearRange)
				{
					can = true;
				}
			}
		}

		return can;
	}
	/// <summary>
	/// Compares squared distances so no square roots are needed. For example, towers at 3 and 4
	/// units give 9 and 16, so the first one wins. Returns null when no object carries the
	/// towerBase tag.
	/// </summary>
	public GameObject FindClosestTower ()
	{

		GameObject[] towers = null;
		towers = GameObject.FindGameObjectsWithTag("towerBase");
		float distance = Mathf.Infinity;
		Vector3 pos = transform.position;
		
		GameObject closest = null;
		
		
		foreach (GameObject go in towers)
		{
			Vector3 diff = go.transform.position - pos;
			float sqrDistance= diff.sqrMagnitude;
			
			if (sqrDistance < distance)
			{
				closest = go;
				distance= sqrDistance;
			}
		}
		
		
		
		return closest;
		

}
	//End------------------------------
	
}
