/*
 * Runs a turret. Each frame it finds the nearest target by tag and recomputes its fire interval
 * from GameState. When a target is within range, it spawns a muzzle effect and a projectile of
 * bulletKind, pushes it along the turret's forward axis and stamps its Bullet level. It then turns
 * the turret toward the target. Towers with isTowerTower set take range and gunPower from
 * GameState once, in Start.
 */
using UnityEngine;

[System.Serializable]
public class Gun : MonoBehaviour{

	/// <summary>
	/// Target choice: 0 aims at "vehicle" tags, 1 at "tower" tags, 2 at vehicles and also birds.
	/// </summary>
	public int Mode;
	public bool isTowerTower;

	public int TowerKind;

	public Transform bulletPrefabs;
	public Transform rocketPrefabs;
	public Transform magicBallPrefabs;
	public Transform firePreFabs;
	public Transform laserPreFabs;

	public float smooth = 5.0f;
	/// <summary>
	/// Grows by 50 per second only while a target is in range. A shot fires once it exceeds
	/// TriggerTimer, so an interval of 25 gives roughly one shot every 0.5 s.
	/// </summary>
	public float gunTimer;

	public float TriggerTimer;
	public float ClosestBirdDistance = 100.0f;
	/// <summary>
	/// Set by the Find methods each call. If nothing is found, the distance becomes infinity, which
	/// is never in range.
	/// </summary>
	public float ClosestDistance = 100.0f;
	public float range;
	public int gunPower;
	public int rocketPower = 2;
	public int magicBallPower = 3;
    public int laserPower = 3;

	public int bulletKind;
	public int bulletLevel;
	public bool canFightBirds;

	public GameObject TestTarget;

	public virtual void Start () {
		if(isTowerTower){
			getBasePowers();
		}
	}

	public virtual void Update (){
		FindClosestEnemy();
		// Each call here repeats a full tag search. TestTarget keeps the last found enemy even
		// after enemies disappear.
		if(FindClosestEnemy()){
			TestTarget = FindClosestEnemy();
		}
		// Called for its side effect on ClosestBirdDistance, which the Mode 2 check below reads.
		FindClosestBird();
		SetTriggerTimer();
		// Only Mode 2 recomputes canFightBirds. Other modes keep whatever value the field already
		// holds.
		if(Mode == 2){
			if(ClosestBirdDistance >= range){
				canFightBirds = false;
			}else{
				canFightBirds = true;
			}
		}
		if(ClosestDistance < range || canFightBirds == true){
		    if(gunTimer > TriggerTimer){
		        // Captured before the LookAt below, so each projectile leaves along the previous
		        // frame's aim.
		        Quaternion rot = transform.rotation;
		        Instantiate(firePreFabs,transform.position,Quaternion.identity);

		        switch (bulletKind){
		        	case 0:
		        	Transform bullet = (Transform)Instantiate(bulletPrefabs,transform.position,rot);
			        // Only bullets scale with gunPower. Rockets, magic balls and lasers use their
			        // own fixed power fields.
			        bullet.rigidbody.AddForce(transform.forward * gunPower);
			        	((Bullet)bullet.GetComponent("Bullet")).level = bulletLevel;
		        	break;
		        	case 1:
		        	Transform rocket = (Transform)Instantiate(rocketPrefabs,transform.position,rot);
		        	rocket.rigidbody.AddForce(transform.forward * rocketPower);
		        		((Bullet)rocket.GetComponent("Bullet")).level = bulletLevel;
		        	break;
		        	case 2:
		        	Transform magicball = (Transform)Instantiate(magicBallPrefabs,transform.position,rot);
		        	magicball.rigidbody.AddForce(transform.forward * magicBallPower);
		        		((Bullet)magicball.GetComponent("Bullet")).level = bulletLevel;
		        	break;
		        	case 3:
		        	Transform laser = (Transform)Instantiate(laserPreFabs,transform.position,rot);
		        	laser.rigidbody.AddForce(transform.forward * laserPower);
		        		((Bullet)laser.GetComponent("Bullet")).level = bulletLevel;
		        	break;
		        }

		        gunTimer = 0;
		    }

		    // The timer holds its value while nothing is in range, so the first shot after
		    // reacquiring a target can come at once.
		    gunTimer += 50.0f * Time.deltaTime;

  			switch(Mode){
	  			case 0:
	  				transform.LookAt(FindClosestEnemy().transform.position);
	  			break;
  				case 1:
		    		transform.LookAt(FindClosestEnemy().transform.position);
  				break;
  				case 2:
  				Vector3 v;
  				float distBird;
  				float distEnemy;

	  				if(FindClosestBird()){
		  				// The bird's aim point is flattened to height 3.15. A missing target
		  				// counts as 1000 away, so the other target wins.
		  				v = new Vector3(FindClosestBird().transform.position.x,3.15f,FindClosestBird().transform.position.z);		    		
		  				distBird = Vector3.Distance(transform.position, FindClosestBird().transform.position);
	  				}else{
	  					v = Vector3.zero;
	  					distBird = 1000f;
	  				}

	  				if(FindClosestEnemy()){
		    			distEnemy = Vector3.Distance(transform.position, FindClosestEnemy().transform.position);
		  			}else{
		  				distEnemy = 1000f;
		  			}

		  			// On equal distances the turret faces the bird point.
		  			if(distEnemy < distBird){
		  				transform.LookAt(FindClosestEnemy().transform.position);
		  			}else{
		  				transform.LookAt(v);
		  			}
  				break;
  			}

		}
	}

