/*
 * Results screen that rewrites the final score, hero score, wave total and win or loss text each
 * frame, returns to scene 0 on Escape, and records the score as a per-level best in ScoreStore.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class ScoreScreen : MonoBehaviour {
	public GameObject ScoreUi;
	public GameObject WinOreLoose;
	public GameObject HScore;
	public GameObject TotalWave;

	public virtual void Update() {
		this.ScoreUi.guiText.text = RuntimeServices.op_Addition("Final Score: ", GameState.Score);
		this.HScore.guiText.text = RuntimeServices.op_Addition("Hero Score: ", GameState.HeroScore);
		this.TotalWave.guiText.text = RuntimeServices.op_Addition("Total Waves: ", GameState.TotalWave);
		if (GameState.winLevel) {
			this.WinOreLoose.guiText.text = "Congratulations!";
		}
		else {
			this.WinOreLoose.guiText.text = "Game Over";
		}
		if (Input.GetKeyDown(KeyCode.Escape)) {
			Application.LoadLevel(0);
		}
		// Runs every frame, but only a higher score replaces the stored best, so repeated calls
		// change nothing.
		this.SaveGame();
	}

	public virtual void SaveGame() {
		switch (GameState.CurrentloadedLevel) {
			// The map just played: scene 4 stores to level1Score, scene 1 to level2Score and scene
			// 5 to level3Score. Renumbering scenes in the build changes which slot is updated.
			case 4:
				if (!(GameState.Score <= ScoreStore.level1Score)) {
					ScoreStore.level1Score = ((int)(GameState.Score));
				}
				break;
			
			case 1:
				if (!(GameState.Score <= ScoreStore.level2Score)) {
					ScoreStore.level2Score = ((int)(GameState.Score));
				}
				break;
			
			case 5:
				// Same rule as the other cases: an equal score keeps the stored value.
				if ((GameState.Score > ScoreStore.level3Score)) {
					ScoreStore.level3Score = ((int)(GameState.Score));
				}
				break;
		}
	}

	public virtual void Main() {
		// Looks up the four text objects by scene name; Update needs all of them set.
		ScoreUi = GameObject.Find("GUI Score");
		WinOreLoose = GameObject.Find("GUI WinOreLoose");
		HScore = GameObject.Find("GUI HScore");
		TotalWave = GameObject.Find("GUI TotalWave");
	}
}
