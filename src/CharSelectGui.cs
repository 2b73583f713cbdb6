/*
 * Runs one element of the hero selection screen. The mode field picks its role: a hint shown until
 * a hero is picked, a stat panel for one of two heroes, a pulsing play button, or a clickable
 * hero. Clicking a mode 4 hero fills the private stat fields and copies them into GameState.
 * Clicking the mode 3 button loads GameState.CurrentloadedLevel.
 */
using UnityEngine;

public class CharSelectGui : MonoBehaviour
{
    public int currentChar;
    public int mode;
    private int pPower;
    private int pGun;
    private float pSpeed;
    private float pMechanics;
    public float timer;
    public void Start()
    {
        // Every instance clears the selection when it starts, so the hint shows and the play
        // button stays hidden until a hero is clicked.
        GameState.CurrentSelectedHero = 0;
    }

    public void Update()
    {
        // The timer grows five units per second and wraps once it passes 2, so one cycle lasts
        // about 0.4 seconds. ShowClickToPlay switches rects on its two halves to make the button
        // pulse.
        timer += 5 * Time.deltaTime;
        if(timer > 2)
         {
            timer = 0;
        }
        switch (mode)
        {
            case 0:
                getComment();
                break;
            case 1:
                getKeeper();
                ShowStatics();
                break;
            case 2:
                getFox();
                ShowStatics();
                break;
            case 3:
                ShowClickToPlay();
                break;
            case 4:
                break;
        } 
    }

    public void ShowClickToPlay()
    {
        if (GameState.CurrentSelectedHero > 0)
        {
            var pos = transform.position; pos.y = 0; transform.position = pos;
        } else
        {

            var pos = transform.position; pos.y = -5; transform.position = pos;
        }

        if (timer > 1)
            guiTexture.pixelInset = new Rect(-100, 36, 200, 25);
        else
            guiTexture.pixelInset = new Rect(-98, 37, 194, 24);

    }

    public void getComment()
    {
        if (GameState.CurrentSelectedHero > 0)
        {
            var pos = transform.position; pos.y = -5; transform.position = pos;
        }
        else
        {
            var pos = transform.position; pos.y = 0; transform.position = pos;
        }

       

    }

    public void OnMouseDown()
    {
        if (mode == 4)
        {
            // A currentChar of 1 loads the Keeper values and 2 the Fox values. Any other value
            // copies whatever the stat fields already hold.
            GameState.CurrentSelectedHero = currentChar;
            if (currentChar == 1)
                getKeeper();
            if (currentChar == 2)
                    getFox();
            setStatics();
            audio.Play();
        }

        if (mode == 3)
            Application.LoadLevel(GameState.CurrentloadedLevel);


    }

    public void setStatics()
    {
        GameState.HeroGunPower = pGun;
        GameState.HeroMeleePower = pPower;
        GameState.FixSpeed = pMechanics;
        GameState.HeroMovementSpeed = pSpeed;
    }

    public void getKeeper()
    {
        pGun = 5;
        pPower = 6;
        pMechanics = 10;
        pSpeed = 3.5f;
    }

    public void getFox()
    {
        pGun = 10;
        pPower = 3;
        pMechanics = 5;
        pSpeed = 4.5f;
    }

    public void ShowStatics()
    {
        guiText.text = "Power: " + pPower + "\n" + "Archery: " + pGun + "\n" + "Speed: " + pSpeed + "\n" + "Mechanics: " + pMechanics;
    }
}
