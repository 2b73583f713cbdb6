/// <summary>
/// Drives the hero each frame: under controlMode 1 it turns the body toward YRotation, moves the
/// CharacterController from the arrow and WASD keys, and, when GameState.heroState is 2 or 3, faces
/// GameState.ShootTarget, firing at it in state 2. Every frame it also strikes the nearest
/// "vehicle" or "special" object within 2 units, recomputes speed and raises or hides the magic
/// indicator transforms. Most state lives in the static GameState, and getDirection, ShootEnemy and
/// DoFightMelee all write heroState, so the order of steps in Update decides which value later
/// checks see. Damage is dealt by lowering the Health field of the target's Damage component.
/// </summary>
[System.Serializable]
public class Hmomement : UnityEngine.MonoBehaviour
{
		 /// <summary>
		 /// If left unassigned in the Inspector, Start looks this up as the root-level object named
		 /// ClickTarget.
		 /// </summary>
		 public UnityEngine.Transform target;
		 public UnityEngine.Transform gunOfHero;
		 public UnityEngine.Transform soundPreFabs;
		 public UnityEngine.Transform firePreFabs;
		 public UnityEngine.Transform ExplodeMelee;
		 public UnityEngine.Transform ExplodeCritical;
		 public UnityEngine.Transform ExplodeBadaneh;
		 /// <summary>
		 /// Grows by deltaTime * meleeSpeed while an enemy is in reach, and a blow lands once it
		 /// passes 1, so with meleeSpeed 2 that is about one hit every 0.5 seconds.
		 /// </summary>
		 public float meleeTimer;
		 public int meleeSpeed = 2;
		 /// <summary>
		 /// Slerp rate factor, scaled by 2 for free turning in Update and by 10 when facing a
		 /// target in LookAtEnemy.
		 /// </summary>
		 public float Rspeed = 0.5f;
		 public float range = 5;
		 public float speed = 1;
		 public float curSpeed;
		 public bool AliveTester = true;
		 /// <summary>
		 /// These three values are written back to the CharacterController each frame while the
		 /// hero is alive, undoing the collapse applied on death.
		 /// </summary>
		 public float resetRadius = 0.5f;
		 public float resetHeight = 2;
		 public float resetCenter = 1.01f;
		
		 public UnityEngine.AudioClip MeleeSound;
		
		 /// <summary>
		 /// Any value above 0 shows MagicSGiji and lets magicTimer count down, and a value of 1
		 /// also blocks movement through CanMove.
		 /// </summary>
		 public int magicKind;
		 public float magicTimer;
		 public UnityEngine.Transform MagicSGiji;
		 public UnityEngine.Transform MagicMadness;
		 public UnityEngine.Transform MagicArmor;
		 public UnityEngine.Transform MagicSpeed;
		 public UnityEngine.Transform MagicMechanic;
		
		 public float madnessPower;
		
		//ControlSchems
		 public int controlMode = 1;
		 public float rotatationSpeed = 200.0f;
		 /// <summary>
		 /// Yaw in degrees that Update turns toward, set from the pressed keys by getDirection and
		 /// synced to the actual facing by LookAtEnemy.
		 /// </summary>
		 public float YRotation = 0;
		 private int timergun;
		public UnityEngine.Quaternion targetRotation;

	// Use this for initialization
	public void Start ()
	{
			UnityEngine.CharacterController controller = (UnityEngine.CharacterController)GetComponent(typeof(UnityEngine.CharacterController));
			// Only the radius comes from the controller, while height and center are reset to
			// fixed values.
			resetRadius = controller.radius;
			resetHeight = 2.0f;
			resetCenter = 1.01f;

			 // Both indicators start 5 units below ground, and the Effect methods move them to
			 // their shown or hidden heights on the first Update.
			 UnityEngine.Vector3 sgijiPosition = MagicSGiji.position;
			 sgijiPosition.y = -5;
			 MagicSGiji.position = sgijiPosition;
			 UnityEngine.Vector3 madnessPosition = MagicMadness.position;
			 madnessPosition.y = -5;
			 MagicMadness.position = madnessPosition;
			
			if (!target){target = transform.Find("/ClickTarget");}
	}
	
