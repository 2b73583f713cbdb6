/*
 * Runs a level's bookkeeping. Start resets the shared GameState values through ResetRootVariables,
 * then spawns the selected hero at the origin and stores it in GameState.HeroObject. Each Update
 * records the scene, turns score into hero level and experience, and refreshes the coin, castle
 * and score displays. It then may drop a gift, checks for a win or a loss, handles Escape and
 * counts down the item buffs. Other scripts read the same static GameState fields, such as the
 * tower prices Buttons charges and the ranges GhulAnimation uses.
 */
using UnityEngine;

[System.Serializable]
public class GameManager : MonoBehaviour {
public GameObject heroObject;
public GameObject heroObjectFox;
public GameObject coin;
public GameObject Castel;
public GameObject CastelBar;
public GameObject CoinsBack;
public GameObject ScoreUi;
public GameObject HScoreUi;
public GameObject ExpUI;

public Transform Item;
public Transform ItemCastelLife;
public Transform ItemMadness;
public Transform ItemArmor;
public Transform ItemSpeed;
public Transform ItemMechanics;

//gift Activity
public float GiftRandom=0;
//--
public float giftTimer=0;
public float GiftPriud=2;

public int NextLevel=20;

	/// <summary>
	/// ChngsForLevels rewrites ExpBar, NeedTO and CurrentScore every frame.
	/// </summary>
	public float ExpBar;
	public int NeedTO;
	public int ScoreNeed;
	public int CurrentScore;
	public int Need;
	public int PreviusNeed;

	public int tempScore;

	// Use this for initialization
	public void  Start (){
		ResetRootVariables();
		GameObject heroPrefab=null;
		heroPrefab = heroObject;
		// A speed of 0 counts as unset and becomes 3.5.
		if(GameState.HeroMovementSpeed==0)GameState.HeroMovementSpeed=3.5f;

		// Any value other than 2 keeps heroObject, the prefab chosen just above.
		if(GameState.CurrentSelectedHero==1){

			heroPrefab =heroObject;
			
		}
		else if(GameState.CurrentSelectedHero==2){

			heroPrefab = heroObjectFox;
		}

		GameState.HeroObject =(GameObject)Instantiate(heroPrefab,Vector3.zero,Quaternion.identity);

	}
	
	// Update is called once per frame
	public void  Update (){

		GameState.CurrentloadedLevel =Application.loadedLevel;

		ChngsForLevels();

		coin.guiText.text = ""+GameState.Coins;

		Castel.guiText.text = ""+GameState.CastelLife;
		
		ScoreUi.guiText.text = ""+GameState.Score;

		HScoreUi.guiText.text =""+GameState.HeroScore;


		// This is integer division: a CastelLife of 20, the reset value, gives a width of 2, and
		// anything under 10 gives 0.
		int barWidth = GameState.CastelLife/10;
		CastelBar.guiTexture.pixelInset=new Rect(-78,39,-barWidth,12);
		

		// The coin backing is sized by the number of digits. The tests run from widest to
		// narrowest, so the last one that matches wins. For example, 350 coins pass the 100000,
		// 10000 and 1000 tests, so the 57-wide rect stays. At 100000 coins or more, the 48-wide
		// default set here remains.
		CoinsBack.guiTexture.pixelInset=new Rect(-96,90,48,28);//2

		if(GameState.Coins <100000)
		{
					CoinsBack.guiTexture.pixelInset=new Rect(-136,90,89,28);
		}
		if(GameState.Coins <10000)
		{
		
		CoinsBack.guiTexture.pixelInset=new Rect(-129,90,71,28);//4
		}
		if(GameState.Coins <1000)
		{
		
		CoinsBack.guiTexture.pixelInset=new Rect(-108,90,57,28);//3
		}
		if(GameState.Coins <100)
		{
		
		CoinsBack.guiTexture.pixelInset=new Rect(-96,90,48,28);//2
		}
		if(GameState.Coins <10)
		{
		
		
		CoinsBack.guiTexture.pixelInset=new Rect(-84,90,36,28);//1
		}


		GetGift();
		WinOrLoose();
		if(Input.GetKeyDown(KeyCode.Escape))
		{
		      // Escape returns to scene 0.
		      Application.LoadLevel(0);

		}
		MadnessReset();
		ArmorReset();
		SpeedReset();
		MechanicReset();

	}
	public void  WinOrLoose (){
		// Losing the castle and winning the level both load scene 2.
		if(GameState.CastelLife <1)
		{
			Application.LoadLevel(2);
		}

		if(GameState.winLevel)
		{
		Application.LoadLevel(2);
		}
	}
	/// <summary>
	/// Each buff timer drops by the frame time and is clamped to 0. For example, 0.01 left with a
	/// 0.016 frame goes to -0.006 and then to 0.
	/// </summary>
	public void  MadnessReset (){
		if(GameState.ItemMadness>0)
			GameState.ItemMadness-=Time.deltaTime;
			
		if(GameState.ItemMadness<0)
			GameState.ItemMadness=0;
	}
	public void  ArmorReset (){
		if(GameState.ItemArmor >0)
			GameState.ItemArmor-=Time.deltaTime;
			
		if(GameState.ItemArmor<0)
		GameState.ItemArmor=0;
	}
	public void  SpeedReset (){
		if(GameState.ItemSpeed >0)
			GameState.ItemSpeed-=Time.deltaTime;
			
		if(GameState.ItemSpeed<0)
		GameState.ItemSpeed=0;
	}
	public void  MechanicReset (){
		if(GameState.ItemMechanic>0)
			GameState.ItemMechanic-=Time.deltaTime;
			
		if(GameState.ItemMechanic<0)
		GameState.ItemMechanic=0;
	}
	//get Item/gift

