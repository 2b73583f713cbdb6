/*
 * Runs two timers for a caster that flags nearby allies for healing and acts on the hero.
 * ActionTimer climbs at ActionSpeed per second; at 10 it restarts, and FindDamagedAllies marks
 * each object tagged vehicle within range through its Damage component and sets the Animagic state
 * to 1. magicTimer is a cooldown: when it is zero and the hero is within magicRange, DoMagic
 * restarts it and gives Hmomement a magic kind and a timer. DoMagicEffect then counts the cooldown
 * down and raises the effect only at its start.
 */
using UnityEngine;

public class Magician : MonoBehaviour
{   
    public float range = 20;
    public float ActionTimer;
    public float ActionSpeed = 1;
    public Transform MagicEffect;
    public int HealPower = 50;
    public Animagic script;
    public bool canHeal = false;
    public float magicRange = 6;
    public float magicTimer;
    public float magicPriud = 10;
    public float magicEffectDisplayTime = 0.3f;
   
	void  Start()
	{
       Vector3 effectPosition = MagicEffect.position;
       effectPosition.y = -5;
       MagicEffect.position = effectPosition;
	}
	
	void  Update()
	{
        ActionTimer += Time.deltaTime * ActionSpeed;
        if (ActionTimer >= 10)
        {
            // Restarting at minus a random value between 0 and 1 adds up to one extra unit before
            // the next check, so at ActionSpeed 1 the period is 10 to 11 seconds.
            ActionTimer = 0 - Random.value;
            FindDamagedAllies();
        }
        // Any 2 stored in animeState is reset to 0 here on every frame.
        if (script.animeState == 2) script.animeState = 0;



        if (CanDoMagic()) DoMagic();
        DoMagicEffect();
    }
    public virtual void DoMagicEffect()
    {
        if (magicTimer > 0) magicTimer -= Time.deltaTime;
        if (magicTimer < 0) magicTimer = 0;

        Vector3 effectPosition = MagicEffect.position;
        // With magicPriud 10 and magicEffectDisplayTime 0.3, the effect sits at y 0 while
        // magicTimer is above 9.7, which is the first 0.3 seconds after DoMagic, and at y -5 the
        // rest of the time.
        if (magicTimer <= magicPriud - magicEffectDisplayTime)
        {       
            effectPosition.y = -5;
        }
        else
        {
            effectPosition.y = 0;
        }
        MagicEffect.position = effectPosition;
    }
    public virtual void  DoMagic()
    {
        // Returning here leaves magicTimer at 0, so while ItemArmor is above 0, CanDoMagic stays
        // true and this is retried on every frame that the hero is in range.
        if (GameState.ItemArmor > 0) return;
        magicTimer = magicPriud;
        GameState.HeroObject.GetComponent<Hmomement>().magicKind = 1;
        GameState.HeroObject.GetComponent<Hmomement>().magicTimer = 2;
    }

    public virtual bool CanDoMagic()
    {
        if ((magicTimer <= 0) && (Vector3.Distance(transform.position, GameState.HeroObject.transform.position) < magicRange))
        {
            return true;
        }
        return false;
    }

	public virtual void  FindDamagedAllies()
	{
        GameObject[] allies = null;
		 allies = GameObject.FindGameObjectsWithTag("vehicle");
		
	    Vector3 myLoc = transform.position;

        for (int i = 0; i < allies.Length; i++)
		{
           Vector3 v = (allies[i].transform.position - myLoc);
		  
		  // Comparing the squared length with range squared avoids a square root: with range 20,
		  // any ally less than 400 squared units away, which is 20 units, qualifies, and
		  // audio.Play runs again for each ally that does.
		  float distanceSqr = v.sqrMagnitude;
		     
			if (distanceSqr < range * range)
			{
                script.animeState = 1;
                allies[i].GetComponent<Damage>().CanGetHealMagic = true;
			    allies[i].GetComponent<Damage>().MagicPower=HealPower;
			    audio.Play();
			}
		}
		
	}

    void Main()
    {
        script = (Animagic)GetComponent("Animagic");
    }
}