	// Update is called once per frame
 public void Update ()
	{
			UnityEngine.CharacterController cController = (UnityEngine.CharacterController)GetComponent(typeof(UnityEngine.CharacterController));
			switch (controlMode)
			{
				case 0:
					//Mouse Click control
					break;
				case 1:
					//Mouse Look control
					targetRotation = UnityEngine.Quaternion.Euler(0, YRotation, 0);
					// Slerp with a deltaTime-scaled factor eases toward the target yaw rather than
					// snapping, and turning stops once the hero is dead.
					if(GameState.HeroIsAlive){transform.rotation = UnityEngine.Quaternion.Slerp(transform.rotation, targetRotation, UnityEngine.Time.deltaTime * Rspeed *2);}
					//not change the x for correct scene
					UnityEngine.Quaternion rotation = transform.rotation;
					// Zeroing the x and z quaternion components keeps only the rotation about the
					// vertical axis.
					rotation.x = 0;
					transform.rotation = rotation;
					rotation = transform.rotation;
					rotation.z = 0;
					transform.rotation = rotation;
					
					//becouse of just move when we are alive
					desableCollisionWhenDied();

					// getDirection first resets heroState to 0, then sets it to 1 if a key is
					// held, so the state checks below see this frame's input.
					if(GameState.HeroIsAlive && CanMove() ){ cController.Move(getDirection()*speed * UnityEngine.Time.deltaTime);}

					// State 2 is the one that calls ShootEnemy, and state 3 is set by
					// DoFightMelee, and in both the hero turns toward ShootTarget.
					if((GameState.heroState == 2 || GameState.heroState == 3) ){
						LookAtEnemy(GameState.ShootTarget);
					}
					if(GameState.heroState == 2 ){ShootEnemy();}
					// An idle hero with a target switches to state 2, so shooting starts on the
					// next frame.
					if(GameState.heroState == 0 && GameState.ShootTarget){GameState.heroState = 2;}
					break;
			}

		// Melee and the effect updates run outside the switch, so they run whatever the
		// controlMode.
		FightMelee();
					
			//Change speed for more level
			ChngeForLevels();
			
			//Check for magics
			EffectMagic();
			//Madness
			EffectMadness();
			//Armor
			EffectArmor();
			//Speed
			EffectSpeed();
			//Mechnaic
			EffectMechanic();
		
	}


	//attack
 public void ShootEnemy ()
	{
			// With no target the hero drops to state 0, and pressing any movement key cancels the
			// attack by switching to state 1.
			if(GameState.ShootTarget){
				if(CancelShoot()){GameState.heroState = 1;}else{
						madnessPower = 0;
						if(GameState.ItemMadness > 0){madnessPower = 40f;}
						// Armor is checked last, so it overrides Madness, giving a bonus of 70
						// when both are active.
						if(GameState.ItemArmor > 0){madnessPower = 70f;}
			
						// Only one shot lands each time fireIt is set, because the flag is cleared
						// after the hit, e.g. GunPower 10 with Armor deals (int)(10 + 70) = 80.
						if(GameState.fireIt){
								((Damage)GameState.ShootTarget.GetComponent(typeof(Damage))).Health -= (int)(GameState.HeroGunPower + madnessPower);
								// The hit effect spawns 1.5 units above the target's pivot.
								UnityEngine.Object.Instantiate(ExplodeBadaneh , new UnityEngine.Vector3(GameState.ShootTarget.transform.position.x,GameState.ShootTarget.transform.position.y + 1.5f,GameState.ShootTarget.transform.position.z), UnityEngine.Quaternion.identity);
								//check for Score
								if(((Damage)GameState.ShootTarget.GetComponent(typeof(Damage))).Health <= 0){GameState.Score +=1;}
								UnityEngine.Object.Instantiate(firePreFabs, gunOfHero.transform.position, gunOfHero.rotation);
								UnityEngine.Object.Instantiate(soundPreFabs, gunOfHero.transform.position, gunOfHero.rotation);
								GameState.fireIt = false;
						}
						
				}
			}else{GameState.heroState = 0;}
	}


