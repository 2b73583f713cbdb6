/*
 * Tracks health for enemies, towers and the hero, with Mode selecting which per-frame rules run.
 * Each Update runs hero revival, regeneration and tower repair, or enemy heal magic, then handles
 * death at one health or less. A dying tower leaves a PawnerObject, an enemy pays coins and score
 * by name and drops diamonds, and the hero is only flagged dead. Collisions with Bullet-tagged
 * objects cost health. Upgrade pushes levels into sibling components by name through SetMember and
 * GetMember.
 */
using UnityEngine;

public class Damage : MonoBehaviour {
	public float weakness;
	public int MaxHealth=100;
	public int Health=100;
	
	public Transform Explode;
	public Transform BornEffect;
	public Transform DeathBodyObject;
	public Transform PawnerObject;
	
	public Transform Dimond;
      [HideInInspector]
      public GameObject  FixingEffect;
    public int Mode=0; //0-enemy,1-tower,2-hero
    public float heroBornTimer;
    public float timerLoop=1;
    public float healingTime=0;
    public float healingSpeed=0.5f;
    public int CanGiveDimond=1;
    public bool CanGetHealMagic=false;
	public int MagicPower=0;
    public GameObject HealEffect;
    public AudioClip DieSound;
    public bool trigger=false;
	public float distanceNearestTower=0;
    public float fixTimer;
    public GameObject UIObject;
    public GameObject upgradeObject;
	public int upgradeLevel=0;
	public int airAttackLevel=0;

	public GameObject gunObject;
	public GameObject canonObject;
	 public void Start()
	{
		// Resetting upgradeLevel and refilling Health from MaxHealth makes each spawned copy start
		// fresh, whatever the prefab held.
		upgradeLevel=0;
	if(!FixingEffect)
	FixingEffect=GameObject.Find("Fixingeffect");
	
	if(HealEffect)
	{
	var pos=HealEffect.transform.position;pos.y=-3;HealEffect.transform.position = pos;
	}
	CanGiveDimond=1;
	Health=MaxHealth;
	// Tower prefabs are recognised by their clone names and switched to tower rules; other objects
	// keep the Mode set on them.
	if(gameObject.name=="Tower(Clone)")
	Mode=1;
	if(gameObject.name=="Tower Magic(Clone)")
	Mode=1;
		
		
	}
	
