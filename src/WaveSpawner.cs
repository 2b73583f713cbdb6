/*
 * Spawns waves of enemies, one spawn tick per PawnPriud seconds, then waits WavePriud seconds
 * before refilling the count. WCounter counts down, and each tick spawns the enemy kind that
 * GameState lists for that count, from EnemyA at 10 to EnemyJ at 1, at the cave chosen by
 * GameState.masterWay. Once the counter reaches zero, doNextWave runs each frame until its timer
 * elapses. It then refills the counter, advances TotalWave, shows the plus-wave text, and resets
 * and shows the award.
 */
using System;
using Boo.Lang;
using UnityEngine;
public class WaveSpawner : MonoBehaviour
{
  public float PawnTime = default(float);
  public Transform PawnCaveA = default(Transform);
  public Transform PawnCaveB = default(Transform);
  public Transform Enemy = default(Transform);
  public Transform EnemyGhul = default(Transform);
  public Transform EnemyMagician = default(Transform);
  public Transform EnemyHell = default(Transform);
  public Transform EnemyBird = default(Transform);
  public Transform EnemyAghrab = default(Transform);
  public Transform PawnEffectObj = default(Transform);
  public bool startNextWave = false;
  /// <summary>
  /// Starting at 11 makes the first tick land on count 10 and spawn EnemyA; later waves restart
  /// from GameState.WaveCount.
  /// </summary>
  public int WCounter = 11;
  public virtual void Update()
  {
    // canPawn is evaluated first, so its timer keeps advancing and resetting even after the
    // counter reaches zero.
    if (canPawn() && WCounter > 0)
    {
      WCounter = checked(WCounter - 1);
      // The tick that reaches zero spawns nothing and switches on the wait for the next wave.
      if (WCounter == 0) startNextWave = true;
      if (WCounter == 1) SetEnemyKind(GameState.EnemyJ); else if (WCounter == 2) SetEnemyKind(GameState.EnemyI); else if (WCounter == 3) SetEnemyKind(GameState.EnemyH); else if (WCounter == 4) SetEnemyKind(GameState.EnemyG); else if (WCounter == 5) SetEnemyKind(GameState.EnemyF); else if (WCounter == 6) SetEnemyKind(GameState.EnemyE); else if (WCounter == 7) SetEnemyKind(GameState.EnemyD); else if (WCounter == 8) SetEnemyKind(GameState.EnemyC); else if (WCounter == 9) SetEnemyKind(GameState.EnemyB); else if (WCounter == 10) SetEnemyKind(GameState.EnemyA);
    }
    if (startNextWave) doNextWave();
  }
  public virtual void SetEnemyKind(int kind)
  {
    Transform cave = default(Transform);
    // masterWay 0 uses cave A and 1 uses cave B; the same value is also passed to the spawned
    // enemy's EnemyMover as MasterWay.
    if (GameState.masterWay == 0) cave = PawnCaveA; else if (GameState.masterWay == 1) cave = PawnCaveB;
    // Any kind above zero plays the spawn effect at the cave, while kind 0 is an empty slot that
    // spawns nothing.
    if (kind > 0) UnityEngine.Object.Instantiate(PawnEffectObj, cave.transform.position, cave.transform.rotation);
    if (kind == 0) {return;} else if (kind == 1)
    {
      object enemy = UnityEngine.Object.Instantiate(Enemy, cave.transform.position, cave.transform.rotation);
      // Instantiate's result is held as an object, so its EnemyMover is fetched and MasterWay is
      // set through runtime reflection.
      Boo.Lang.Runtime.RuntimeServices.SetProperty(Boo.Lang.Runtime.RuntimeServices.Invoke(enemy, "GetComponent", (new object[]{typeof(EnemyMover)})), "MasterWay", GameState.masterWay);
    }
    else if (kind == 2)
    {
      object enemy = UnityEngine.Object.Instantiate(EnemyGhul, cave.transform.position, cave.transform.rotation);
      Boo.Lang.Runtime.RuntimeServices.SetProperty(Boo.Lang.Runtime.RuntimeServices.Invoke(enemy, "GetComponent", (new object[]{typeof(EnemyMover)})), "MasterWay", GameState.masterWay);
    }
    else if (kind == 3)
    {
      object enemy = UnityEngine.Object.Instantiate(EnemyMagician, cave.transform.position, cave.transform.rotation);
      Boo.Lang.Runtime.RuntimeServices.SetProperty(Boo.Lang.Runtime.RuntimeServices.Invoke(enemy, "GetComponent", (new object[]{typeof(EnemyMover)})), "MasterWay", GameState.masterWay);
    }
    else if (kind == 4)
    {
      object enemy = UnityEngine.Object.Instantiate(EnemyHell, cave.transform.position, cave.transform.rotation);
      Boo.Lang.Runtime.RuntimeServices.SetProperty(Boo.Lang.Runtime.RuntimeServices.Invoke(enemy, "GetComponent", (new object[]{typeof(EnemyMover)})), "MasterWay", GameState.masterWay);
    }
    else if (kind == 5)
    {
      object enemy = UnityEngine.Object.Instantiate(EnemyBird, cave.transform.position, cave.transform.rotation);
      Boo.Lang.Runtime.RuntimeServices.SetProperty(Boo.Lang.Runtime.RuntimeServices.Invoke(enemy, "GetComponent", (new object[]{typeof(EnemyMover)})), "MasterWay", GameState.masterWay);
    }
    else if (kind == 6)
    {
      object enemy = UnityEngine.Object.Instantiate(EnemyAghrab, cave.transform.position, cave.transform.rotation);
      Boo.Lang.Runtime.RuntimeServices.SetProperty(Boo.Lang.Runtime.RuntimeServices.Invoke(enemy, "GetComponent", (new object[]{typeof(EnemyMover)})), "MasterWay", GameState.masterWay);
    }
  }
  public virtual bool canPawn()
  {
    // Adds this frame's time and returns true once the total exceeds PawnPriud, restarting from
    // zero. For example, with PawnPriud 2 it fires on the first frame past 2 seconds, and the
    // extra fraction is discarded.
    PawnTime += UnityEngine.Time.deltaTime;
    bool ready;
    if (!((PawnTime <= GameState.PawnPriud)))
    {
      PawnTime = 0;
      ready = true;
    }
    else {ready = false;}
    return ready;
  }
  public virtual void doNextWave()
  {
    GameObject plusWave = default(GameObject);
    // This is looked up by name on every call, so an object with this name carrying ShowScore must
    // exist.
    plusWave = UnityEngine.GameObject.Find("Gui Plus Wave");
    // The wait timer lives in GameState and only grows while this method runs.
    GameState.WaveresetTimer += UnityEngine.Time.deltaTime;
    if (!((GameState.WaveresetTimer <= GameState.WavePriud)))
    {
      GameState.WaveresetTimer = 0;
      audio.Play();
      WCounter = GameState.WaveCount;
      GameState.TotalWave = checked(GameState.TotalWave + 1);
      GameState.TotalWaveReset = true;
      Boo.Lang.Runtime.RuntimeServices.SetProperty(plusWave.GetComponent(typeof(ShowScore)), "show", true);
      // Re-arms the award and grants the one for the wave just ended.
      award awardObject = (award)UnityEngine.GameObject.Find("Award").GetComponent(typeof(award));
      awardObject.reset();
      awardObject.displayAward();
    }
  }
}
