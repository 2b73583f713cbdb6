/*
 * Chooses the enemy lineup for the current wave and shows a one-time hint for it. Every frame,
 * Update looks up GameState.TotalWave, writes 0 or 1 into GameState.masterWay and writes a kind
 * code into each of the ten slots GameState.EnemyA to EnemyJ through SetEnemy. Whatever reads
 * those fields therefore sees the lineup of the wave now running. TextEffect spawns the hint text
 * only while GameState.TotalWaveReset is set and then clears it, which keeps the per-frame calls
 * from stacking copies. Start seeds GameState.Coins once.
 */
using UnityEngine;

public class WaveManager : MonoBehaviour
{
    /// <summary>
    /// Kind codes stored in the slots. Empty, 0, marks a slot with no enemy. SetEnemy passes only 0
    /// to 6 through unchanged, so a new kind needs both a constant here and a matching case there.
    /// </summary>
    private const int Empty = 0;
    private const int Soldier = 1;
    private const int Ghul = 2;
    private const int Doctor = 3;
    private const int Zombie = 4;
    private const int Ufo = 5;
    private const int Spider = 6;

    /// <summary>
    /// Template for the hint. TextEffect casts the clone to GameObject and uses its guiText and its
    /// Animation's levelText clip, so the prefab needs a GUIText and an Animation holding a clip of
    /// that name.
    /// </summary>
    public GameObject GuiTextPrefab;

    /// <summary>
    /// Hidden from the Inspector and overwritten in Start anyway, so the starting coin count is
    /// changed by editing the 10 below, not in the editor.
    /// </summary>
    [HideInInspector]
    public int startCoins;
	
    void Start()
    {
        // Runs once; any coin count GameState held before this object started is replaced by 10.
        startCoins = 10;
        GameState.Coins = startCoins;      
    }

