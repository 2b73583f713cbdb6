/*
 * Removes its object after life seconds with no effect, or as soon as DoDestroy is set, in which
 * case it spawns MagicExplode where the object stood.
 */
using UnityEngine;

public class DeadTimeItems : MonoBehaviour {
	public Transform MagicExplode;
	public bool DoDestroy=false;
    public float life=100.0F;
    public float timer;
	
    public void Update()
    {
        timer += Time.deltaTime;
        if (timer > life)
		DestroyIt(false);
		if(DoDestroy)
        DestroyIt(true);
    }
	public void DestroyIt(bool gived)
	{
	    Destroy(gameObject);
		if(gived)
		 Instantiate(MagicExplode,
                            transform.position,
                        Quaternion.identity);
	}
}