	public void  GetGift (){


		// Rounding Random.value*10 gives 0 to 10, with 0 and 10 half as likely as the other
		// values. 4 and 5 turn into 9 until the hero reaches levels 2 and 3, and 6 to 10 spawn
		// nothing. A roll happens every frame, but only the roll on the frame the timer passes
		// GiftPriud is used.
		GiftRandom= Mathf.Round(Random.value*10);
		if(GiftRandom==4 && GameState.HeroLevel <2)GiftRandom=9;
		if(GiftRandom==5 && GameState.HeroLevel<3)GiftRandom=9;

		giftTimer+=Time.deltaTime;
		

		if(giftTimer>GiftPriud)
		{
		
		// Gifts appear at a random x between -24 and 24, at height 7.
		Vector3 Pos = new Vector3(Random.value*48-24,7,0);

			if(GiftRandom==0)
			        Instantiate(Item,Pos,Quaternion.identity);
			else if(GiftRandom==1)
                    Instantiate(ItemCastelLife,Pos,Quaternion.identity);
			else if(GiftRandom==2)
				    Instantiate(ItemMadness,Pos,Quaternion.identity);
  			else if(GiftRandom==3)
				    Instantiate(ItemArmor,Pos,Quaternion.identity);
			else if(GiftRandom==4)
				    Instantiate(ItemSpeed,Pos,Quaternion.identity);
			else if(GiftRandom==5)
				    Instantiate(ItemMechanics,Pos,Quaternion.identity);

		// The timer restarts even when the roll spawns nothing.
		giftTimer=0;
		}

	}
	//-------------------------------------------------
	public void  ChngsForLevels (){
		
		// Upper bound applied to HeroLevel after the power values are set.
		float maxLvl=4;
		

		if(GameState.HeroIsAlive)//the same hero
		{
			// tempScore holds the last Score seen, and only the increase is added to HeroScore: a
			// Score of 30 after 25 adds 5. tempScore is kept when a new hero resets HeroScore, so
			// earlier score is not counted again.
			if(GameState.Score >tempScore)
			{
			float scoreGained=GameState.Score-tempScore;
			
			tempScore=(int)GameState.Score;
			
			GameState.HeroScore=(int)(GameState.HeroScore+scoreGained);
			}
		}
		if(!GameState.HeroIsAlive)	//New hero
			{
			GameState.HeroScore=0;
			}
		

			

		// The brackets are: under 20 is level 0, 20 to 49 level 1, 50 to 69 level 2, 70 to 199
		// level 3, and 200 and up level 4. PreviusNeed and NextLevel are the bracket's edges.
		if(GameState.HeroScore <20)
			{
			GameState.HeroLevel=0;	
			PreviusNeed=0;
			NextLevel=20;
			
			}
			if(GameState.HeroScore>=20 && GameState.HeroScore<50)
			{
				
				GameState.HeroLevel =1;
				PreviusNeed=20;
				NextLevel=50;
			}
			if(GameState.HeroScore>=50 && GameState.HeroScore <70)
			{
				GameState.HeroLevel =2;
				PreviusNeed=50;
				NextLevel =70;
			}
			if(GameState.HeroScore >=70 && GameState.HeroScore <200)
			{
				
				GameState.HeroLevel =3;
				PreviusNeed=70;
				NextLevel =200;
				
			}
			if(GameState.HeroScore >= 200)
			{
				GameState.HeroLevel =4;
				PreviusNeed=200;
				NextLevel =2000;
				
			}
			
		
		//--------------------
		NeedTO=NextLevel-PreviusNeed;

		CurrentScore=GameState.HeroScore-PreviusNeed;
		
		// This is computed in integers and only then widened. For example, a HeroScore of 35 gives
		// NeedTO 30 and CurrentScore 15, so ExpBar is 1500/30 = 50. Every bracket has NextLevel
		// above PreviusNeed, so NeedTO is never 0.
		ExpBar=(100*CurrentScore)/NeedTO;


		// The bar's width in pixels is ExpBar, running from 0 to 100 across a bracket.
		ExpUI.guiTexture.pixelInset=new Rect(77,32,ExpBar,3);
		//---------
		GameState.HeroGunPower=5+GameState.HeroLevel;
		// Gun and melee power grow one point per level and FixSpeed grows 1.5 per level. For
		// example, level 2 gives gun 7, melee 5 and FixSpeed 8.
		GameState.HeroMeleePower=3+GameState.HeroLevel;
		GameState.FixSpeed =5+(GameState.HeroLevel * (1.5f));
		
		//------------------------------------------------
		if(GameState.HeroLevel>maxLvl)GameState.HeroLevel=(int)maxLvl;

		
	}
	
	
	//----------------------------------
	public void  ResetRootVariables (){
		// Puts the shared game values back to their starting numbers. Start calls this before the
		// hero is spawned.
		GameState.heroState=0;
		GameState.HeroIsAlive =true;
		GameState.GhulMeleePower=20;
		GameState.EnemyMeleePower=10;

		//Towers----------
		GameState.BulletPowerTower=10;
		GameState.RocketPowerTower=20;
		GameState.MagicPowerTower=25;
		GameState.LaserPowerTower=30;
		GameState.BulletPowerEnemy=4;

		GameState.BulletTriggerTime=15;
		GameState.RocketTriggerTime=50;
		GameState.MagicTriggerTime=20;
		GameState.LaserTriggerTime=30;
	//---------------
		GameState.CastelLife =20;
		//tower-prices
		GameState.PriceOfTowerA=10;
		GameState.PriceOfTowerB=50;
		GameState.PriceOfTowerC=70;
		GameState.PriceOfTowerD=90;
		//-------------

		GameState.TotalWaveReset=true;
		GameState.TotalWave=0;
		GameState.WaveresetTimer =0;
		GameState.WaveCount=11;
		GameState.WavePriud =25;
		GameState.PawnPriud=2;

		// GhulAnimation.CanFightMelee compares against these near ranges: 2 units to the hero and
		// 3 to a tower base.
		GameState.GhulMeleeNearRange=2;
		GameState.GhulMeleeFaarRange=6;

		GameState.GhulTowerFightNearRange=3;
		GameState.GhulTowerFightFaarRange=6;

		//Levels------------------
		GameState.Score=0;
		GameState.HeroLevel=0;
		//Bufs
		GameState.ItemMechanic=0;
		GameState.ItemSpeed=0;
		GameState.ItemMadness=0;
		GameState.ItemArmor=0;
		
		GameState.winLevel=false;

		//------
		GameState.HeroScore=0;
		//----------------

		ScoreStore.level1Score=0;
		// Clears the stored per-level scores along with the rest of the reset.
		ScoreStore.level2Score=0;
		ScoreStore.level3Score=0;
		ScoreStore.level4Score=0;
		ScoreStore.level5Score=0; 
		//---------------
	}

	//Functions---------------------------------------------------------------------------
	public void Main()
	{
	// Looks up the HUD objects by name. The leading slash in the score path limits that search to
	// a root object named GuiScores.
	coin = GameObject.Find("GUI Text Coins");

	Castel = GameObject.Find("GUI Castel Text");

	CastelBar = GameObject.Find("Gui Catel Bar");

	CoinsBack = GameObject.Find("Gui Coin back black");

	ScoreUi = GameObject.Find("GUI Text Score");

	HScoreUi = GameObject.Find("/GuiScores/GUITextHScore");

	ExpUI = GameObject.Find("GUI ExpUI");

}
};
