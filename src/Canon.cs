/*
 * Aims a cannon. Each frame FindClosestEnemy finds the nearest object tagged tower and stores it
 * in closest and its distance in ClosestDistance. Update then eases the rotation toward that
 * object when it is within range, and toward TargetZero otherwise.
 */
using UnityEngine;

//bot canonTower
[System.Serializable]
public class Canon : MonoBehaviour {
	
	public Transform TargetZero;

	public GameObject closest;
	
	public float smooth=5f;

	public float ClosestDistance=100;

	public float range=20;

	// Update is called once per frame
	public void Update (){
		
	FindClosestEnemy();


	Quaternion rotation;
	rotation = new Quaternion();

	
	if(ClosestDistance<range)
	{
		if(closest!=null)
		{
		rotation = Quaternion.LookRotation(closest.transform.position-transform.position, Vector3.up);
		}
		// Slerp by deltaTime*smooth turns a share of the remaining angle each frame. At 60 frames
		// a second with smooth 5, that share is about 8 percent.
		this.transform.rotation = Quaternion.Slerp(this.transform.rotation,rotation,Time.deltaTime*smooth);
	}
	else
	{	
     
		//make canon to look up
	     rotation = Quaternion.LookRotation(TargetZero.position-transform.position, Vector3.up);
		this.transform.rotation = Quaternion.Slerp(this.transform.rotation,rotation,Time.deltaTime*smooth);
	}
	//------------------------------------------------------------

	}
	
	//Find closest bot --------------------
	public GameObject FindClosestEnemy () {
		
		GameObject[] towers = null;
		towers = GameObject.FindGameObjectsWithTag("tower");
		float distance = Mathf.Infinity;
		Vector3 pos = transform.position;
		
	
		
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
		
		// With no tagged objects the distance stays infinite, so the range test fails and closest
		// keeps whatever it held before.
		ClosestDistance=Mathf.Sqrt(distance);
		return closest;
		
	}
	//------------------------------------
	public void Main()
	{
	}

}
