/*
 * Drives the hero's animations from GameState each physics step: Fight, Run or idle by heroState,
 * and Die after the hero dies.
 */
using UnityEngine;

public class HeroAnimator : MonoBehaviour {
	public float tester;
	public float fightFrame=2;
	public int canDie=1;
	public float FightAnimationSpeed=2;
    
    public void Start() {
			animation["Fight"].layer=1;
		AnimationState attackState = animation["Fight"];
		attackState.speed = attackState.speed * FightAnimationSpeed;
		attackState.wrapMode = WrapMode.Once;

	}
	public void FixedUpdate () {
			
		tester=animation["Fight"].time;
		if(GameState.HeroIsAlive)
{
			  liveAnimations();
				  canDie=1;
			
}

else
{
			// The canDie latch makes Die start only once per death; it rearms while the hero
			// lives.
			if(canDie==1)
		animation.Play("Die",PlayMode.StopAll);
		
			canDie=0;
		
}
		
	}
	


	
	
	public void  liveAnimations()
    {
        
             
       if(GameState.heroState==2)
       {
             animation.Play("Fight");
		// Once Fight's time passes fightFrame, heroState returns to 0 so idle or Run resumes.
		if(animation["Fight"].time>fightFrame)
		GameState.heroState=0;
       }
        else if(GameState.heroState==1)
             animation.CrossFade("Run");
        else
              animation.CrossFade("idle");

    }

	public void Main () {
			animation["idle"].layer=-1;
			animation["Run"].layer=-1;
    }
}
