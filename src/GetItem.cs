/*
 * A pickup that applies its effect once when the hero comes within range. Update refreshes
 * canGetItem through CanCollect, applies the bonus chosen by Kind, shows the matching popup, then
 * hands removal to DeadTimeItems.
 */
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[System.Serializable]
public class GetItem : MonoBehaviour {
	public bool canGetItem;
	public GameObject Character;
	public float range = 2.5F;
	public int Kind;

	public virtual void Start() {
		if (!(this.Character)) {
			// Falls back to the object tagged Hero when no Character is assigned in the inspector.
			Character = GameObject.FindWithTag("Hero");
		}
	}

	public virtual void Update() {
		GameObject Armor = null;
		// The popup objects are looked up by name every frame, before the range check.
		Armor = GameObject.Find("Gui Plus Armor");
		GameObject Castel = null;
		Castel = GameObject.Find("Gui Plus Castel");
		GameObject Madness = null;
		Madness = GameObject.Find("Gui Plus Madness");
		GameObject Speed = null;
		Speed = GameObject.Find("Gui Plus Speed");
		GameObject Mechanic = null;
		Mechanic = GameObject.Find("Gui Plus Mechanic");
		this.CanCollect();
		if ((canGetItem == true)) {
			// Kind 0 refills Health to MaxHealth with no popup, 1 adds 5 castle life, and 2 to 5
			// add 11 to madness, armor, speed or mechanic.
			switch (Kind) {
				case 0:
					RuntimeServices.SetProperty(this.Character.GetComponent(typeof(Damage)), "Health", UnityRuntimeServices.GetProperty(this.Character.GetComponent(typeof(Damage)), "MaxHealth"));
					break;
				
				case 1:
					GameState.CastelLife += 5;
					RuntimeServices.SetProperty(Castel.GetComponent(typeof(ShowScore)), "show", true);
					break;
				
				case 2:
					GameState.ItemMadness += 11;
					RuntimeServices.SetProperty(Madness.GetComponent(typeof(ShowScore)), "show", true);
					break;
				
				case 3:
					GameState.ItemArmor += 11;
					RuntimeServices.SetProperty(Armor.GetComponent(typeof(ShowScore)), "show", true);
					break;
				
				case 4:
					GameState.ItemSpeed += 11;
					RuntimeServices.SetProperty(Speed.GetComponent(typeof(ShowScore)), "show", true);
					break;
				
				case 5:
					GameState.ItemMechanic += 11;
					RuntimeServices.SetProperty(Mechanic.GetComponent(typeof(ShowScore)), "show", true);
					break;
			}
			// One collection only: this script stops and DeadTimeItems removes the object.
			RuntimeServices.SetProperty(this.gameObject.GetComponent(typeof(DeadTimeItems)), "DoDestroy", true);
			this.enabled = false;
		}
	}

	public virtual void CanCollect() {
		var Distance = Vector3.Distance(Character.transform.position, transform.position);
		// Strict test: with range 2.5 the hero must be nearer than 2.5 units.
		if ((Distance < range)) {
			canGetItem = true;
		}
		else {
			canGetItem = false;
		}
	}

	public virtual void Main() {
	}
}
