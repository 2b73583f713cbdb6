/*
 * Each frame copies the ScoreStore score for the configured level and shows it, leaving the text
 * empty while the score is zero or less.
 */
using UnityEngine;

[System.Serializable]
public class GuiSave : MonoBehaviour{
	public int level;

	[HideInInspector]
	public int currentScore;

	public virtual void Update (){
		// Levels outside 1–5 leave currentScore at its default 0, so nothing is shown.
		switch(level){
			case 1:
			currentScore = ScoreStore.level1Score;
			break;
			case 2:
			currentScore = ScoreStore.level2Score;
			break;
			case 3:
			currentScore = ScoreStore.level3Score;
			break;
			case 4:
			currentScore = ScoreStore.level4Score;
			break;			
			case 5:
			currentScore = ScoreStore.level5Score;
			break;				
		}

		if(currentScore > 0){
			guiText.text = "Score: " + currentScore;
		}else{
			guiText.text = string.Empty;
		}
	}
}