	public void Update () {
		
		HealthBarGui healthBar=null;
		if(UIObject)
		{
			
		 healthBar=(HealthBarGui)UIObject.GetComponent(typeof(HealthBarGui));
			healthBar.Text=""+Health;
			healthBar.Health=Health;
			healthBar.MaxHealth=MaxHealth;
		}
		    if(Mode==2)
            {
                BorningEffect();
                TurnHeroAlive();
		Healing();
		Fixing();
            }
		if(Mode==0)
		if(CanGetHealMagic)
		GetHealMagic();
		
		// A value of 1 already counts as dead, so an object left at Health 1 dies on this Update.
		if(Health<=1)
		{
		switch (Mode)
		{
		case 1:
		// Destroy takes effect at the end of the frame, so the effects below still spawn at this
		// position.
		Destroy(gameObject);
                    ExplodeEffect();
		Vector3 Pos=new Vector3(transform.position.x, 0.5f, transform.position.z);
                             Instantiate(PawnerObject,
                            Pos,
                            Quaternion.identity);
		break;
		case 0:
		Destroy(gameObject);
                    ExplodeEffect();
			GameObject scorer=null;
			scorer = GameObject.Find("Gui Plus Score");
		// Rewards depend on the clone name: an EnemyMagicHell gives 10 coins and 10 score, while
		// an Enemy gives 2 coins and 1 score. Unlisted names give nothing but still drop diamonds.
		if(CanGiveDimond==1){
                            if(gameObject.name=="EnemyGhul(Clone)")
                            {
                                GameState.Coins+=3;
                                GameState.Score+=3;
                                ((ShowScore)scorer.GetComponent(typeof(ShowScore))).show=true;
                            }
                            if(gameObject.name=="EnemyMagic(Clone)")
                            {
                                GameState.Coins+=1;
                                GameState.Score+=2;
                                ((ShowScore)scorer.GetComponent(typeof(ShowScore))).show=true;
                            }
                            if(gameObject.name=="Enemy(Clone)")
                                {
                                     GameState.Coins+=2;
                                     GameState.Score+=1;
                                     ((ShowScore)scorer.GetComponent(typeof(ShowScore))).show=true;
                                }
                                if(gameObject.name=="EnemyMagicHell(Clone)")
                                {
                                    GameState.Coins+=10;
                                    GameState.Score+=10;
                                    ((ShowScore)scorer.GetComponent(typeof(ShowScore))).show=true;
								}
								if(gameObject.name=="EnemyAghrab(Clone)")
                                {
                                    GameState.Coins+=1;
                                    GameState.Score+=3;
                                    ((ShowScore)scorer.GetComponent(typeof(ShowScore))).show=true;
								}
								if(gameObject.name=="EnemyBird(Clone)")
                                {
                                    GameState.Coins+=3;
                                    GameState.Score+=1;
                                    ((ShowScore)scorer.GetComponent(typeof(ShowScore))).show=true;
								}
                                // Five diamonds spawn stacked at heights 2, 1.4, 1.5, 1.6 and 1.7
                                // over the enemy's x and z.
                                if(Dimond)
                                {
                                     var position1 = new Vector3(transform.position.x, 2, transform.position.z);
                                Instantiate(Dimond,
                                position1,
                                Quaternion.identity);
                          var position2 = new Vector3(transform.position.x,1.4f, transform.position.z);
                                Instantiate(Dimond,
                                position2,
                                Quaternion.identity);
                          var position3 = new Vector3(transform.position.x, 1.5f, transform.position.z);
                                Instantiate(Dimond,
                                position3,
                                Quaternion.identity);
                          var position4= new Vector3(transform.position.x, 1.6f, transform.position.z);
                                Instantiate(Dimond,
                                position4,
                                Quaternion.identity);
                         var position5 = new Vector3(transform.position.x, 1.7f, transform.position.z);
                                Instantiate(Dimond,
                                position5,
                                Quaternion.identity);
                                }
                    }
		break;
		case 2:
		// The hero is not destroyed; TurnHeroAlive refills health to revive it. The death sound
		// starts only in the frame the hero dies.
				if(DieSound && GameState.HeroIsAlive)
				{
					audio.clip=DieSound;
                                audio.Play();
				}
		GameState.HeroIsAlive=false;
		break;
		}
		}
		Upgrade();
	}
		    
