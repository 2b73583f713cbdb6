/*
 * Plays the hero's animations from GameState on every physics step. While the hero is alive,
 * heroState selects the clip. On death, "Die" plays once with all other clips stopped. Clip speeds
 * are rescaled from HeroLevel on each step. The fight clip sits on layer 1 and plays once, over
 * the base clips that Main puts on layer -1.
 */
using UnityEngine;

[System.Serializable]
public class HeroAnimator2 : MonoBehaviour{
    
    public string FightAnimeName = "HFight";
    public float fightFrame = 2;

    /// <summary>
    /// Latch that lets "Die" start only on the first step after death. It is rearmed whenever the
    /// hero is alive.
    /// </summary>
    private int canDie = 1;

	public virtual void Start (){
        AnimationState state = animation[FightAnimeName];
        state.layer = 1;
        state.wrapMode = WrapMode.Once;
	}

	public virtual void FixedUpdate () {

        if (GameState.HeroIsAlive){
            liveAnimations();
            canDie = 1;
        }else{
            if(canDie == 1){
                animation.Play("Die",PlayMode.StopAll);
            }
            canDie = 0;
        }

        ChangeForLevels();
	}


    public virtual void liveAnimations (){
        switch (GameState.heroState){
            case 0:
                animation.CrossFade("idle");
                break;
            case 1:
                animation.CrossFade("Run");
                break;
            case 2:
                // Played directly rather than crossfaded; being on the higher layer, it overrides
                // the base movement clips while it runs.
                animation.Play(FightAnimeName);
                break;
            case 3:
            // Above level 2, the punch is replaced by the melee clip.
            if(GameState.HeroLevel > 2){
            animation.CrossFade("Melee");
            }else{
            animation.CrossFade("punch");
            }
                break;
        }
    }

    public virtual void ChangeForLevels (){
        // Run and fight share one speed factor. The melee clip runs at twice the punch speed.
        float speed = 1.0f + (GameState.HeroLevel / 5);
        float meleeSpeed = 1.0f + (GameState.HeroLevel / 4);

        animation["Run"].speed = speed;
        animation["Melee"].speed = meleeSpeed * 2;
        animation["punch"].speed = meleeSpeed;
        animation[FightAnimeName].speed = speed;
    }

    public virtual void FireIt () {
        // Only raises the shared flag. Whatever reads GameState.fireIt must act on it and clear
        // it.
        GameState.fireIt = true;
    }

    public virtual void Main (){
        animation["idle"].layer = -1;
        animation["Run"].layer = -1;
        animation["Melee"].layer = -1;
        animation["punch"].layer = -1;
    }
}
