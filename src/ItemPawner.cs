/// <summary>
/// Spawns an item above this pad when the hero stands within 2 units for longer than
/// PwningTriggerTime, paid for from an energy pool that refills at PawningSpeed per second up to
/// about PawnerMaxEnergy. A spawn is possible only while PawnerEnergy exceeds ItemEnergy, and each
/// frame the pad lights, icon and body are tinted to show that. The light colour depends on the
/// Item's name.
/// </summary>
[System.Serializable]
public class ItemPawner : UnityEngine.MonoBehaviour
{
		 public UnityEngine.Transform Effect;
		 public UnityEngine.GameObject Icon ;
		 public UnityEngine.GameObject Item ;
		 public UnityEngine.GameObject PawnIcon ;
		 public UnityEngine.GameObject PawnerObject;
		 public float PawnTimer ;
		 public float PawnerEnergy = 50;
		 public float ItemEnergy =50;
		 public float PawnerMaxEnergy =100;
		 public float PwningTriggerTime = 2;
		 public int PawningSpeed = 5;
		 public UnityEngine.Color ColorOn;
		 public UnityEngine.Color ColorOff;
		 public UnityEngine.GameObject LightA;
		 public UnityEngine.GameObject LightB;
		 public UnityEngine.GameObject LightC;
		 public UnityEngine.GameObject LightD;

	// Update is called once per frame
	public void Update ()
	{
			HeroIsNear();
			ChangeLightColor();
	}
	//Check and changre the light of pawner
 public void ChangeLightColor ()
	{
			// An Item name matching none of the four branches leaves c at its default, transparent
			// black.
			UnityEngine.Color c = default(UnityEngine.Color);
			//itemtype
			if(Item.gameObject.name == "Item"){c = UnityEngine.Color.green;}
			if(Item.gameObject.name == "Item Armor"){c = UnityEngine.Color.yellow;}
			if(Item.gameObject.name == "Item Madness"){c = UnityEngine.Color.red;}
			if(Item.gameObject.name == "ItemCastelLife"){c = UnityEngine.Color.blue;}
			UnityEngine.Color dim = new UnityEngine.Color(0.2f,0.2f,0.2f,1);
			//light for active
			if(PawnerEnergy > ItemEnergy){
			LightA.renderer.material.SetColor("_Color", c);LightB.renderer.material.SetColor("_Color", c);
			LightC.renderer.material.SetColor("_Color", c);LightD.renderer.material.SetColor("_Color", c);
			Icon.renderer.material.SetColor("_Color",  UnityEngine.Color.white);

			((UnityEngine.Behaviour)LightA.GetComponent("Halo")).enabled = true;((UnityEngine.Behaviour)LightB.GetComponent("Halo")).enabled = true;
			((UnityEngine.Behaviour)LightC.GetComponent("Halo")).enabled = true;((UnityEngine.Behaviour)LightD.GetComponent("Halo")).enabled = true;

			}else{
			LightA.renderer.material.SetColor("_Color", dim);LightB.renderer.material.SetColor("_Color", dim);
			LightC.renderer.material.SetColor("_Color", dim);LightD.renderer.material.SetColor("_Color", dim);
			Icon.renderer.material.SetColor("_Color",  dim);
			((UnityEngine.Behaviour)LightA.GetComponent("Halo")).enabled = false;((UnityEngine.Behaviour)LightB.GetComponent("Halo")).enabled = false;
			((UnityEngine.Behaviour)LightC.GetComponent("Halo")).enabled = false;((UnityEngine.Behaviour)LightD.GetComponent("Halo")).enabled = false;
			}
	}
	//Check if the hero is near
 public void HeroIsNear ()
	{
			if(! GameState.HeroObject){return; }
			// Standing near only accumulates time while enough energy is stored, and leaving or
			// running short resets the timer to 0.
			if(UnityEngine.Vector3.Distance(transform.position, GameState.HeroObject.transform.position) < 2 && PawnerEnergy > ItemEnergy){
				PawnIcon.particleEmitter.emit = true;
				PawnTimer += UnityEngine.Time.deltaTime;
			}else{
				PawnIcon.particleEmitter.emit = false;
				PawnTimer =0;
			}
			//Change the color of Pawn in condition becase of Energy
			if(PawnerEnergy > ItemEnergy){PawnerObject.renderer.material.SetColor("_Color", ColorOn);}else{PawnerObject.renderer.material.SetColor("_Color", ColorOff);}
			//Pawn Eneregy from sun !
			if(PawnerEnergy < PawnerMaxEnergy){PawnerEnergy += UnityEngine.Time.deltaTime*PawningSpeed;}
			//Pawn if near is true for time
			if(PawnTimer > PwningTriggerTime){
				// Pawn checks the energy again, and resets the timer only when it actually spawns.
				this.Pawn();
			}	

	}
	//Pawn Item
 public void Pawn ()
	{
			if(PawnerEnergy > ItemEnergy){

				// For example, with the defaults 50 stored and an item cost of 50, the pad must
				// first charge past 50, and after spawning it needs a little over 10 seconds at 5
				// per second to afford the next item.
				PawnerEnergy -= ItemEnergy;
				PawnTimer =0;
				// The item drops from height 6, directly above the pad.
				UnityEngine.Vector3 sphereOrigin = new UnityEngine.Vector3(transform.position.x,6,transform.position.z);
				UnityEngine.Object.Instantiate(Item, sphereOrigin, UnityEngine.Quaternion.identity);
				//Effect
				UnityEngine.Object.Instantiate(Effect, transform.position, UnityEngine.Quaternion.identity);
			}
	}
	
}
