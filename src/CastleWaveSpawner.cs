/*
 * Picks the enemy mix for each wave of the castle level, keyed on the shared wave counter in
 * GameState. Start resets the coin count to 15, and every frame Update reads GameState.TotalWave
 * and writes a path index, ten enemy slots and sometimes a hint message back into GameState.
 * TextEffect shows a hint only while GameState.TotalWaveReset is set, then clears that flag. So a
 * hint appears once per wave even though Update repeats the same assignments every frame. Waves
 * with no branch, or branches that skip the slots, leave the previous wave's slot values in place.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Unity component that only writes wave settings into the static GameState. It spawns nothing here
/// except the hint text objects made by TextEffect.
/// </summary>
[Serializable]
public class CastleWaveSpawner : MonoBehaviour
{
	/// <summary>
	/// Prefab cloned for each hint message. It must carry a guiText component and an animation with
	/// a clip named "levelText", because TextEffect looks both up by name at run time.
	/// </summary>
	public GameObject GuiTextPrefab;

	/// <summary>
	/// Hidden from the inspector so Start alone decides the value. The value is only used to seed
	/// GameState.Coins.
	/// </summary>
	[HideInInspector]
	public int startCoins;
	
	/// <summary>
	/// Runs once when the component starts and overwrites any coin count already in GameState, so
	/// each run of the level begins with 15 coins.
	/// </summary>
	public virtual void Start()
	{
		startCoins = 15;
		GameState.Coins = startCoins;
	}
	
	/// <summary>
	/// Runs every frame, not once per wave. Each branch is a fixed table row that writes the same
	/// values again while TotalWave stays the same. Changing a value here takes effect on the next
	/// frame.
	/// </summary>
	public virtual void Update()
	{
		// Read once, so every comparison below in the same frame sees one value even if another
		// script changes TotalWave during this frame.
		int wave = GameState.TotalWave;
		// Wave 0 sets all ten slots. Later branches that skip the slots, such as wave 1, depend on
		// these values still being in GameState.
		if (wave == 0)
		{
			// Every branch in this file writes 0 here, so the castle level never picks another
			// path index.
			GameState.masterWay = 0;
			// SetEnemy returns its argument unchanged for 0 to 6. For example, SetEnemy(6) stores
			// 6 in EnemyA.
			GameState.EnemyA = SetEnemy(6);
			GameState.EnemyB = SetEnemy(6);
			GameState.EnemyC = SetEnemy(1);
			GameState.EnemyD = SetEnemy(0);
			GameState.EnemyE = SetEnemy(0);
			GameState.EnemyF = SetEnemy(0);
			GameState.EnemyG = SetEnemy(1);
			GameState.EnemyH = SetEnemy(0);
			GameState.EnemyI = SetEnemy(1);
			GameState.EnemyJ = SetEnemy(0);
			// Called every frame of wave 0, but the text shows only on the first call after
			// TotalWaveReset was set.
			TextEffect("Keep your eyes on Castle life\nRight Down corner on screen\nBe careful every enemies who reaches the Castle\ntheir whole Life will Damage the Castle life");
		}
		else if (wave == 1)
		{
			// No slot is written for wave 1, so it reuses wave 0's mix: for example, EnemyA stays
			// 6 and EnemyD stays 0.
			GameState.masterWay = 0;
			TextEffect("Don't run too long\njust choose your position");
		}
		else if (wave == 2)
		{
			GameState.masterWay = 0;
			GameState.EnemyA = SetEnemy(1);
			GameState.EnemyB = SetEnemy(0);
			GameState.EnemyC = SetEnemy(1);
			GameState.EnemyD = SetEnemy(1);
			GameState.EnemyE = SetEnemy(0);
			GameState.EnemyF = SetEnemy(1);
			GameState.EnemyG = SetEnemy(1);
			GameState.EnemyH = SetEnemy(0);
			GameState.EnemyI = SetEnemy(0);
			GameState.EnemyJ = SetEnemy(2);
			TextEffect("If the kill your hero\nthe Hero Score will be reset");
		}
		else if (wave == 3)
		{
			GameState.masterWay = 0;
			GameState.EnemyA = SetEnemy(2);
			GameState.EnemyB = SetEnemy(0);
			GameState.EnemyC = SetEnemy(0);
			GameState.EnemyD = SetEnemy(0);
			GameState.EnemyE = SetEnemy(0);
			GameState.EnemyF = SetEnemy(0);
			GameState.EnemyG = SetEnemy(2);
			GameState.EnemyH = SetEnemy(0);
			GameState.EnemyI = SetEnemy(0);
			GameState.EnemyJ = SetEnemy(0);
			TextEffect("Upgrade your Towers");
		}
		else if (wave == 4)
		{
			GameState.masterWay = 0;
			GameState.EnemyA = SetEnemy(1);
			GameState.EnemyB = SetEnemy(1);
			GameState.EnemyC = SetEnemy(1);
			GameState.EnemyD = SetEnemy(1);
			GameState.EnemyE = SetEnemy(2);
			GameState.EnemyF = SetEnemy(0);
			GameState.EnemyG = SetEnemy(0);
			GameState.EnemyH = SetEnemy(0);
			GameState.EnemyI = SetEnemy(0);
			GameState.EnemyJ = SetEnemy(0);
			TextEffect("Create better Towers with saving more gold");
		}
		else if (wave == 5)
		{
			GameState.masterWay = 0;
			GameState.EnemyA = SetEnemy(3);
			GameState.EnemyB = SetEnemy(1);
			GameState.EnemyC = SetEnemy(0);
			GameState.EnemyD = SetEnemy(0);
			GameState.EnemyE = SetEnemy(3);
			GameState.EnemyF = SetEnemy(6);
			GameState.EnemyG = SetEnemy(0);
			GameState.EnemyH = SetEnemy(0);
			GameState.EnemyI = SetEnemy(0);
			GameState.EnemyJ = SetEnemy(0);
			TextEffect("The magicians can freeze you");
		}
		else if (wave == 6)
		{
			GameState.masterWay = 0;
			GameState.EnemyA = SetEnemy(1);
			GameState.EnemyB = SetEnemy(1);
			GameState.EnemyC = SetEnemy(1);
			GameState.EnemyD = SetEnemy(1);
			GameState.EnemyE = SetEnemy(1);
			GameState.EnemyF = SetEnemy(2);
			GameState.EnemyG = SetEnemy(3);
			GameState.EnemyH = SetEnemy(0);
			GameState.EnemyI = SetEnemy(0);
			GameState.EnemyJ = SetEnemy(0);
			TextEffect("Keep your eyes on Castle Life");
		}
		else if (wave == 7)
		{
			GameState.masterWay = 0;
			GameState.EnemyA = SetEnemy(2);
			GameState.EnemyB = SetEnemy(3);
			GameState.EnemyC = SetEnemy(1);
			GameState.EnemyD = SetEnemy(0);
			GameState.EnemyE = SetEnemy(0);
			GameState.EnemyF = SetEnemy(2);
			GameState.EnemyG = SetEnemy(3);
			GameState.EnemyH = SetEnemy(0);
			GameState.EnemyI = SetEnemy(0);
			GameState.EnemyJ = SetEnemy(0);
			TextEffect("Don't miss gift boxes");
		}
		else if (wave == 8)
		{
			// Wave 8 writes only EnemyA as nonzero (4). Wave 9 has no branch, so during wave 9
			// these wave 8 values and masterWay 0 remain in GameState.
			GameState.masterWay = 0;
			GameState.EnemyA = SetEnemy(4);
			GameState.EnemyB = SetEnemy(0);
			GameState.EnemyC = SetEnemy(0);
			GameState.EnemyD = SetEnemy(0);
			GameState.EnemyE = SetEnemy(0);
			GameState.EnemyF = SetEnemy(0);
			GameState.EnemyG = SetEnemy(0);
			GameState.EnemyH = SetEnemy(0);
			GameState.EnemyI = SetEnemy(0);
			GameState.EnemyJ = SetEnemy(0);
			TextEffect("The last Hit give you more score");
		}
		else if (wave == 10)
		{
			// Wave 10 follows wave 9, which has no branch. The slots set here replace the wave 8
			// values that were carried through wave 9.
			GameState.masterWay = 0;
			GameState.EnemyA = SetEnemy(2);
			GameState.EnemyB = SetEnemy(2);
			GameState.EnemyC = SetEnemy(3);
			GameState.EnemyD = SetEnemy(1);
			GameState.EnemyE = SetEnemy(0);
			GameState.EnemyF = SetEnemy(1);
			GameState.EnemyG = SetEnemy(3);
			GameState.EnemyH = SetEnemy(4);
			GameState.EnemyI = SetEnemy(0);
			GameState.EnemyJ = SetEnemy(0);
			TextEffect("Only the Gunner Tower\ncan upgrade to Air Strike Tower");
		}
		else if (wave == 12)
		{
			// Wave 11 has no branch either, so it runs with wave 10's slots, for example EnemyH
			// still 4.
			GameState.masterWay = 0;
			GameState.EnemyA = SetEnemy(6);
			GameState.EnemyB = SetEnemy(6);
			GameState.EnemyC = SetEnemy(0);
			GameState.EnemyD = SetEnemy(0);
			GameState.EnemyE = SetEnemy(0);
			GameState.EnemyF = SetEnemy(0);
			GameState.EnemyG = SetEnemy(0);
			GameState.EnemyH = SetEnemy(6);
			GameState.EnemyI = SetEnemy(6);
			GameState.EnemyJ = SetEnemy(6);
			TextEffect("Towers can't find Spiders");
		}
		else if (wave == 13)
		{
			GameState.masterWay = 0;
			GameState.EnemyA = SetEnemy(6);
			GameState.EnemyB = SetEnemy(6);
			GameState.EnemyC = SetEnemy(4);
			GameState.EnemyD = SetEnemy(4);
			GameState.EnemyE = SetEnemy(0);
			GameState.EnemyF = SetEnemy(6);
			GameState.EnemyG = SetEnemy(3);
			GameState.EnemyH = SetEnemy(3);
			GameState.EnemyI = SetEnemy(3);
			GameState.EnemyJ = SetEnemy(3);
			TextEffect("Keep alive\nto reach up levels and powers");
		}
		else if (wave == 14)
		{
			GameState.masterWay = 0;
			GameState.EnemyA = SetEnemy(1);
			GameState.EnemyB = SetEnemy(0);
			GameState.EnemyC = SetEnemy(2);
			GameState.EnemyD = SetEnemy(3);
			GameState.EnemyE = SetEnemy(4);
			GameState.EnemyF = SetEnemy(5);
			GameState.EnemyG = SetEnemy(6);
			GameState.EnemyH = SetEnemy(0);
			GameState.EnemyI = SetEnemy(0);
			GameState.EnemyJ = SetEnemy(2);
			TextEffect("Extra abilities has different effects");
		}
		else if (wave == 15)
		{
			GameState.masterWay = 0;
			GameState.EnemyA = SetEnemy(4);
			GameState.EnemyB = SetEnemy(4);
			GameState.EnemyC = SetEnemy(5);
			GameState.EnemyD = SetEnemy(5);
			GameState.EnemyE = SetEnemy(4);
			GameState.EnemyF = SetEnemy(4);
			GameState.EnemyG = SetEnemy(6);
			GameState.EnemyH = SetEnemy(0);
			GameState.EnemyI = SetEnemy(0);
			GameState.EnemyJ = SetEnemy(0);
			TextEffect("Reaching wave 30\nis the end of Beta 4 version");
		}
		else if (wave == 16)
		{
			// From wave 16 on, branches set slots but show no hint. The only later hint is at wave
			// 29.
			GameState.masterWay = 0;
			GameState.EnemyA = SetEnemy(0);
			GameState.EnemyB = SetEnemy(0);
			GameState.EnemyC = SetEnemy(5);
			GameState.EnemyD = SetEnemy(5);
			GameState.EnemyE = SetEnemy(4);
			GameState.EnemyF = SetEnemy(4);
			GameState.EnemyG = SetEnemy(3);
			GameState.EnemyH = SetEnemy(3);
			GameState.EnemyI = SetEnemy(4);
			GameState.EnemyJ = SetEnemy(4);
		}
		else if (wave == 17)
		{
			GameState.masterWay = 0;
			GameState.EnemyA = SetEnemy(1);
			GameState.EnemyB = SetEnemy(1);
			GameState.EnemyC = SetEnemy(0);
			GameState.EnemyD = SetEnemy(2);
			GameState.EnemyE = SetEnemy(2);
			GameState.EnemyF = SetEnemy(4);
			GameState.EnemyG = SetEnemy(3);
			GameState.EnemyH = SetEnemy(3);
			GameState.EnemyI = SetEnemy(6);
			GameState.EnemyJ = SetEnemy(4);
		}
		else if (wave == 18)
		{
			GameState.masterWay = 0;
			GameState.EnemyA = SetEnemy(1);
			GameState.EnemyB = SetEnemy(6);
			GameState.EnemyC = SetEnemy(5);
			GameState.EnemyD = SetEnemy(5);
			GameState.EnemyE = SetEnemy(5);
			GameState.EnemyF = SetEnemy(4);
			GameState.EnemyG = SetEnemy(3);
			GameState.EnemyH = SetEnemy(2);
			GameState.EnemyI = SetEnemy(2);
			GameState.EnemyJ = SetEnemy(6);
		}
		else if (wave == 19)
		{
			GameState.masterWay = 0;
			GameState.EnemyA = SetEnemy(6);
			GameState.EnemyB = SetEnemy(6);
			GameState.EnemyC = SetEnemy(5);
			GameState.EnemyD = SetEnemy(5);
			GameState.EnemyE = SetEnemy(4);
			GameState.EnemyF = SetEnemy(4);
			GameState.EnemyG = SetEnemy(0);
			GameState.EnemyH = SetEnemy(0);
			GameState.EnemyI = SetEnemy(4);
			GameState.EnemyJ = SetEnemy(4);
		}
		else if (wave == 20)
		{
			GameState.masterWay = 0;
			GameState.EnemyA = SetEnemy(2);
			GameState.EnemyB = SetEnemy(6);
			GameState.EnemyC = SetEnemy(2);
			GameState.EnemyD = SetEnemy(0);
			GameState.EnemyE = SetEnemy(3);
			GameState.EnemyF = SetEnemy(3);
			GameState.EnemyG = SetEnemy(2);
			GameState.EnemyH = SetEnemy(3);
			GameState.EnemyI = SetEnemy(6);
			GameState.EnemyJ = SetEnemy(3);
		}
		else if (wave == 21)
		{
			GameState.masterWay = 0;
			GameState.EnemyA = SetEnemy(5);
			GameState.EnemyB = SetEnemy(0);
			GameState.EnemyC = SetEnemy(5);
			GameState.EnemyD = SetEnemy(5);
			GameState.EnemyE = SetEnemy(5);
			GameState.EnemyF = SetEnemy(4);
			GameState.EnemyG = SetEnemy(4);
			GameState.EnemyH = SetEnemy(0);
			GameState.EnemyI = SetEnemy(2);
			GameState.EnemyJ = SetEnemy(2);
		}
		else if (wave == 22)
		{
			// Wave 22 keeps wave 21's slots, for example EnemyA 5 and EnemyB 0, because no slot is
			// written here.
			GameState.masterWay = 0;
		}
		else if (wave == 23)
		{
			GameState.masterWay = 0;
			GameState.EnemyA = SetEnemy(6);
			GameState.EnemyB = SetEnemy(6);
			GameState.EnemyC = SetEnemy(5);
			GameState.EnemyD = SetEnemy(0);
			GameState.EnemyE = SetEnemy(0);
			GameState.EnemyF = SetEnemy(4);
			GameState.EnemyG = SetEnemy(3);
			GameState.EnemyH = SetEnemy(3);
			GameState.EnemyI = SetEnemy(4);
			GameState.EnemyJ = SetEnemy(4);
		}
		else if (wave == 24)
		{
			GameState.masterWay = 0;
			GameState.EnemyA = SetEnemy(3);
			GameState.EnemyB = SetEnemy(6);
			GameState.EnemyC = SetEnemy(3);
			GameState.EnemyD = SetEnemy(3);
			GameState.EnemyE = SetEnemy(4);
			GameState.EnemyF = SetEnemy(3);
			GameState.EnemyG = SetEnemy(3);
			GameState.EnemyH = SetEnemy(3);
			GameState.EnemyI = SetEnemy(0);
			GameState.EnemyJ = SetEnemy(0);
		}
		else if (wave == 25)
		{
			// Wave 25 likewise reuses wave 24's slots.
			GameState.masterWay = 0;
		}
		else if (wave == 26)
		{
			GameState.masterWay = 0;
			GameState.EnemyA = SetEnemy(0);
			GameState.EnemyB = SetEnemy(3);
			GameState.EnemyC = SetEnemy(5);
			GameState.EnemyD = SetEnemy(3);
			GameState.EnemyE = SetEnemy(4);
			GameState.EnemyF = SetEnemy(4);
			GameState.EnemyG = SetEnemy(2);
			GameState.EnemyH = SetEnemy(2);
			GameState.EnemyI = SetEnemy(0);
			GameState.EnemyJ = SetEnemy(2);
		}
		else if (wave == 27)
		{
			GameState.masterWay = 0;
			GameState.EnemyA = SetEnemy(3);
			GameState.EnemyB = SetEnemy(6);
			GameState.EnemyC = SetEnemy(6);
			GameState.EnemyD = SetEnemy(5);
			GameState.EnemyE = SetEnemy(5);
			GameState.EnemyF = SetEnemy(6);
			GameState.EnemyG = SetEnemy(5);
			GameState.EnemyH = SetEnemy(6);
			GameState.EnemyI = SetEnemy(5);
			GameState.EnemyJ = SetEnemy(6);
		}
		else if (wave == 28)
		{
			GameState.masterWay = 0;
			GameState.EnemyA = SetEnemy(3);
			GameState.EnemyB = SetEnemy(4);
			GameState.EnemyC = SetEnemy(5);
			GameState.EnemyD = SetEnemy(5);
			GameState.EnemyE = SetEnemy(5);
			GameState.EnemyF = SetEnemy(4);
			GameState.EnemyG = SetEnemy(3);
			GameState.EnemyH = SetEnemy(3);
			GameState.EnemyI = SetEnemy(4);
			GameState.EnemyJ = SetEnemy(6);
		}
		else if (wave == 29)
		{
			GameState.masterWay = 0;
			GameState.EnemyA = SetEnemy(4);
			GameState.EnemyB = SetEnemy(0);
			GameState.EnemyC = SetEnemy(4);
			GameState.EnemyD = SetEnemy(4);
			GameState.EnemyE = SetEnemy(4);
			GameState.EnemyF = SetEnemy(4);
			GameState.EnemyG = SetEnemy(4);
			GameState.EnemyH = SetEnemy(6);
			GameState.EnemyI = SetEnemy(3);
			GameState.EnemyJ = SetEnemy(4);
			// This hint is shown once when TotalWaveReset is set during wave 29.
			TextEffect("The last wave");
		}
		else if (wave == 30)
		{
			// Wave 30 only raises the win flag and leaves the slots as wave 29 set them. For any
			// wave above 30, Update changes nothing.
			GameState.winLevel = true;
		}
	}
	
	/// <summary>
	/// Shows a level hint by cloning GuiTextPrefab, setting its text and playing its "levelText"
	/// animation. Any call while TotalWaveReset is false does nothing.
	/// </summary>
	public virtual void TextEffect(string levelComment)
	{
		// This gate is what limits the hint to one clone per wave. Without it a new text object
		// would be made every frame.
		if (GameState.TotalWaveReset)
		{
			// Placed at x 0.5, y 1 with no rotation. The clone is held as object, so the members
			// below are reached through late-bound runtime calls by name.
			object textObject = UnityEngine.Object.Instantiate(GuiTextPrefab, new Vector3(0.5f, 1, 0), Quaternion.identity);
			// Looks up the clone's guiText property by name and assigns levelComment to its text
			// property.
			RuntimeServices.SetProperty(UnityRuntimeServices.GetProperty(textObject, "guiText"), "text", levelComment);
			// Writes the guiText value back onto the clone, so the late-bound text change holds
			// even if the property returned a value-type copy.
			UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[] { new UnityRuntimeServices.MemberValueTypeChange(textObject, "guiText", UnityRuntimeServices.GetProperty(textObject, "guiText")) });
			// Calls Play("levelText") on the clone's animation component. The prefab needs a clip
			// with exactly that name.
			UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(textObject, "animation"), "Play", new object[] { "levelText" }, typeof(MonoBehaviour));
			// Clearing the flag after the clone is set up stops later frames of the same wave from
			// making more copies.
			GameState.TotalWaveReset = false;
		}
	}
	
	/// <summary>
	/// Maps a kind number to the value stored in an enemy slot. Inputs 0 to 6 come back unchanged,
	/// and any other input, including negative ones, gives 0.
	/// </summary>
	public virtual int SetEnemy(int eKind)
	{
		// Default result for inputs that match no case. For example, SetEnemy(7) returns 0.
		int result = 0;
		switch (eKind)
		{
			case 0:
				result = 0;
				break;
			case 1:
				result = 1;
				break;
			case 2:
				result = 2;
				break;
			case 3:
				result = 3;
				break;
			case 4:
				result = 4;
				break;
			case 5:
				result = 5;
				break;
			case 6:
				result = 6;
				break;
		}
		// Every call in this file passes 0 to 6, so the switch never falls back to the default
		// here.
		return result;
	}
}
