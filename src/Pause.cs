/*
 * Space toggles paused, and each Update applies it: time scale 0 with paused audio, or time scale
 * 1 with live audio. Update still runs at scale 0, and while the game is unpaused any other time
 * scale is reset to 1 every frame.
 */
using UnityEngine;

public class Pause : MonoBehaviour
{

    public float savedTimeScale;
    public bool paused = false;

    void Update()
    {
       
        if (Input.GetKeyDown("space"))
        {
            paused = !paused;
        }
        if (paused == true)
        {
            PauseGame();
        }
        else
        {
            UnPauseGame();
        }
    }

    public virtual void PauseGame()
    {
        // Stop the game time
        Time.timeScale = 0;
        // Disable the AudioListener
        AudioListener.pause = true;
    }
    public virtual void UnPauseGame()
    {
        Time.timeScale = 1;
        // Enable the AudioListener
        AudioListener.pause = false;
    }
 
}
