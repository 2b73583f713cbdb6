/*
 * Moves this object along x to follow the selected hero: centre for none, minimum for hero 1,
 * maximum for hero 2, and centre for any other value.
 */
using UnityEngine;

public class HeroSlotX : MonoBehaviour {
    public float maximum;
    public float minimum;

    public HeroSlotX()
    {
        maximum = 2;
        minimum = -2;
    }
    public void Update()
    {
        var x=0.0f;
        switch (GameState.CurrentSelectedHero)
        {
            case 0:
                x = 0.0f;
            break;
             case 1:
            x = minimum;
            break;
             case 2:
            x = maximum;
            break;
        }
        var pos = transform.position;
        pos.x = x;
        transform.position = pos;
    }
}
