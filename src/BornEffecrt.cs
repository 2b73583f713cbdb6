using UnityEngine;

//destroy effect after new hero a live
[System.Serializable]
public class BornEffecrt : MonoBehaviour {
	
	// Update is called once per frame
	
	public void Update(){
		if(GameState.HeroIsAlive)
		{
			// The effect lasts only until the hero is alive again. If the hero is already alive,
			// the effect goes in its first frame.
			Destroy(gameObject);
		}
		
}
public void Main()
{
}
}
