/*
 * Moves an enemy along a chain of scene waypoints with a physics body and, depending on Kind,
 * attacks the hero or the nearest towerBase object on the way. Each frame Update picks a behaviour
 * whose methods set target, then advances the waypoint index, steers velocity and rotation toward
 * target and pins height to 0.5. Search and GoToTarget share state: 0 follows waypoints, while 1
 * and 2 briefly aim at an eye position when the enemy stalls. Damage goes through the Health
 * property of each object's Damage component, read and written by late-bound runtime calls.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class EnemyMover : MonoBehaviour {
	public Transform[] waypoint;
	public Quaternion targetRotation;
	public float speed = 1.5f;
	/// <summary>
	/// Index into waypoint of the point currently steered to; it only increases, up to MaxWayPoint.
	/// </summary>
	int currentWaypoint;
	bool loop = true;
	/// <summary>
	/// Index at which Kamikazen runs; it must stay within the waypoint array.
	/// </summary>
	public int MaxWayPoint = 3;
	public float NearDistance = 1;
	public float Rspeed = 0.5f;
	public int Kind;
	public Transform BloodPose;
	public Transform BloodObject;
	public Transform BloodElectricObject;
	public GameObject HeatSync;
	public float HeatTimer;
	public Vector3 velocity;
	public Vector3 lookatTarget;
	public Vector3 target;
	public bool CanCatch;
	public float hitTimer;
	public float hitTimeFrame = 5;
	public Vector3 TempPosition;
	public float MoveSpeed;
	public float ClosestDistance;
	public float GetSpeedTimer;
	public float StateTimer;
	/// <summary>
	/// 0 follows waypoints, 1 steers at the right eye position, 2 at the left one; set by Search.
	/// </summary>
	public int state;
	public int lastState = 1;
	public bool leftOrRight;
	public GameObject GuiPlusBlood;
	public int MasterWay;
	public Transform LeftEye;
	public Transform RightEye;
	public Vector3 TempEye;
	public Vector3 moveDirection;

	public virtual void Start() {
		// Fills the first six slots from named scene objects, so waypoint needs at least six
		// entries; any other MasterWay keeps the inspector values.
		if ((MasterWay == 0)) {
			waypoint[0] = GameObject.Find("Way Point 1").transform;
			waypoint[1] = GameObject.Find("Way Point 2").transform;
			waypoint[2] = GameObject.Find("Way Point 3").transform;
			waypoint[3] = GameObject.Find("Way Point 4").transform;
			waypoint[4] = GameObject.Find("Way Point 5").transform;
			waypoint[5] = GameObject.Find("Way Point 6").transform;
		}
		if ((MasterWay == 1)) {
			waypoint[0] = GameObject.Find("Way Point 1B").transform;
			waypoint[1] = GameObject.Find("Way Point 2B").transform;
			waypoint[2] = GameObject.Find("Way Point 3B").transform;
			waypoint[3] = GameObject.Find("Way Point 4B").transform;
			waypoint[4] = GameObject.Find("Way Point 5B").transform;
			waypoint[5] = GameObject.Find("Way Point 6B").transform;
		}
	}

	public virtual void Update() {
		// Kind 0 patrols with Search and Heat, 1 melees the hero when in range, 2 patrols with
		// Search, 3 attacks the nearest tower when in range, 4 only follows waypoints without
		// Search.
		switch (Kind) {
			case 0:
				this.GoToTarget();
				this.Search();
				this.Heat();
				break;
			
			case 1:
				if (this.CanFightMelee()) {
					this.FightToHero();
				}
				else {
					this.GoToTarget();
					this.Search();
				}
				break;
			
			case 2:
				this.GoToTarget();
				this.Search();
				break;
			
			case 3:
				if (this.CanHeatTower()) {
					this.FightToTower();
				}
				else {
					this.GoToTarget();
					this.Search();
				}
				break;
			
			case 4:
				this.GoToTarget();
				break;
		}
		// Within NearDistance of the current waypoint the index advances; with MaxWayPoint 3,
		// arriving near waypoint[2] raises the index to 3 and Kamikazen runs in that same frame.
		if (!(Vector3.Distance(transform.position, waypoint[currentWaypoint].position) >= NearDistance)) {
			if ((currentWaypoint < MaxWayPoint)) {
				currentWaypoint += 1;
			}
			if ((currentWaypoint == MaxWayPoint)) {
				this.Kamikazen();
			}
		}
		this.GetSpeed();
		// Applies the velocity computed last frame, or zero if FightToHero or FightToTower just
		// cleared it; the velocity computed below takes effect next frame.
		rigidbody.velocity = velocity;
		moveDirection = (target - transform.position);
		velocity = (moveDirection.normalized * speed);
		// Looking at a point at the enemy's own height keeps the turn around the vertical axis;
		// Slerp with deltaTime times Rspeed turns it gradually.
		lookatTarget = new Vector3(target.x, transform.position.y, target.z);
		targetRotation = Quaternion.LookRotation((lookatTarget - transform.position), Vector3.up);
		transform.rotation = Quaternion.Slerp(transform.rotation, targetRotation, (Time.deltaTime * Rspeed));
		// Height is pinned to 0.5 every frame, whatever the physics did.
		var position = transform.position;
		position.y = 0.5F;
		transform.position = position;
	}

	public virtual void Search() {
		// Re-rolled on each call, so the wait before a sidestep falls between 2 and 3 seconds.
		var maxTimer = (2 + UnityEngine.Random.value);
		// A sidestep starts only while patrolling, after the wait, and when GetSpeed reports a
		// stall; StateTimer keeps counting while moving, so the first slow frame after the wait
		// triggers it.
		if (((this.state == 0) && !(this.StateTimer <= maxTimer))) {
			if ((this.MoveSpeed < 1)) {
				// lastState starts at 1, so the first sidestep is 2 (left eye), the next 1 (right
				// eye), and so on alternately.
				this.lastState += 1;
				if (this.lastState > 2) {
					this.lastState = 1;
				}
				this.state = this.lastState;
				this.StateTimer = 0;
				if ((this.state == 1)) {
					// The eye position is copied once, so the enemy heads for a fixed point even
					// though the eye moves with it.
					this.TempEye = this.RightEye.position;
				}
				if ((this.state == 2)) {
					this.TempEye = this.LeftEye.position;
				}
			}
		}
		if (((this.state > 0) && !(this.StateTimer <= 1))) {
			this.state = 0;
			this.StateTimer = 0;
		}
		StateTimer += Time.deltaTime;
	}

	public virtual void GetSpeed() {
		// Distance moved since the previous call times 1000; Update calls this once per frame, so
		// below 1 means under 0.001 units in a frame, which Search treats as stalled.
		this.MoveSpeed = (Vector3.Distance(this.TempPosition, transform.position) * 1000);
		this.TempPosition = transform.position;
	}

	public virtual void GoToTarget() {
		if ((this.state == 1)) {
			this.target = this.TempEye;
		}
		if ((this.state == 2)) {
			this.target = this.TempEye;
		}
		if ((this.state == 0)) {
			this.target = this.waypoint[this.currentWaypoint].position;
		}
	}

	public virtual void FightToHero() {
		this.target = GameState.HeroObject.transform.position;
		// CanCatch is true beyond the near range, so the enemy keeps closing in; inside it the
		// enemy stops and strikes every hitTimeFrame seconds, 5 by default.
		if (this.CanCatch) {
			this.rigidbody.velocity = this.velocity;
		}
		else {
			rigidbody.velocity = velocity = Vector3.zero;
			hitTimer += Time.deltaTime;
			if ((hitTimer > this.hitTimeFrame)) {
				this.HitPlayer();
				hitTimer = 0;
			}
		}
		targetRotation = Quaternion.LookRotation((GameState.HeroObject.transform.position - transform.position), Vector3.up);
	}

	public virtual void FightToTower() {
		this.target = this.FindClosestTower().transform.position;
		if (this.CanCatch) {
			this.rigidbody.velocity = this.velocity;
		}
		else {
			this.rigidbody.velocity = this.velocity = Vector3.zero;
			this.hitTimer += Time.deltaTime;
			if ((this.hitTimer > this.hitTimeFrame)) {
				this.HitTower();
				this.hitTimer = 0;
			}
		}
		this.targetRotation = Quaternion.LookRotation((this.FindClosestTower().transform.position - transform.position), Vector3.up);
	}

	public virtual void HitPlayer() {
		UnityEngine.Object.Instantiate(this.BloodObject, this.BloodPose.position, Quaternion.identity);
		// Armor reduces damage, clamped at 0: power 10 with armor 22 gives -12, which becomes 0.
		var heroDamage = GameState.GhulMeleePower - GameState.ItemArmor;
		if (!(heroDamage >= 0)) {
			heroDamage = 0;
		}
		RuntimeServices.SetProperty(GameState.HeroObject.GetComponent("Damage"), "Health", RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityRuntimeServices.GetProperty(GameState.HeroObject.GetComponent("Damage"), "Health"), heroDamage));
		RuntimeServices.SetProperty(GuiPlusBlood.GetComponent(typeof(ShowScore)), "show", true);
	}

	public virtual void HitTower() {
		// Towers take a fixed 150 per hit, with no armor reduction.
		var towerDamage = 150F;
		RuntimeServices.SetProperty(this.FindClosestTower().GetComponent("Damage"), "Health", RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityRuntimeServices.GetProperty(this.FindClosestTower().GetComponent("Damage"), "Health"), towerDamage));
	}

	public virtual bool CanFightMelee() {
		// Returns true inside GhulMeleeFaarRange of a living hero and sets CanCatch on the way:
		// true between the near and far ranges, false inside the near range.
		if (!(GameState.HeroIsAlive)) {
			return false;
		}
		else {
			if ((Vector3.Distance(transform.position, GameState.HeroObject.transform.position) >= GameState.GhulMeleeFaarRange)) {
				return false;
			}
			else {
				if ((Vector3.Distance(transform.position, GameState.HeroObject.transform.position) > GameState.GhulMeleeNearRange)) {
					this.CanCatch = true;
				}
				else {
					this.CanCatch = false;
				}
				return true;
			}
		}
	}

	public virtual bool CanHeatTower() {
		// A null result converts to false, so with no towerBase objects there is no tower fight;
		// each FindClosestTower call rescans the tagged objects.
		if (!(this.FindClosestTower())) {
			return false;
		}
		else {
			if ((Vector3.Distance(transform.position, this.FindClosestTower().transform.position) >= GameState.GhulTowerFightFaarRange)) {
				return false;
			}
			else {
				if ((Vector3.Distance(transform.position, this.FindClosestTower().transform.position) > GameState.GhulTowerFightNearRange)) {
					this.CanCatch = true;
				}
				else {
					this.CanCatch = false;
				}
				return true;
			}
		}
	}

	public virtual void Kamikazen() {
		// Subtracts the enemy's remaining Health from CastelLife: 100 castle life and 30 health
		// leave 70. CanGiveDimond is cleared before Health is set to -1.
		GameState.CastelLife = RuntimeServices.UnboxInt32(RuntimeServices.InvokeBinaryOperator("op_Subtraction", GameState.CastelLife, UnityRuntimeServices.GetProperty(gameObject.GetComponent("Damage"), "Health")));
		RuntimeServices.SetProperty(this.gameObject.GetComponent("Damage"), "CanGiveDimond", 0);
		RuntimeServices.SetProperty(this.gameObject.GetComponent("Damage"), "Health", -1);
		GameObject castelBlood = null;
		castelBlood = GameObject.Find("Gui Plus Castel Blood");
		RuntimeServices.SetProperty(castelBlood.GetComponent(typeof(ShowScore)), "show", true);
	}

	public virtual void Heat() {
		// Any missing reference or a dead hero skips the whole attack and leaves HeatTimer
		// unchanged.
		if (!(GameState.HeroObject)) {
			return;
		}
		if (!(this.HeatSync)) {
			return;
		}
		if (!(GameState.HeroIsAlive)) {
			return;
		}
		if (!(this.BloodElectricObject)) {
			return;
		}
		if (!(this.BloodObject)) {
			return;
		}
		if ((Vector3.Distance(transform.position, GameState.HeroObject.transform.position) < 2)) {
			this.HeatSync.renderer.enabled = true;
			this.HeatTimer += Time.deltaTime;
		}
		else {
			this.HeatSync.renderer.enabled = false;
			this.HeatTimer = 0;
		}
		// The effect grows with the timer: 1 second gives scale 3, and a hit lands just after 2.9
		// seconds at about 8.7.
		var heatScale = (this.HeatTimer * 3);
		this.HeatSync.transform.localScale = new Vector3(heatScale, heatScale, heatScale);
		if ((this.HeatTimer > 2.9F)) {
			var heroDamage = GameState.EnemyMeleePower - GameState.ItemArmor;
			if (!(heroDamage >= 0)) {
				heroDamage = 0;
			}
			RuntimeServices.SetProperty(GameState.HeroObject.GetComponent("Damage"), "Health", RuntimeServices.InvokeBinaryOperator("op_Subtraction", UnityRuntimeServices.GetProperty(GameState.HeroObject.GetComponent("Damage"), "Health"), heroDamage));
			// Blood effects spawn above the hero at height 2.5, not at BloodPose.
			Vector3 bloodPosition = new Vector3(GameState.HeroObject.transform.position.x, 2.5F, GameState.HeroObject.transform.position.z);
			UnityEngine.Object.Instantiate(this.BloodElectricObject, bloodPosition, Quaternion.identity);
			UnityEngine.Object.Instantiate(this.BloodObject, bloodPosition, Quaternion.identity);
			RuntimeServices.SetProperty(this.GuiPlusBlood.GetComponent(typeof(ShowScore)), "show", true);
			// Reset so the effect shrinks to zero and the next hit needs another 2.9 seconds in
			// range.
			this.HeatTimer = 0;
		}
	}

	public virtual GameObject FindClosestTower() {
		GameObject[] gos = null;
		gos = GameObject.FindGameObjectsWithTag("towerBase");
		// Compares squared distances, which keep the same order as real ones without a square
		// root; with nothing tagged it returns null and ClosestDistance stays Infinity.
		var distance = Mathf.Infinity;
		var position = transform.position;
		GameObject tower;
		Vector3 diff;
		float curDistance;
		GameObject closest = null;
		for (var index = 0; (index < gos.Length); index+=1) {
			tower = gos[index];
			diff = tower.transform.position-position;
			curDistance = diff.sqrMagnitude;
			if (!(curDistance >= distance)) {
				closest = tower;
				distance = curDistance;
			}
		}
		ClosestDistance = distance;
		return closest;
	}

	public virtual void Main() {
		// HitPlayer and Heat use GuiPlusBlood, so this lookup must have run before either one
		// strikes.
		GuiPlusBlood = GameObject.Find("Gui Plus Blood");
	}
}
