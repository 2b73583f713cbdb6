/*
 * Each frame counts tagged objects and prints the result. Mode 0 sums vehicles, specials and birds
 * under an "Enemies:" label. Mode 1 counts towers. Mode 2 instead shows GameState.WaveEnemy as the
 * number remaining.
 */
using UnityEngine;

[System.Serializable]
public class GuiScores : MonoBehaviour{
	public int Mode;
	public int Counts;

	public int remainsEnemy = 10;

	public string info = string.Empty;

	public virtual void Update (){
		FindClosestEnemy();
		if(Mode < 2){
			guiText.text = info + " " + Counts;
		}
		// Mode 2 ignores Counts and reports the wave's own enemy counter.
		remainsEnemy = GameState.WaveEnemy;
		if(Mode == 2){
			guiText.text = "Remains: " + remainsEnemy;
		}
	}

	/// <summary>
	/// Works only through its side effects on Counts and info, and returns null in every mode.
	/// </summary>
	public virtual GameObject FindClosestEnemy () {
		GameObject[] a;
		GameObject[] b;
		GameObject[] c;

		switch (Mode){
			case 0:
				a = GameObject.FindGameObjectsWithTag ("vehicle");	
				b = GameObject.FindGameObjectsWithTag ("special");	
				c = GameObject.FindGameObjectsWithTag ("bird");		
				Counts = a.Length + b.Length + c.Length;
				info = "Enemies: ";
			break;
			case 1:
				a = GameObject.FindGameObjectsWithTag ("tower");	
				Counts = a.Length;
				info = "tower";
			break;
			case 2:
				a = GameObject.FindGameObjectsWithTag ("tower");	
				Counts = a.Length;
			break;
		}
		return null;
	}
}
