/*
 * Picks the enemy mix and path index for each wave of the hero level, driven by
 * GameState.TotalWave. Start sets the coins to 15, and Update runs every frame, rewriting
 * masterWay, the ten enemy slots and sometimes a hint for the current wave. TextEffect shows a
 * hint only while GameState.TotalWaveReset is true and then clears it, so each wave's hint appears
 * once. Unlike the castle table, masterWay changes between 0 and 1 from wave to wave. Missing
 * waves and slot-less branches keep the values left by the wave before.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Unity component whose only effect is writing per-wave values into the static GameState and
/// cloning hint text objects.
/// </summary>
[Serializable]
public class HeroWaveSpawner : MonoBehaviour
{
	/// <summary>
	/// Template for hint text. TextEffect expects it to have a guiText component and an animation
	/// containing a clip named "levelText".
	/// </summary>
	public GameObject GuiTextPrefab;

	/// <summary>
	/// Not shown in the inspector because Start assigns it. It only feeds GameState.Coins.
	/// </summary>
	[HideInInspector]
	public int startCoins;
	
	/// <summary>
	/// Replaces whatever coin count GameState held with 15 when the component starts.
	/// </summary>
	public virtual void Start()
	{
		startCoins = 15;
		GameState.Coins = startCoins;
	}
	
	/// <summary>
	/// Called each frame. The branch for the current wave repeats the same writes until TotalWave
	/// changes, so these tables are the wave definitions for this level.
	/// </summary>
	public virtual void Update()
	{
		// Captured once so all branch tests in a frame use one consistent wave number.
		int wave = GameState.TotalWave;
		// Every slot gets a value here. Wave 1 has no slot writes of its own and relies on this
		// state.
		if (wave == 0)
		{
			// Path index 0. This level switches masterWay between 0 and 1 from branch to branch,
			// for example 0 at wave 0 and 1 at wave 1.
			GameState.masterWay = 0;
			// SetEnemy(1) stores 1, since SetEnemy returns its argument for 0 to 6.
			GameState.EnemyA = SetEnemy(1);
			GameState.EnemyB = SetEnemy(1);
			GameState.EnemyC = SetEnemy(0);
			GameState.EnemyD = SetEnemy(0);
			GameState.EnemyE = SetEnemy(0);
			GameState.EnemyF = SetEnemy(1);
			GameState.EnemyG = SetEnemy(1);
			GameState.EnemyH = SetEnemy(1);
			GameState.EnemyI = SetEnemy(1);
			GameState.EnemyJ = SetEnemy(1);
			// Runs every frame of wave 0. Only the first call after TotalWaveReset was set creates
			// the hint.
			TextEffect("Create one Tower and kill all the enemies");
		}
		else if (wave == 1)
		{
			// Wave 1 changes only the path index to 1. Its slots stay at wave 0's values, for
			// example EnemyF 1 and EnemyC 0.
			GameState.masterWay = 1;
			TextEffect("Fix your tower with stay near them");
		}
		else if (wave == 2)
		{
			GameState.masterWay = 0;
			GameState.EnemyA = SetEnemy(1);
			GameState.EnemyB = SetEnemy(1);
			GameState.EnemyC = SetEnemy(1);
			GameState.EnemyD = SetEnemy(1);
			GameState.EnemyE = SetEnemy(0);
			GameState.EnemyF = SetEnemy(2);
			GameState.EnemyG = SetEnemy(0);
			GameState.EnemyH = SetEnemy(0);
			GameState.EnemyI = SetEnemy(0);
			GameState.EnemyJ = SetEnemy(0);
			TextEffect("If you get close to enemies\nthe Hero hits enemies automatically");
		}
		else if (wave == 3)
		{
			GameState.masterWay = 1;
			GameState.EnemyA = SetEnemy(2);
			GameState.EnemyB = SetEnemy(0);
			GameState.EnemyC = SetEnemy(0);
			GameState.EnemyD = SetEnemy(0);
			GameState.EnemyE = SetEnemy(0);
			GameState.EnemyF = SetEnemy(0);
			GameState.EnemyG = SetEnemy(0);
			GameState.EnemyH = SetEnemy(0);
			GameState.EnemyI = SetEnemy(0);
			GameState.EnemyJ = SetEnemy(0);
			TextEffect("Shoot the enemies with clicking on them");
		}
		else if (wave == 4)
		{
			GameState.masterWay = 0;
			GameState.EnemyA = SetEnemy(3);
			GameState.EnemyB = SetEnemy(3);
			GameState.EnemyC = SetEnemy(1);
			GameState.EnemyD = SetEnemy(2);
			GameState.EnemyE = SetEnemy(2);
			GameState.EnemyF = SetEnemy(0);
			GameState.EnemyG = SetEnemy(0);
			GameState.EnemyH = SetEnemy(0);
			GameState.EnemyI = SetEnemy(0);
			GameState.EnemyJ = SetEnemy(0);
			TextEffect("Keep your eyes on Castle Life");
		}
		else if (wave == 5)
		{
			GameState.masterWay = 1;
			GameState.EnemyA = SetEnemy(6);
			GameState.EnemyB = SetEnemy(6);
			GameState.EnemyC = SetEnemy(0);
			GameState.EnemyD = SetEnemy(0);
			GameState.EnemyE = SetEnemy(2);
			GameState.EnemyF = SetEnemy(0);
			GameState.EnemyG = SetEnemy(0);
			GameState.EnemyH = SetEnemy(0);
			GameState.EnemyI = SetEnemy(0);
			GameState.EnemyJ = SetEnemy(5);
			TextEffect("Some enemies have weakness to fight melee\nand some have to shoot\nwith your gun");
		}
		else if (wave == 6)
		{
			GameState.masterWay = 0;
			GameState.EnemyA = SetEnemy(5);
			GameState.EnemyB = SetEnemy(0);
			GameState.EnemyC = SetEnemy(0);
			GameState.EnemyD = SetEnemy(5);
			GameState.EnemyE = SetEnemy(0);
			GameState.EnemyF = SetEnemy(0);
			GameState.EnemyG = SetEnemy(0);
			GameState.EnemyH = SetEnemy(5);
			GameState.EnemyI = SetEnemy(0);
			GameState.EnemyJ = SetEnemy(0);
			TextEffect("The Gun Tower can upgrade to Air Strike Tower");
		}
		else if (wave == 7)
		{
			GameState.masterWay = 1;
			GameState.EnemyA = SetEnemy(2);
			GameState.EnemyB = SetEnemy(3);
			GameState.EnemyC = SetEnemy(1);
			GameState.EnemyD = SetEnemy(1);
			GameState.EnemyE = SetEnemy(1);
			GameState.EnemyF = SetEnemy(2);
			GameState.EnemyG = SetEnemy(3);
			GameState.EnemyH = SetEnemy(1);
			GameState.EnemyI = SetEnemy(1);
			GameState.EnemyJ = SetEnemy(3);
			TextEffect("Keep alive\nto reach up levels and powers");
		}
		else if (wave == 8)
		{
			// Wave 9 has no branch, so during wave 9 this wave 8 state (masterWay 0, EnemyA 4,
			// EnemyG 4) stays in effect.
			GameState.masterWay = 0;
			GameState.EnemyA = SetEnemy(4);
			GameState.EnemyB = SetEnemy(0);
			GameState.EnemyC = SetEnemy(0);
			GameState.EnemyD = SetEnemy(0);
			GameState.EnemyE = SetEnemy(0);
			GameState.EnemyF = SetEnemy(0);
			GameState.EnemyG = SetEnemy(4);
			GameState.EnemyH = SetEnemy(0);
			GameState.EnemyI = SetEnemy(0);
			GameState.EnemyJ = SetEnemy(0);
			TextEffect("The last Hit give you more score");
		}
		else if (wave == 10)
		{
			// Wave 10 is the first write after the wave 9 gap and switches the path index back to
			// 1.
			GameState.masterWay = 1;
			GameState.EnemyA = SetEnemy(2);
			GameState.EnemyB = SetEnemy(2);
			GameState.EnemyC = SetEnemy(3);
			GameState.EnemyD = SetEnemy(1);
			GameState.EnemyE = SetEnemy(1);
			GameState.EnemyF = SetEnemy(1);
			GameState.EnemyG = SetEnemy(3);
			GameState.EnemyH = SetEnemy(4);
			GameState.EnemyI = SetEnemy(0);
			GameState.EnemyJ = SetEnemy(0);
			TextEffect("If you die, your hero score will be reset");
		}
		else if (wave == 12)
		{
			// Wave 11 has no branch, so it keeps wave 10's masterWay of 1 and its slots.
			GameState.masterWay = 0;
			GameState.EnemyA = SetEnemy(6);
			GameState.EnemyB = SetEnemy(6);
			GameState.EnemyC = SetEnemy(0);
			GameState.EnemyD = SetEnemy(0);
			GameState.EnemyE = SetEnemy(6);
			GameState.EnemyF = SetEnemy(2);
			GameState.EnemyG = SetEnemy(0);
			GameState.EnemyH = SetEnemy(0);
			GameState.EnemyI = SetEnemy(6);
			GameState.EnemyJ = SetEnemy(0);
			TextEffect("The Towers can't find Spiders");
		}
		else if (wave == 13)
		{
			GameState.masterWay = 1;
			GameState.EnemyA = SetEnemy(6);
			GameState.EnemyB = SetEnemy(6);
			GameState.EnemyC = SetEnemy(6);
			GameState.EnemyD = SetEnemy(5);
			GameState.EnemyE = SetEnemy(6);
			GameState.EnemyF = SetEnemy(2);
			GameState.EnemyG = SetEnemy(3);
			GameState.EnemyH = SetEnemy(3);
			GameState.EnemyI = SetEnemy(3);
			GameState.EnemyJ = SetEnemy(4);
			TextEffect("Don't miss gift boxes");
		}
		else if (wave == 14)
		{
			GameState.masterWay = 0;
			GameState.EnemyA = SetEnemy(1);
			GameState.EnemyB = SetEnemy(1);
			GameState.EnemyC = SetEnemy(2);
			GameState.EnemyD = SetEnemy(3);
			GameState.EnemyE = SetEnemy(4);
			GameState.EnemyF = SetEnemy(5);
			GameState.EnemyG = SetEnemy(6);
			GameState.EnemyH = SetEnemy(0);
			GameState.EnemyI = SetEnemy(1);
			GameState.EnemyJ = SetEnemy(2);
			TextEffect("Extra abilities has different effects");
		}
		else if (wave == 15)
		{
			// Waves 14 to 17 all write masterWay 0, so the path index does not switch at every
			// wave.
			GameState.masterWay = 0;
			GameState.EnemyA = SetEnemy(4);
			GameState.EnemyB = SetEnemy(4);
			GameState.EnemyC = SetEnemy(5);
			GameState.EnemyD = SetEnemy(5);
			GameState.EnemyE = SetEnemy(4);
			GameState.EnemyF = SetEnemy(4);
			GameState.EnemyG = SetEnemy(6);
			GameState.EnemyH = SetEnemy(6);
			GameState.EnemyI = SetEnemy(1);
			GameState.EnemyJ = SetEnemy(1);
			TextEffect("Reaching wave 30\nis the end of Beta 4 version");
		}
		else if (wave == 16)
		{
			// From wave 16 through wave 29 no branch calls TextEffect, so those waves show no
			// hint.
			GameState.masterWay = 0;
			GameState.EnemyA = SetEnemy(6);
			GameState.EnemyB = SetEnemy(6);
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
			GameState.EnemyC = SetEnemy(1);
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
			GameState.masterWay = 1;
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
			GameState.EnemyG = SetEnemy(3);
			GameState.EnemyH = SetEnemy(3);
			GameState.EnemyI = SetEnemy(4);
			GameState.EnemyJ = SetEnemy(4);
		}
		else if (wave == 20)
		{
			GameState.masterWay = 1;
			GameState.EnemyA = SetEnemy(2);
			GameState.EnemyB = SetEnemy(6);
			GameState.EnemyC = SetEnemy(2);
			GameState.EnemyD = SetEnemy(2);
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
			GameState.EnemyB = SetEnemy(5);
			GameState.EnemyC = SetEnemy(5);
			GameState.EnemyD = SetEnemy(5);
			GameState.EnemyE = SetEnemy(5);
			GameState.EnemyF = SetEnemy(4);
			GameState.EnemyG = SetEnemy(4);
			GameState.EnemyH = SetEnemy(4);
			GameState.EnemyI = SetEnemy(2);
			GameState.EnemyJ = SetEnemy(2);
		}
		else if (wave == 22)
		{
			// Wave 22 only sets the path index to 1. Every slot keeps wave 21's value, for example
			// EnemyA 5.
			GameState.masterWay = 1;
		}
		else if (wave == 23)
		{
			GameState.masterWay = 0;
			GameState.EnemyA = SetEnemy(6);
			GameState.EnemyB = SetEnemy(6);
			GameState.EnemyC = SetEnemy(5);
			GameState.EnemyD = SetEnemy(5);
			GameState.EnemyE = SetEnemy(4);
			GameState.EnemyF = SetEnemy(4);
			GameState.EnemyG = SetEnemy(3);
			GameState.EnemyH = SetEnemy(3);
			GameState.EnemyI = SetEnemy(4);
			GameState.EnemyJ = SetEnemy(4);
		}
		else if (wave == 24)
		{
			GameState.masterWay = 1;
			GameState.EnemyA = SetEnemy(3);
			GameState.EnemyB = SetEnemy(6);
			GameState.EnemyC = SetEnemy(3);
			GameState.EnemyD = SetEnemy(3);
			GameState.EnemyE = SetEnemy(4);
			GameState.EnemyF = SetEnemy(3);
			GameState.EnemyG = SetEnemy(3);
			GameState.EnemyH = SetEnemy(3);
			GameState.EnemyI = SetEnemy(6);
			GameState.EnemyJ = SetEnemy(3);
		}
		else if (wave == 25)
		{
			// Wave 25 only sets the path index to 0. It reuses wave 24's slots, for example EnemyB
			// 6.
			GameState.masterWay = 0;
		}
		else if (wave == 26)
		{
			GameState.masterWay = 1;
			GameState.EnemyA = SetEnemy(6);
			GameState.EnemyB = SetEnemy(3);
			GameState.EnemyC = SetEnemy(5);
			GameState.EnemyD = SetEnemy(3);
			GameState.EnemyE = SetEnemy(4);
			GameState.EnemyF = SetEnemy(4);
			GameState.EnemyG = SetEnemy(2);
			GameState.EnemyH = SetEnemy(2);
			GameState.EnemyI = SetEnemy(2);
			GameState.EnemyJ = SetEnemy(2);
		}
		else if (wave == 27)
		{
			GameState.masterWay = 0;
			GameState.EnemyA = SetEnemy(6);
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
			GameState.masterWay = 1;
			GameState.EnemyA = SetEnemy(3);
			GameState.EnemyB = SetEnemy(4);
			GameState.EnemyC = SetEnemy(5);
			GameState.EnemyD = SetEnemy(5);
			GameState.EnemyE = SetEnemy(5);
			GameState.EnemyF = SetEnemy(4);
			GameState.EnemyG = SetEnemy(3);
			GameState.EnemyH = SetEnemy(3);
			GameState.EnemyI = SetEnemy(4);
			GameState.EnemyJ = SetEnemy(3);
		}
		else if (wave == 29)
		{
			// Wave 29 is the last wave that writes slots. It shows no hint in this level.
			GameState.masterWay = 0;
			GameState.EnemyA = SetEnemy(2);
			GameState.EnemyB = SetEnemy(2);
			GameState.EnemyC = SetEnemy(3);
			GameState.EnemyD = SetEnemy(4);
			GameState.EnemyE = SetEnemy(4);
			GameState.EnemyF = SetEnemy(2);
			GameState.EnemyG = SetEnemy(4);
			GameState.EnemyH = SetEnemy(3);
			GameState.EnemyI = SetEnemy(4);
			GameState.EnemyJ = SetEnemy(4);
		}
		else if (wave == 30)
		{
			// Reaching wave 30 raises the win flag and leaves the slots untouched. Waves above 30
			// match no branch, so Update writes nothing.
			GameState.winLevel = true;
		}
	}
	
	/// <summary>
	/// Spawns one hint text object for the current wave and plays its "levelText" animation. It
	/// does nothing unless TotalWaveReset is true.
	/// </summary>
	public virtual void TextEffect(string levelComment)
	{
		// Without this check, every frame of a hint-bearing wave would clone another text object.
		if (GameState.TotalWaveReset)
		{
			// Cloned at x 0.5, y 1 with identity rotation. It is typed as object, so the lines
			// below use by-name runtime lookups.
			object textObject = UnityEngine.Object.Instantiate(GuiTextPrefab, new Vector3(0.5f, 1, 0), Quaternion.identity);
			// Fetches the clone's guiText and sets its text property to the hint string.
			RuntimeServices.SetProperty(UnityRuntimeServices.GetProperty(textObject, "guiText"), "text", levelComment);
			// Assigns the guiText value back to the clone so the change made through the
			// late-bound lookup is kept on the object.
			UnityRuntimeServices.PropagateValueTypeChanges(new UnityRuntimeServices.ValueTypeChange[] { new UnityRuntimeServices.MemberValueTypeChange(textObject, "guiText", UnityRuntimeServices.GetProperty(textObject, "guiText")) });
			// Invokes Play with the clip name "levelText" on the clone's animation. A prefab
			// without that clip will not animate the hint.
			UnityRuntimeServices.Invoke(UnityRuntimeServices.GetProperty(textObject, "animation"), "Play", new object[] { "levelText" }, typeof(MonoBehaviour));
			// Resetting the flag ends the one-time window, so later frames of the same wave skip
			// the clone.
			GameState.TotalWaveReset = false;
		}
	}
	
	/// <summary>
	/// Returns the slot value for a kind number: 0 to 6 map to themselves and every other input
	/// maps to 0.
	/// </summary>
	public virtual int SetEnemy(int eKind)
	{
		// Used when no case matches. For example, SetEnemy(-1) or SetEnemy(9) returns 0.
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
		// The arguments in this file stay within 0 to 6, so each slot receives exactly the number
		// written in the table.
		return result;
	}
}
