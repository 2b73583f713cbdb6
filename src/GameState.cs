/*
 * Holds the game's shared state as static fields on one MonoBehaviour, so every script reads and
 * writes the same values without a reference to an instance. Being static, the values belong to
 * the class rather than to any scene object. Only CurrentTowerName and the tower range and power
 * defaults are set here; every other field starts at zero, false or null until some other script
 * assigns it. sellScript adds to Coins and reads selectedTower, and award drives showAward,
 * awardIsGiven and canMixAward.
 */
using System;
using UnityScript.Lang;

[Serializable]
public class GameState : UnityEngine.MonoBehaviour
{
    public static bool TotalWaveReset;
    public static int TotalWave;
    public static int heroState;
    public static bool HeroIsAlive;
    public static int GhulMeleePower;
    public static int EnemyMeleePower;
    public static int BulletPowerTower;
    public static int RocketPowerTower;
    public static int MagicPowerTower;
    public static int LaserPowerTower;
    public static int BulletPowerEnemy;
    public static int CurrentloadedLevel;
    public static int CurrentSelectedHero;
    /// <summary>
    /// Changed by sellScript, which adds its sellPrice to this on every sell, upgrade or air-force
    /// action.
    /// </summary>
    public static int Coins;
    public static int CastelLife;
    public static int PriceOfTowerA;
    public static int PriceOfTowerB;
    public static int PriceOfTowerC;
    public static int PriceOfTowerD;
    public static  string CurrentTowerName = string.Empty;
    public static UnityEngine.GameObject ShootTarget;
    public static int WaveEnemy;
    public static float WaveresetTimer;
    public static int WaveCount;
    public static float WavePriud;
    public static float PawnPriud;
    public static int HeroGunPower;
    public static int HeroMeleePower;
    public static float HeroMovementSpeed;
    public static float GhulMeleeNearRange;
    public static float GhulMeleeFaarRange;
    public static float GhulTowerFightNearRange;
    public static float GhulTowerFightFaarRange;
    public static float FixSpeed;
    public static float Score;
    public static int HeroLevel;
    public static float ItemMechanic;
    public static float ItemSpeed;
    public static float ItemMadness;
    public static float ItemArmor;
    public static int EnemyA;
    public static int EnemyB;
    public static int EnemyC;
    public static int EnemyD;
    public static int EnemyE;
    public static int EnemyF;
    public static int EnemyG;
    public static int EnemyH;
    public static int EnemyI;
    public static int EnemyJ;
    public static int masterWay;
    public static bool winLevel;
    public static int HeroScore;
    public static bool fireIt;
    public static int CurrentTowerLevel;
    public static int CurrentTowerPower;
    public static float CurrentTowerRange;
    public static int CurrentTowerRate;
    public static int CurrentTowerMaxHealth;
    /// <summary>
    /// The tower that sellScript acts on; when it is null or destroyed, sellScript only hides its
    /// GUI, except SellTower, which reads it without that check.
    /// </summary>
    public static UnityEngine.GameObject selectedTower;
    public static bool TowerInfoHide;
    public static float TowerInfotimer;
    public static float BulletTriggerTime;
    public static float RocketTriggerTime;
    public static float MagicTriggerTime;
    public static float LaserTriggerTime;
    /// <summary>
    /// The tower range and power values below are the only tower stats given starting values here;
    /// TowerPyramidPower is declared float while the other three power fields are int.
    /// </summary>
    public static float TowerGunnerRange = 40;
    public static int TowerGunnerPower = 40;
    public static float TowerRocketRange = 70;
    public static int TowerRocketPower = 40;
    public static float TowerMagicRange = 70;
    public static int TowerMagicPower = 40;
    public static float TowerPyramidRange = 75;
    public static float TowerPyramidPower = 45;
    /// <summary>
    /// Set true by award.getAward, and set false only in award.Start.
    /// </summary>
    public static bool showAward;
    /// <summary>
    /// Counts award.displayAward calls since the last award.Start or reset, held to the range 0 to
    /// 3 by displayAward's cap.
    /// </summary>
    public static int awardIsGiven;
    public static UnityEngine.GameObject HeroObject;
    /// <summary>
    /// Mirrored each frame by award.Update into the active state of its two mixed-item objects.
    /// </summary>
    public static bool canMixAward;
}