	public virtual void getBasePowers(){
		switch(TowerKind){
			case 0:	
				// Each bullet level adds 5 to range, so a base of 20 at level 2 gives 30.
				range = GameState.TowerGunnerRange + bulletLevel * 5;
				gunPower = GameState.TowerGunnerPower;
			break;
			case 1:	
				range = GameState.TowerRocketRange + bulletLevel * 5;
				gunPower = GameState.TowerRocketPower;
			break;
			case 2:	
				range = GameState.TowerMagicRange + bulletLevel * 5;
				gunPower = GameState.TowerMagicPower;
			break;
			case 3:	
				range = GameState.TowerPyramidRange + bulletLevel * 5;
				// The cast drops any fractional part of the pyramid power.
				gunPower = (int)GameState.TowerPyramidPower;
			break;
		}
	}

	public virtual void SetTriggerTimer(){
		switch (bulletKind){

        	case 0:
        	// Each bullet level cuts the interval by one tick. A base of 10 at level 3 gives 7,
        	// about 0.14 s at 50 ticks per second.
        	TriggerTimer = GameState.BulletTriggerTime - (bulletLevel * 1);
        	break;
        	case 1:
        	TriggerTimer = GameState.RocketTriggerTime - (bulletLevel * 1);
        	break;
        	case 2:
        	TriggerTimer = GameState.MagicTriggerTime - (bulletLevel * 1);
        	break;
        	case 3:
        	TriggerTimer = GameState.LaserTriggerTime - (bulletLevel * 1);
        	break;
		}
	}

	/// <summary>
	/// Compares squared distances and takes a single square root at the end. Mode must be 0–2,
	/// otherwise gos stays null and the loop fails.
	/// </summary>
	public virtual GameObject FindClosestEnemy () { 
        GameObject closest = null; 
        GameObject[] gos = null; 
        switch(Mode){
        	case 0:
        	gos = GameObject.FindGameObjectsWithTag ("vehicle"); 
        	break;
        	case 1:
        	gos = GameObject.FindGameObjectsWithTag ("tower"); 
        	break;
        	case 2:
        	gos = GameObject.FindGameObjectsWithTag ("vehicle"); 
        	break;        	
        }
        float distance = Mathf.Infinity; 
        Vector3 position = transform.position; 
        foreach (GameObject go in gos) { 
        		Vector3 diff = (go.transform.position - position);
        		float curDistance = diff.sqrMagnitude; 
        				if (curDistance < distance) { 
        					closest = go; 
        					distance = curDistance; 
        				} 
        } 
  
      	ClosestDistance = Mathf.Sqrt(distance);
        return closest; 
    } 

	public virtual GameObject FindClosestBird () { 
        GameObject closest = null; 
        GameObject[] gos; 
       	// Ignores Mode and always searches the "bird" tag.
       	gos = GameObject.FindGameObjectsWithTag ("bird"); 
        float distance = Mathf.Infinity; 
        Vector3 position = transform.position; 
        foreach (GameObject go in gos) { 
        		Vector3 diff = (go.transform.position - position);
        		float curDistance = diff.sqrMagnitude; 
        				if (curDistance < distance) { 
        					closest = go; 
        					distance = curDistance; 
        				} 
        } 
  
      	ClosestBirdDistance = Mathf.Sqrt(distance);
        return closest; 
    } 
}
