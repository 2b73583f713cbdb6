/*
 * While the cursor is over this object, Camtracker turns about its up axis at speed degrees per
 * second.
 */
using UnityEngine;
//bot camera
[System.Serializable]
public class Camera : MonoBehaviour {
	public Transform Camtracker;
	public int Derection=1;
	public float speed=15;

		public void OnMouseOver()
		{
		Camtracker.transform.Rotate(Vector3.up*Time.deltaTime*speed);
		}
public void Main()
{
}
}
