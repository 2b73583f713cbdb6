/*
 * Drives the object along positive x at speed, stopping it while its nearest target is too close.
 * Mode 0 looks for objects tagged vehicle, and an object named Tank switches to Mode 1 and looks
 * for towers.
 */
using Boo.Lang;
using UnityEngine;
public class Vehicles : MonoBehaviour
{
  public float speed = 0.5f;
  public int Mode = 0;
  public float CurSpeed = default(float);
  public float ClosestDistance = default(float);
  public float range = 10;
  public virtual void Start()
  {
    if (gameObject.name == "Tank") Mode = 1;
  }
  public virtual void FixedUpdate()
  {
    FindClosestEnemy();
    Vector3 position = transform.position;
    position.x += CurSpeed * UnityEngine.Time.deltaTime;
    transform.position = position;
    // ClosestDistance holds a squared distance, so range is compared in squared units: range 10
    // stops the object within about 3.16 units. The new speed is applied from the next step.
    if (!((ClosestDistance >= range))) CurSpeed = 0; else CurSpeed = speed;
  }
  public virtual GameObject FindClosestEnemy()
  {
    GameObject[] targets = null;
    if (Mode == 0) targets = GameObject.FindGameObjectsWithTag("vehicle"); else if (Mode == 1) targets = GameObject.FindGameObjectsWithTag("tower");
    // If no targets are found, this stays at infinity, so the object keeps moving at full speed.
    float closestSqrDistance = float.PositiveInfinity;
    Vector3 position = transform.position;
    GameObject closest = default(GameObject);
    for (int i = 0; i < targets.Length; i = checked(i + 1))
    {
      Vector3 difference = targets[i].transform.position - position;
      float sqrDistance = difference.sqrMagnitude;
      if (!((sqrDistance >= closestSqrDistance)))
      {
        closest = targets[i];
        closestSqrDistance = sqrDistance;
      }
    }
    ClosestDistance = closestSqrDistance;
    return closest;
  }
}