	//Look At Enemy
 public void LookAtEnemy ( UnityEngine.GameObject FightTarget)
	{
			// With a null target, the previous targetRotation is kept and the hero keeps turning
			// toward it.
			if(FightTarget){targetRotation = UnityEngine.Quaternion.LookRotation(FightTarget.transform.position - transform.position, UnityEngine.Vector3.up);}
			if(GameState.HeroIsAlive){transform.rotation = UnityEngine.Quaternion.Slerp(transform.rotation, targetRotation, UnityEngine.Time.deltaTime * Rspeed*10);}
			//not change the x for correct scene
			UnityEngine.Quaternion rotation = transform.rotation;
			rotation.x = 0;
			transform.rotation = rotation;
			rotation = transform.rotation;
			rotation.z = 0;
			transform.rotation = rotation;
			
			// Copying the resulting yaw into YRotation stops the free-turn branch in Update from
			// swinging the hero back after the target is gone.
			YRotation = transform.eulerAngles.y ;
	}
	//Cancle the Attak
 public bool CancelShoot ()
	{
			// Checks the same eight keys as getDirection, so any attempt to move ends shooting.
			return (UnityEngine.Input.GetKey(UnityEngine.KeyCode.LeftArrow) || UnityEngine.Input.GetKey(UnityEngine.KeyCode.A) || UnityEngine.Input.GetKey(UnityEngine.KeyCode.RightArrow) || UnityEngine.Input.GetKey(UnityEngine.KeyCode.D) || UnityEngine.Input.GetKey(UnityEngine.KeyCode.UpArrow) || UnityEngine.Input.GetKey(UnityEngine.KeyCode.W) || UnityEngine.Input.GetKey(UnityEngine.KeyCode.DownArrow) || UnityEngine.Input.GetKey(UnityEngine.KeyCode.S) );
	}
	