	public void Upgrade()
{
		// TowerTargeting and Gun are reached by type name and member name, so renaming those
		// members breaks these calls at run time rather than at compile time.
		if(canonObject)
			SetMember(canonObject.GetComponent("TowerTargeting"),"level",upgradeLevel);
			if(airAttackLevel>0)
			{
					if(canonObject)
					SetMember(canonObject.GetComponent("TowerTargeting"),"Mode",1);
					if(gunObject)
					SetMember(gunObject.GetComponent("Gun"),"Mode",2);
		}
		if(gunObject)
			SetMember(gunObject.GetComponent("Gun"),"bulletLevel",upgradeLevel);
		
			if(Mode==1)
		  if(upgradeLevel<3)
		  SetMember(GetComponent("TowerGUI"),"canGiveUpgrade",true);
		  else
		  SetMember(GetComponent("TowerGUI"),"canGiveUpgrade",false);
		
		  if(!upgradeObject)return;
		  
		// The tint shows the combined level. For example, upgradeLevel 2 with airAttackLevel 1
		// gives 3 and tints red; sums above 4 leave the previous tint.
		int attackindex=upgradeLevel+airAttackLevel;
		
			if(attackindex==0)
			upgradeObject.renderer.material.SetColor("_TintColor", Color.black);
			else if(attackindex==1)
			
			 upgradeObject.renderer.material.SetColor("_TintColor", Color.green);
				
			else if(attackindex==2)
			 upgradeObject.renderer.material.SetColor("_TintColor", Color.yellow);
			 
			 else if(attackindex==3)
			  upgradeObject.renderer.material.SetColor("_TintColor", Color.red);
			  else if(attackindex==4)
			  upgradeObject.renderer.material.SetColor("_TintColor", Color.blue);
			  SetMember(GetComponent("TowerUpgrade"),"level",(upgradeLevel+airAttackLevel));
	
}

//healing function too
	public void Fixing()
	{
		if(CanFixTower())
		{
				// The fixing effect moves 3 units above the nearest tower. A repair step happens
				// each time fixTimer passes 1, so a FixSpeed of 10 gives about ten steps per
				// second and 5 about five.
				var pos1 = new Vector3(FindClosestTower().transform.position.x, 3, FindClosestTower().transform.position.z);
			FixingEffect.transform.position=pos1;
		fixTimer+=Time.deltaTime*GameState.FixSpeed;
		int mechanicBonus=0;
				if(GameState.ItemMechanic>0)
				mechanicBonus=10;
		if(fixTimer>1)
		{
		fixTimer=0;
		// Each step adds 1, plus the hero level, plus 10 while a mechanic item is owned, then
		// clamps to MaxHealth. At hero level 2 with the item, a tower gains 13 per step.
		FindClosestTower().GetComponent<Damage>().Health=FindClosestTower().GetComponent<Damage>().Health+1+GameState.HeroLevel+mechanicBonus;
	if(FindClosestTower().GetComponent<Damage>().Health>FindClosestTower().GetComponent<Damage>().MaxHealth)
		FindClosestTower().GetComponent<Damage>().Health=FindClosestTower().GetComponent<Damage>().MaxHealth;

		}

			
		}else
		{
		FixingEffect.transform.position=new Vector3(-100,0,-100);
		}
	}
	
	public bool CanFixTower()
	{
	FindClosestTower();
		// The first call refreshes distanceNearestTower as a side effect, and the distance test
		// relies on it. Repair needs a towerBase object within 5 units, a living hero with
		// heroState at most 1, which rules out the fight state 2, and a tower below full health.
		if(FindClosestTower())
	if(distanceNearestTower<=5)
	if(GameState.HeroIsAlive==true)
	if(GameState.heroState<=1)
	if(FindClosestTower().GetComponent<Damage>().Health!=FindClosestTower().GetComponent<Damage>().MaxHealth)
	return true;
	else
	return false;
	else
	return false;
	else
	return false;
	else
	return false;
	else
	return false;
	
	
	}

	public void BorningEffect()
	{
		
              // The trigger latch spawns BornEffect once per death and is released as soon as the
              // hero is alive again.
              if(!GameState.HeroIsAlive){if(!trigger){
                      trigger=true;
            Instantiate(BornEffect,
                        transform.position,
                        Quaternion.identity);
          }}
          if(GameState.HeroIsAlive)
          trigger=false;

	}
	public void GetHealMagic()
	{
	// MagicPower drops by one each frame and stops at -1. Healing happens only while it stays
	// above zero after the drop, so a charge of 60 heals on 59 frames, 1 health each up to
	// MaxHealth.
	if(MagicPower>-1)
	MagicPower-=1;
                    if(MagicPower>0)
                    {
                         var pos=HealEffect.transform.position;pos.y=0;HealEffect.transform.position = pos;
                         if(Health<MaxHealth)Health+=1;
                    }
                    else
                    {
                         var pos=HealEffect.transform.position;pos.y=-3;HealEffect.transform.position = pos;
                    }
	}
	