    void Update()
    {
        // Runs every frame, not only when the wave changes, and rewrites the same values each
        // time; this does no harm because no assignment depends on the old value. TotalWave values
        // with no case, which here means 9, 11, anything below 0 and anything above 30, leave
        // masterWay, the slots and the hint flag untouched.
        switch (GameState.TotalWave)
        {
            case 0:
                // masterWay takes 0 on even waves and 1 on odd waves from 0 to 8. With waves 9 and
                // 11 carrying values over, the pattern later shifts, so from 18 onward even waves
                // get 1 and odd waves get 0.
                GameState.masterWay = 0;
                // The first wave has seven Soldiers and three empty slots, so the opening hint only
                // has to cover basic fighting.
                GameState.EnemyA = SetEnemy(Soldier);
                GameState.EnemyB = SetEnemy(Soldier);
                GameState.EnemyC = SetEnemy(Soldier);
                GameState.EnemyD = SetEnemy(Soldier);
                GameState.EnemyE = SetEnemy(Empty);
                GameState.EnemyF = SetEnemy(Empty);
                GameState.EnemyG = SetEnemy(Soldier);
                GameState.EnemyH = SetEnemy(Empty);
                GameState.EnemyI = SetEnemy(Soldier);
                GameState.EnemyJ = SetEnemy(Soldier);
                TextEffect("Avoid Enemies to reaches\nthe Castle Gate\nYou Can Shoot Or Punch them to Kill");
                break;
            // Five Soldiers in A, B, C, G and H and five empty slots, under masterWay 1 for the
            // first time.
            case 1:
                GameState.masterWay = 1;
                GameState.EnemyA = SetEnemy(Soldier);
                GameState.EnemyB = SetEnemy(Soldier);
                GameState.EnemyC = SetEnemy(Soldier);
                GameState.EnemyD = SetEnemy(Empty);
                GameState.EnemyE = SetEnemy(Empty);
                GameState.EnemyF = SetEnemy(Empty);
                GameState.EnemyG = SetEnemy(Soldier);
                GameState.EnemyH = SetEnemy(Soldier);
                GameState.EnemyI = SetEnemy(Empty);
                GameState.EnemyJ = SetEnemy(Empty);
                TextEffect("They comes from different ways\ntry to create some Towers to defense the ways");
                break;
            // Six Soldiers in A to F, with G to J empty.
            case 2:
                GameState.masterWay = 0;
                GameState.EnemyA = SetEnemy(Soldier);
                GameState.EnemyB = SetEnemy(Soldier);
                GameState.EnemyC = SetEnemy(Soldier);
                GameState.EnemyD = SetEnemy(Soldier);
                GameState.EnemyE = SetEnemy(Soldier);
                GameState.EnemyF = SetEnemy(Soldier);
                GameState.EnemyG = SetEnemy(Empty);
                GameState.EnemyH = SetEnemy(Empty);
                GameState.EnemyI = SetEnemy(Empty);
                GameState.EnemyJ = SetEnemy(Empty);
                TextEffect("Each kind of towers have different power, range and rate");
                break;
            case 3:
                GameState.masterWay = 1;
                // Spiders first appear here. The hint below says towers do not stop them, so this
                // wave uses route 1 with three Spiders and seven empty slots.
                GameState.EnemyA = SetEnemy(Spider);
                GameState.EnemyB = SetEnemy(Spider);
                GameState.EnemyC = SetEnemy(Empty);
                GameState.EnemyD = SetEnemy(Empty);
                GameState.EnemyE = SetEnemy(Empty);
                GameState.EnemyF = SetEnemy(Empty);
                GameState.EnemyG = SetEnemy(Empty);
                GameState.EnemyH = SetEnemy(Spider);
                GameState.EnemyI = SetEnemy(Empty);
                GameState.EnemyJ = SetEnemy(Empty);
                TextEffect("Spiders!\nthey can cross the towers without captures\nand you have to kill them\nwith your punches");
                break;
            case 4:
                GameState.masterWay = 0;
                // Ghuls first appear in this wave, which has two of them.
                GameState.EnemyA = SetEnemy(Ghul);
                GameState.EnemyB = SetEnemy(Empty);
                GameState.EnemyC = SetEnemy(Empty);
                GameState.EnemyD = SetEnemy(Empty);
                GameState.EnemyE = SetEnemy(Empty);
                GameState.EnemyF = SetEnemy(Empty);
                GameState.EnemyG = SetEnemy(Ghul);
                GameState.EnemyH = SetEnemy(Soldier);
                GameState.EnemyI = SetEnemy(Empty);
                GameState.EnemyJ = SetEnemy(Empty);
                TextEffect("Use your gun to kill enemies\nwho have stronger Punches!");
                break;
            // Doctor is used here for the first time: two of them in A and F, plus one Soldier in
            // E and seven empty slots.
            case 5:
                GameState.masterWay = 1;
                GameState.EnemyA = SetEnemy(Doctor);
                GameState.EnemyB = SetEnemy(Empty);
                GameState.EnemyC = SetEnemy(Empty);
                GameState.EnemyD = SetEnemy(Empty);
                GameState.EnemyE = SetEnemy(Soldier);
                GameState.EnemyF = SetEnemy(Doctor);
                GameState.EnemyG = SetEnemy(Empty);
                GameState.EnemyH = SetEnemy(Empty);
                GameState.EnemyI = SetEnemy(Empty);
                GameState.EnemyJ = SetEnemy(Empty);
                TextEffect("The Magicians\nthey healing their allies");
                break;
            // Seven enemies: five Soldiers in A to E, a Ghul in F and a Doctor in G, with H to J
            // empty. This is the first lineup to mix three kinds.
            case 6:
                GameState.masterWay = 0;
                GameState.EnemyA = SetEnemy(Soldier);
                GameState.EnemyB = SetEnemy(Soldier);
                GameState.EnemyC = SetEnemy(Soldier);
                GameState.EnemyD = SetEnemy(Soldier);
                GameState.EnemyE = SetEnemy(Soldier);
                GameState.EnemyF = SetEnemy(Ghul);
                GameState.EnemyG = SetEnemy(Doctor);
                GameState.EnemyH = SetEnemy(Empty);
                GameState.EnemyI = SetEnemy(Empty);
                GameState.EnemyJ = SetEnemy(Empty);
                TextEffect("Grab Gold\nto create better towers");
                break;
            // Zombie is first used here, once in A; F, G and H hold Soldiers and the other six
            // slots are empty.
            case 7:
                GameState.masterWay = 1;
                GameState.EnemyA = SetEnemy(Zombie);
                GameState.EnemyB = SetEnemy(Empty);
                GameState.EnemyC = SetEnemy(Empty);
                GameState.EnemyD = SetEnemy(Empty);
                GameState.EnemyE = SetEnemy(Empty);
                GameState.EnemyF = SetEnemy(Soldier);
                GameState.EnemyG = SetEnemy(Soldier);
                GameState.EnemyH = SetEnemy(Soldier);
                GameState.EnemyI = SetEnemy(Empty);
                GameState.EnemyJ = SetEnemy(Empty);
                TextEffect("Some enemies just wants or destroy the towers\nso you have to kill them with your hands\nbefore the destroy everything");
                break;
            // One Zombie, four Soldiers and a Spider in J, with D to G empty. TotalWave 9 has no
            // case, so this lineup and masterWay 0 stay in force through wave 9 as well.
            case 8:
                GameState.masterWay = 0;
                GameState.EnemyA = SetEnemy(Zombie);
                GameState.EnemyB = SetEnemy(Soldier);
                GameState.EnemyC = SetEnemy(Soldier);
                GameState.EnemyD = SetEnemy(Empty);
                GameState.EnemyE = SetEnemy(Empty);
                GameState.EnemyF = SetEnemy(Empty);
                GameState.EnemyG = SetEnemy(Empty);
                GameState.EnemyH = SetEnemy(Soldier);
                GameState.EnemyI = SetEnemy(Soldier);
                GameState.EnemyJ = SetEnemy(Spider);
                TextEffect("Keep your eyes on Castle life\nRight Down corner on screen\nBe careful! Every enemies who reaches the Castle\ntheir whole Life will Damage the Castle life");
                break;
            case 10:
                GameState.masterWay = 1;
                GameState.EnemyA = SetEnemy(Soldier);
                GameState.EnemyB = SetEnemy(Soldier);
                GameState.EnemyC = SetEnemy(Soldier);
                GameState.EnemyD = SetEnemy(Soldier);
                GameState.EnemyE = SetEnemy(Empty);
                GameState.EnemyF = SetEnemy(Empty);
                GameState.EnemyG = SetEnemy(Empty);
                GameState.EnemyH = SetEnemy(Empty);
                GameState.EnemyI = SetEnemy(Ufo);
                GameState.EnemyJ = SetEnemy(Ufo);
                TextEffect("Stay on pray spots\nto get gifts");
                break;
            // This is the first lineup with no empty slot: six Soldiers, two Ghuls and two
            // Doctors. Wave 11 has no case and keeps wave 10's lineup and masterWay 1; this case
            // switches back to 0.
            case 12:
                GameState.masterWay = 0;
                GameState.EnemyA = SetEnemy(Soldier);
                GameState.EnemyB = SetEnemy(Soldier);
                GameState.EnemyC = SetEnemy(Soldier);
                GameState.EnemyD = SetEnemy(Ghul);
                GameState.EnemyE = SetEnemy(Doctor);
                GameState.EnemyF = SetEnemy(Soldier);
                GameState.EnemyG = SetEnemy(Soldier);
                GameState.EnemyH = SetEnemy(Ghul);
                GameState.EnemyI = SetEnemy(Soldier);
                GameState.EnemyJ = SetEnemy(Doctor);
                TextEffect("If you die, your hero score will be reset\nget more score gives you levels\nlevels shown by stars top of your avatar\nhigher levels gives you powers and speed");
                break;
            // Five Spiders, a Ufo in D and Doctors in G to J, ten enemies in all under masterWay
            // 1.
            case 13:
                GameState.masterWay = 1;
                GameState.EnemyA = SetEnemy(Spider);
                GameState.EnemyB = SetEnemy(Spider);
                GameState.EnemyC = SetEnemy(Spider);
                GameState.EnemyD = SetEnemy(Ufo);
                GameState.EnemyE = SetEnemy(Spider);
                GameState.EnemyF = SetEnemy(Spider);
                GameState.EnemyG = SetEnemy(Doctor);
                GameState.EnemyH = SetEnemy(Doctor);
                GameState.EnemyI = SetEnemy(Doctor);
                GameState.EnemyJ = SetEnemy(Doctor);
                TextEffect("You can reaches to higher score\nwith fighting enemies without towers\nbut it would be more harder");
                break;
            // The last case to use Empty, in C to E; every later case that sets slots fills all
            // ten. This wave has two Ghuls, two Zombies, two Ufos and one Spider.
            case 14:
                GameState.masterWay = 0;
                GameState.EnemyA = SetEnemy(Ghul);
                GameState.EnemyB = SetEnemy(Zombie);
                GameState.EnemyC = SetEnemy(Empty);
                GameState.EnemyD = SetEnemy(Empty);
                GameState.EnemyE = SetEnemy(Empty);
                GameState.EnemyF = SetEnemy(Ghul);
                GameState.EnemyG = SetEnemy(Ufo);
                GameState.EnemyH = SetEnemy(Zombie);
                GameState.EnemyI = SetEnemy(Spider);
                GameState.EnemyJ = SetEnemy(Ufo);
                TextEffect("Don't forget the different\nbetween those two monsters");
                break;
            // Every kind from Soldier to Spider appears here: two Spiders, two Ghuls, two Doctors,
            // two Ufos, one Soldier and one Zombie.
            case 15:
                GameState.masterWay = 1;
                GameState.EnemyA = SetEnemy(Spider);
                GameState.EnemyB = SetEnemy(Spider);
                GameState.EnemyC = SetEnemy(Ghul);
                GameState.EnemyD = SetEnemy(Doctor);
                GameState.EnemyE = SetEnemy(Ghul);
                GameState.EnemyF = SetEnemy(Doctor);
                GameState.EnemyG = SetEnemy(Ufo);
                GameState.EnemyH = SetEnemy(Ufo);
                GameState.EnemyI = SetEnemy(Soldier);
                GameState.EnemyJ = SetEnemy(Zombie);
                TextEffect("Reaching wave 30\nis the end of Beta 4 version");
                break;
            // Cases 16, 19 and 23 write the identical lineup of two Spiders, two Ufos, four
            // Zombies and two Doctors. No case from here through 28 calls TextEffect, so a hint
            // flag set in this span is first consumed by wave 29's hint.
            case 16:
                GameState.masterWay = 0;
                GameState.EnemyA = SetEnemy(Spider);
                GameState.EnemyB = SetEnemy(Spider);
                GameState.EnemyC = SetEnemy(Ufo);
                GameState.EnemyD = SetEnemy(Ufo);
                GameState.EnemyE = SetEnemy(Zombie);
                GameState.EnemyF = SetEnemy(Zombie);
                GameState.EnemyG = SetEnemy(Doctor);
                GameState.EnemyH = SetEnemy(Doctor);
                GameState.EnemyI = SetEnemy(Zombie);
                GameState.EnemyJ = SetEnemy(Zombie);
                break;
            // masterWay stays 0 as in wave 16, the only two adjacent case labels with the same
            // value. The lineup is three Soldiers, two Ghuls, two Zombies, two Doctors and a
            // Spider.
            case 17:
                GameState.masterWay = 0;
                GameState.EnemyA = SetEnemy(Soldier);
                GameState.EnemyB = SetEnemy(Soldier);
                GameState.EnemyC = SetEnemy(Soldier);
                GameState.EnemyD = SetEnemy(Ghul);
                GameState.EnemyE = SetEnemy(Ghul);
                GameState.EnemyF = SetEnemy(Zombie);
                GameState.EnemyG = SetEnemy(Doctor);
                GameState.EnemyH = SetEnemy(Doctor);
                GameState.EnemyI = SetEnemy(Spider);
                GameState.EnemyJ = SetEnemy(Zombie);
                break;
            // Three Ufos in C to E, two Ghuls, two Spiders and one each of Soldier, Zombie and
            // Doctor.
            case 18:
                GameState.masterWay = 1;
                GameState.EnemyA = SetEnemy(Soldier);
                GameState.EnemyB = SetEnemy(Spider);
                GameState.EnemyC = SetEnemy(Ufo);
                GameState.EnemyD = SetEnemy(Ufo);
                GameState.EnemyE = SetEnemy(Ufo);
                GameState.EnemyF = SetEnemy(Zombie);
                GameState.EnemyG = SetEnemy(Doctor);
                GameState.EnemyH = SetEnemy(Ghul);
                GameState.EnemyI = SetEnemy(Ghul);
                GameState.EnemyJ = SetEnemy(Spider);
                break;
            // Same lineup as wave 16.
            case 19:
                GameState.masterWay = 0;
                GameState.EnemyA = SetEnemy(Spider);
                GameState.EnemyB = SetEnemy(Spider);
                GameState.EnemyC = SetEnemy(Ufo);
                GameState.EnemyD = SetEnemy(Ufo);
                GameState.EnemyE = SetEnemy(Zombie);
                GameState.EnemyF = SetEnemy(Zombie);
                GameState.EnemyG = SetEnemy(Doctor);
                GameState.EnemyH = SetEnemy(Doctor);
                GameState.EnemyI = SetEnemy(Zombie);
                GameState.EnemyJ = SetEnemy(Zombie);
                break;
            // Only three kinds: four Ghuls, four Doctors and two Spiders in B and I.
            case 20:
                GameState.masterWay = 1;
                GameState.EnemyA = SetEnemy(Ghul);
                GameState.EnemyB = SetEnemy(Spider);
                GameState.EnemyC = SetEnemy(Ghul);
                GameState.EnemyD = SetEnemy(Ghul);
                GameState.EnemyE = SetEnemy(Doctor);
                GameState.EnemyF = SetEnemy(Doctor);
                GameState.EnemyG = SetEnemy(Ghul);
                GameState.EnemyH = SetEnemy(Doctor);
                GameState.EnemyI = SetEnemy(Spider);
                GameState.EnemyJ = SetEnemy(Doctor);
                break;
            case 21:
                GameState.masterWay = 0;
                GameState.EnemyA = SetEnemy(Ufo);
                GameState.EnemyB = SetEnemy(Ufo);
                GameState.EnemyC = SetEnemy(Ufo);
                GameState.EnemyD = SetEnemy(Ufo);
                GameState.EnemyE = SetEnemy(Ufo);
                GameState.EnemyF = SetEnemy(Zombie);
                GameState.EnemyG = SetEnemy(Zombie);
                GameState.EnemyH = SetEnemy(Zombie);
                GameState.EnemyI = SetEnemy(Ghul);
                GameState.EnemyJ = SetEnemy(Ghul);
                break;
            // Only masterWay changes, to 1, so the ten slots keep wave 21's five Ufos, three
            // Zombies and two Ghuls; wave 25 does the same with wave 24's lineup.
            case 22:
                GameState.masterWay = 1;
                break;
            // Same lineup as waves 16 and 19.
            case 23:
                GameState.masterWay = 0;
                GameState.EnemyA = SetEnemy(Spider);
                GameState.EnemyB = SetEnemy(Spider);
                GameState.EnemyC = SetEnemy(Ufo);
                GameState.EnemyD = SetEnemy(Ufo);
                GameState.EnemyE = SetEnemy(Zombie);
                GameState.EnemyF = SetEnemy(Zombie);
                GameState.EnemyG = SetEnemy(Doctor);
                GameState.EnemyH = SetEnemy(Doctor);
                GameState.EnemyI = SetEnemy(Zombie);
                GameState.EnemyJ = SetEnemy(Zombie);
                break;
            case 24:
                GameState.masterWay = 1;
                GameState.EnemyA = SetEnemy(Doctor);
                GameState.EnemyB = SetEnemy(Spider);
                GameState.EnemyC = SetEnemy(Doctor);
                GameState.EnemyD = SetEnemy(Doctor);
                GameState.EnemyE = SetEnemy(Zombie);
                GameState.EnemyF = SetEnemy(Doctor);
                GameState.EnemyG = SetEnemy(Doctor);
                GameState.EnemyH = SetEnemy(Doctor);
                GameState.EnemyI = SetEnemy(Spider);
                GameState.EnemyJ = SetEnemy(Doctor);
                break;
            // Sets only masterWay to 0 and keeps wave 24's lineup of seven Doctors.
            case 25:
                GameState.masterWay = 0;
                break;
            // A Spider, two Doctors, a Ufo and two Zombies, followed by four Ghuls in G to J.
            case 26:
                GameState.masterWay = 1;
                GameState.EnemyA = SetEnemy(Spider);
                GameState.EnemyB = SetEnemy(Doctor);
                GameState.EnemyC = SetEnemy(Ufo);
                GameState.EnemyD = SetEnemy(Doctor);
                GameState.EnemyE = SetEnemy(Zombie);
                GameState.EnemyF = SetEnemy(Zombie);
                GameState.EnemyG = SetEnemy(Ghul);
                GameState.EnemyH = SetEnemy(Ghul);
                GameState.EnemyI = SetEnemy(Ghul);
                GameState.EnemyJ = SetEnemy(Ghul);
                break;
            // Only Spiders and Ufos: six Spiders and four Ufos.
            case 27:
                GameState.masterWay = 0;
                GameState.EnemyA = SetEnemy(Spider);
                GameState.EnemyB = SetEnemy(Spider);
                GameState.EnemyC = SetEnemy(Spider);
                GameState.EnemyD = SetEnemy(Ufo);
                GameState.EnemyE = SetEnemy(Ufo);
                GameState.EnemyF = SetEnemy(Spider);
                GameState.EnemyG = SetEnemy(Ufo);
                GameState.EnemyH = SetEnemy(Spider);
                GameState.EnemyI = SetEnemy(Ufo);
                GameState.EnemyJ = SetEnemy(Spider);
                break;
            // Four Spiders, two Doctors, two Ghuls and two Ufos.
            case 28:
                GameState.masterWay = 1;
                GameState.EnemyA = SetEnemy(Spider);
                GameState.EnemyB = SetEnemy(Spider);
                GameState.EnemyC = SetEnemy(Doctor);
                GameState.EnemyD = SetEnemy(Ghul);
                GameState.EnemyE = SetEnemy(Ghul);
                GameState.EnemyF = SetEnemy(Doctor);
                GameState.EnemyG = SetEnemy(Spider);
                GameState.EnemyH = SetEnemy(Spider);
                GameState.EnemyI = SetEnemy(Ufo);
                GameState.EnemyJ = SetEnemy(Ufo);
                break;
            // Five Ufos, two Spiders, two Zombies and one Doctor; this case makes the last call to
            // TextEffect.
            case 29:
                GameState.masterWay = 0;
                GameState.EnemyA = SetEnemy(Ufo);
                GameState.EnemyB = SetEnemy(Spider);
                GameState.EnemyC = SetEnemy(Ufo);
                GameState.EnemyD = SetEnemy(Zombie);
                GameState.EnemyE = SetEnemy(Zombie);
                GameState.EnemyF = SetEnemy(Ufo);
                GameState.EnemyG = SetEnemy(Doctor);
                GameState.EnemyH = SetEnemy(Spider);
                GameState.EnemyI = SetEnemy(Ufo);
                GameState.EnemyJ = SetEnemy(Ufo);
                TextEffect("The last wave");
                break;
            // Only winLevel is set, and masterWay and the slots keep wave 29's values. Nothing
            // here clears winLevel, so every later frame at wave 30 sets it again.
            case 30:
                GameState.winLevel = true;
                break;
        }
    }