	//for Apk version
 public UnityEngine.Vector3 getDirection ()
	{
			float x;
			float z;
			// Diagonal component, which gives a length of about 1.06 instead of 1.41 for a full
			// (1, 0, 1).
			float xz = 0.75f;
			
			x =0;
			z =0;
			// Writes the shared hero state, clearing any melee state 3, because movement has taken
			// over.
			GameState.heroState = 0;
			//x
			if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.LeftArrow) || UnityEngine.Input.GetKey(UnityEngine.KeyCode.A)){x =-1f; YRotation =-90;}
			// Later checks win, so with A and D both held, x becomes 1 with yaw 90, and with W and
			// S both held, z becomes -1 with yaw 180.
			if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.RightArrow) || UnityEngine.Input.GetKey(UnityEngine.KeyCode.D)){x =1f; YRotation =90f;}
			if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.UpArrow) || UnityEngine.Input.GetKey(UnityEngine.KeyCode.W)){z =1f; YRotation =0;}
			if(UnityEngine.Input.GetKey(UnityEngine.KeyCode.DownArrow) || UnityEngine.Input.GetKey(UnityEngine.KeyCode.S)){z =-1f; YRotation =180f;}
			//xz
			if(x ==1 && z ==1){x = xz; z = xz; YRotation =45;}
			if(x ==-1 && z ==1){x = -xz; z = xz; YRotation =-45;}
			if(x ==1 && z ==-1){x = xz; z =-xz; YRotation =135;}
			if(x ==-1 && z ==-1){x = -xz; z =-xz; YRotation =-135;}
			//change heroState for heroAnimation
			if(x !=0 || z !=0){GameState.heroState =1;}
			
			return new UnityEngine.Vector3(x,0,z);
	}


	//Eefect Madness
 public void EffectMadness ()
	{
			// Each Effect method parks its indicator at y 500, out of view, when the item is
			// inactive, and lifts it to a fixed visible height when it is active.
			UnityEngine.Vector3 position = MagicMadness.position;
			if(GameState.ItemMadness > 0){
				position.y = 2.2f;
			}else{
				position.y = 500.0f;
			}	
			MagicMadness.position = position;
	}
	//Eefect Armor
 public void EffectArmor ()
	{
			UnityEngine.Vector3 position = MagicArmor.position;
			if(GameState.ItemArmor > 0){
				position.y = 0.9f;
			}else{
				position.y = 500.0f;
			}	
			MagicArmor.position = position;
	}
	//Eefect Speed
 public void EffectSpeed ()
	{
			UnityEngine.Vector3 position = MagicSpeed.position;
			if(GameState.ItemSpeed > 0){
				position.y = 0.5f;
			}else{
				position.y = 500.0f;
			}	
			MagicSpeed.position = position;
	}
	//Eefect Mechanic
 public void EffectMechanic ()
	{
			UnityEngine.Vector3 position = MagicMechanic.position;
			if(GameState.ItemMechanic > 0){
				position.y = 0.5f;
			}else{
				position.y = 500.0f;
			}	
			MagicMechanic.position = position;
	}
	//Speed from hero level and speed item
 public void ChngeForLevels ()
	{
			float speedBonus =0;
			if(GameState.ItemSpeed > 0){speedBonus =2.0f;}
			// For example, a base speed of 3 at level 2 with the speed item gives 3 + 2 + 2 = 7
			// units per second for Move.
			speed = GameState.HeroMovementSpeed + GameState.HeroLevel + speedBonus;
	}

	
	//Fight Melee
 public void FightMelee ()
	{
		if(!GameState.HeroIsAlive ){return;}
			// The closest enemy of each tag can be struck in the same frame, and each call
			// advances the shared meleeTimer, so two targets in reach raise it twice as fast.
			if(FindClosestEnemy() && ! (UnityEngine.Vector3.Distance(FindClosestEnemy().transform.position, transform.position) >= 2)){DoFightMelee(FindClosestEnemy());}
			if(FindClosestSpecial() && ! (UnityEngine.Vector3.Distance(FindClosestSpecial().transform.position, transform.position) >= 2)){DoFightMelee(FindClosestSpecial());}
	
	}
	//do dagger
 public void DoFightMelee ( UnityEngine.GameObject enemy)
	{
			madnessPower = 0;
			//Madness Effect
			if(GameState.ItemArmor > 0){madnessPower = 30f;}
			// The order here is the reverse of ShootEnemy, so Madness wins with 80 when both are
			// active.
			if(GameState.ItemMadness > 0){madnessPower = 80f;}
			
			GameState.heroState = 3;
			meleeTimer += UnityEngine.Time.deltaTime*meleeSpeed;
			if(! (meleeTimer <= 1)){
				((Damage)enemy.GetComponent(typeof(Damage))).Health -= (int)(GameState.HeroMeleePower + madnessPower + ((Damage)enemy.GetComponent(typeof(Damage))).weakness);
				meleeTimer = 0;
				if(MeleeSound){
					// Plays through the AudioSource on this object.
					audio.clip = MeleeSound;
					audio.Play();
				}
				
				UnityEngine.Vector3 sphereOrigin = new UnityEngine.Vector3(enemy.transform.position.x,enemy.transform.position.y + 1.5f,enemy.transform.position.z);
				// A target that survives gets ExplodeMelee, while a killed target gets
				// ExplodeCritical and adds one to the score.
				if(((Damage)enemy.GetComponent(typeof(Damage))).Health > 0){
				UnityEngine.Object.Instantiate(ExplodeMelee , sphereOrigin, UnityEngine.Quaternion.identity);
				}else{
				UnityEngine.Object.Instantiate(ExplodeCritical , sphereOrigin, UnityEngine.Quaternion.identity);
				GameState.Score +=1;
				}
				LookAtEnemy(enemy);
			}	
	}
	

	//Do Magic
 public void EffectMagic ()
	{
		// Death clears any running magic, so the indicator hides in the same pass.
		if(! GameState.HeroIsAlive){	magicTimer =0;magicKind =0;}
			UnityEngine.Vector3 sgijiPosition = MagicSGiji.position;
			if(magicKind > 0){ sgijiPosition.y = 2.1f; MagicSGiji.position = sgijiPosition;
							// The timer counts down in real seconds, and when it drops below 0 the
							// magic ends with both values reset to 0.
							magicTimer -= UnityEngine.Time.deltaTime;if(magicTimer < 0){magicTimer =0 ;magicKind = 0;}
			}else{
			sgijiPosition.y = 500.0f; MagicSGiji.position = sgijiPosition;
			}
	}
	//Can Move? or is Magic ?
 public bool CanMove ()
	{
			// Movement is allowed only when magicKind is not 1, the hero is alive and heroState is
			// not 2.
			return magicKind == 1 ? false : GameState.HeroIsAlive ? GameState.heroState == 2 ? false : true : false;
	}
 
	//Find Enemies
 public UnityEngine.GameObject FindClosestEnemy ()
	{
			 UnityEngine.GameObject[] enemies = null;
			enemies = UnityEngine.GameObject.FindGameObjectsWithTag("vehicle");
		    // Squared distances are compared, which keeps the same ordering without a square root,
		    // and null is returned when nothing carries the tag.
		    float distance = System.Single.PositiveInfinity;
		    UnityEngine.Vector3 position = transform.position;
		    UnityEngine.GameObject result = null;
		    foreach (UnityEngine.GameObject go  in enemies)
		    {
		        UnityEngine.Vector3 diff = go.transform.position - position;
		        float curDistance = diff.sqrMagnitude;
		        if (curDistance < distance)
		        {
		            result = go;
		            distance = curDistance;
		        }
		    }
		    return result ;
	}
	//Find Special Enemies
 public UnityEngine.GameObject FindClosestSpecial ()
	{
			 UnityEngine.GameObject[] enemies = null;
			enemies = UnityEngine.GameObject.FindGameObjectsWithTag("special");
		    float distance = System.Single.PositiveInfinity;
		    UnityEngine.Vector3 position = transform.position;
		    UnityEngine.GameObject result = null;
		    foreach (UnityEngine.GameObject go  in enemies)
		    {
		        UnityEngine.Vector3 diff = go.transform.position - position;
		        float curDistance = diff.sqrMagnitude;
		        if (curDistance < distance)
		        {
		            result = go;
		            distance = curDistance;
		        }
		    }
		    return result ;
	}
	//Collison radius to 0 when died so zombies wont fight to a deadBody
 public void desableCollisionWhenDied ()
	{
			// While alive, the stored collider shape is restored. When dead, the radius and height
			// are collapsed to 0 so other objects no longer bump the body. In both cases the hero
			// is pinned to y 0.
			UnityEngine.CharacterController controller = (UnityEngine.CharacterController)GetComponent(typeof(UnityEngine.CharacterController));
			UnityEngine.Vector3 center = controller.center;
			UnityEngine.Vector3 position = transform.position;
			if(GameState.HeroIsAlive){controller.radius = resetRadius;controller.height = resetHeight ;center.y = resetCenter;controller.center = center;
								position.y = 0;transform.position = position;}else{
			controller.radius = 0;controller.height = 0 ;center.y = -1f;controller.center = center;
								position.y = 0;transform.position = position;}
	}
	
}
