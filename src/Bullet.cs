/*
 * Carries a level number for a bullet and has no behaviour.
 */
using UnityEngine;

[System.Serializable]
public class Bullet : MonoBehaviour {

public int level=0;
	
public void Main()
{

}
}
