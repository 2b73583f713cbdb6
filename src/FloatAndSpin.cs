using UnityEngine;

[System.Serializable]
public class FloatAndSpin : MonoBehaviour{

	public int speed = 2;

	public virtual void Start (){
		float w = .1f;
		var pos  = this.transform.position;
		pos.y =  w ;
		this.transform.position = pos ;
	}

	/// <summary>
	/// Rises forever at speed units per second; nothing stops or resets the height.
	/// </summary>
	public virtual void Update (){
		float w = this.transform.position.y + Time.deltaTime * speed;
		var pos  = this.transform.position;
		pos.y =  w ;
		this.transform.position = pos ;
		float q;
		// Writes the raw quaternion y component, not an angle, so the spin is not a steady
		// rotation.
		q = this.transform.rotation.y + Time.deltaTime * speed * 2;
		var rot  = this.transform.rotation;
		rot.y =  q ;
		this.transform.rotation = rot ;
	}
	
}