	public void ExplodeEffect()
	{
		Instantiate(Explode,
                            transform.position,
                        Quaternion.identity);
                                Instantiate(DeathBodyObject,
				transform.position,
                         transform.rotation);
	}
	public void OnCollisionEnter( Collision collision) {
		 
		if(collision.gameObject.tag=="Bullet")
		{
		// The bullet's level is read by name and offset by one. A level 0 bullet deals its base
		// power, and a level 2 bullet deals three times that.
		int shotlevel=System.Convert.ToInt32(GetMember(collision.gameObject.GetComponent("Bullet"),"level"))+1;
		if(Mode==0)//hit enemies
    		{
		if(collision.gameObject.name=="Bullet(Clone)")
		Health=Health-((GameState.BulletPowerTower)*shotlevel);
		else if(collision.gameObject.name=="Rocket(Clone)")
		Health=Health-((GameState.RocketPowerTower)*shotlevel);
		else if(collision.gameObject.name=="MagicBall(Clone)")
		Health=(Health-((GameState.MagicPowerTower)*(shotlevel)));
		else if(collision.gameObject.name=="Laser(Clone)")
		Health=(Health-((GameState.LaserPowerTower)*shotlevel));
    		}
    		// Towers take enemy bullet power from any projectile. A Mode 2 hero takes no damage
    		// here, yet the bullet is still destroyed below.
    		if(Mode==1)//hittowers
    		{
    		Health=(Health-((GameState.BulletPowerEnemy)*(shotlevel)));
    		}
		Destroy(collision.gameObject);
		}
	    

	   
	}
	    public void Healing()
	  {
		if(Health<MaxHealth)
         healingTime+=Time.deltaTime*healingSpeed;
                    if(healingTime>2)
                    {
                         Health+=1;
                              healingTime=0;
                    }
      }

    public void TurnHeroAlive()
    {
       
        if(!GameState.HeroIsAlive)
        {
        heroBornTimer+=Time.deltaTime;
        
        if(heroBornTimer>timerLoop)
        {
        Health+=1;heroBornTimer=0;
        }
            // Revival waits until Health exceeds MaxHealth, then clamps it and marks the hero
            // alive. Starting from 1 health with MaxHealth 100 and timerLoop 1, that takes about
            // 100 seconds, less whatever Healing adds meanwhile.
            if(Health>MaxHealth)
            {
            Health=MaxHealth;
            GameState.HeroIsAlive=true;
            heroBornTimer=0;
             }

        }
    }
		public GameObject FindClosestTower()
	{
	GameObject[] gos;
	gos = GameObject.FindGameObjectsWithTag("towerBase");
	float distance = Mathf.Infinity;
    Vector3 position = transform.position;
    GameObject closest=null;
	foreach (GameObject go in gos)
    {
      Vector3 diff = (go.transform.position - position);
      // Squared distances spare a square root per tower, and one root is taken at the end. With no
      // towerBase objects the result is null and distanceNearestTower becomes infinity.
      float curDistance = diff.sqrMagnitude;
      if(curDistance<distance)
      {
      closest=go;
       distance = curDistance;
      }
    }
	distanceNearestTower=Mathf.Sqrt(distance);
	return closest;
	}

	private static void SetMember(Component target, string name, object value)
	{
		// Fields are tried before properties. Convert.ChangeType adapts the value, so an int level
		// can fill a float field. If neither member exists, property is null and the call throws.
		var field = target.GetType().GetField(name);
		if(field!=null)
			field.SetValue(target, System.Convert.ChangeType(value, field.FieldType));
		else
		{
			var property = target.GetType().GetProperty(name);
			property.SetValue(target, System.Convert.ChangeType(value, property.PropertyType), null);
		}
	}

	private static object GetMember(Component target, string name)
	{
		var field = target.GetType().GetField(name);
		if(field!=null)
			return field.GetValue(target);
		return target.GetType().GetProperty(name).GetValue(target, null);
	}
}