	//Show Text for Level commence
	public virtual void  TextEffect(string levelComment)
    {
        // Update calls this on every frame of a wave, so the flag is what limits the hint to one
        // copy. The first call after the flag turns true spawns the text and clears the flag, and
        // later calls do nothing until the flag is set again.
        if (GameState.TotalWaveReset == true)
        {
            // GUIText positions are in viewport space, so x 0.5 and y 1 put the text at the
            // horizontal middle of the top edge.
            GameObject text = (GameObject)Instantiate(GuiTextPrefab, new Vector3(0.5f, 1, 0), Quaternion.identity);
            text.guiText.text = levelComment;
            // A missing GUIText or Animation component throws before the flag is cleared, so each
            // following frame spawns another copy.
            text.animation.Play("levelText");
            GameState.TotalWaveReset = false;
        }
    }

    /// <summary>
    /// Maps a kind code to the same code. Any value that matches no constant returns 0, which is
    /// Empty.
    /// </summary>
    public virtual int SetEnemy(int eKind)
    {
        int resultK = 0;
        // Every call in Update passes one of the constants, so each call returns its argument
        // unchanged.
        switch (eKind)
        {
            case Empty:
                resultK = Empty;
                break;
            case Soldier:
                resultK = Soldier;
                break;
            case Ghul:
                resultK = Ghul;
                break;
            case Doctor:
                resultK = Doctor;
                break;
            case Zombie:
                resultK = Zombie;
                break;
            case Ufo:
                resultK = Ufo;
                break;
            case Spider:
                resultK = Spider;
                break;
        }

        return resultK;
    }
}
