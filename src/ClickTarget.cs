/*
 * While the hero is alive and the left button is held, moves this marker to the x and z where a
 * camera ray hits within range. The triger latch spawns one SclickStar per press, at height 0.1,
 * and clears on release.
 */
using UnityEngine;

public class ClickTarget : MonoBehaviour {
	public Transform SclickStar;
	public int triger;
    public float range=200.0F;
	public void Update () {
        if (!GameState.HeroIsAlive)
            return;
		if(!Input.GetMouseButton(0))
			triger=0;
		else
		{
		Ray ray = UnityEngine.Camera.main.ScreenPointToRay(Input.mousePosition);
		RaycastHit hit = new RaycastHit();
		if (Physics.Raycast(ray, out hit,range))
		{
			
			Debug.DrawLine(ray.origin,hit.point);
			var pos = transform.position;
			pos.x = hit.point.x;
			pos.z = hit.point.z;
			transform.position = pos;
		}
		if (Input.GetMouseButton(0)&&triger==0)
		{
			Instantiate(SclickStar,new Vector3(transform.position.x, 0.1f, transform.position.z) , Quaternion.identity);
			triger=1;
		}
		}

	}
}
