/*
 * Animates a GUIText entrance over glowtime + extra seconds, driven by elapsed time in times and a
 * per-frame counter in wave. With the defaults of 3 and 1, the text is hidden from 0 to 2.5 s.
 * Between 2.5 and 4 s its font size pulses. After 4 s the original size is restored and the script
 * stops changing anything.
 */
using UnityEngine;

[System.Serializable]
public class GlowPulse : MonoBehaviour{
	public float times;

	public int wave;

	public int maxim = 20;

	public float glowtime = 3f;

	public float extra = 1f;

	public bool dir;

	public int fsize;

	public int mode;

	public virtual void Start (){
		times = 0;
		// Saved so the pulse can grow around the inspector size and restore it at the end.
		fsize = guiText.fontSize;
	}

	public virtual void Update (){
		if(times <= glowtime + extra){
			wave++;
			times += Time.deltaTime;
			// Mode 0 also moves the text to x = 100 while it is hidden, then back to x = 0.5.
			if(times < glowtime/2+extra){
				guiText.fontSize = 1;
				if(mode == 0){
					var pos  = this.transform.position;
					pos.x =  100 ;
					this.transform.position = pos ;
				}
			}else{
				if(mode == 0){
					var pos  = this.transform.position;
					pos.x =  .5f ;
					this.transform.position = pos ;
				}
			}

			if(times <= glowtime/2+extra){

			}else if(times >= glowtime + extra){

			}else{
				// wave counts frames, not seconds. With maxim 20, the size grows from fsize to
				// fsize+10 over ten frames, then shrinks back. It resets after passing 20.
				if(wave > maxim/2){
					dir = false;
				}else{
					dir = true;
				}
				if(dir){
					guiText.fontSize = fsize + wave;
				}else{
					guiText.fontSize = fsize + (maxim - wave);
				}

				if(wave > maxim){
					wave = 0;
				}
			}

			// times has just passed the end, so this runs once and leaves the text at its saved
			// size.
			if(times <= glowtime + extra){
				
			}else{
				guiText.fontSize = fsize;
			}
		}

	}
	
}
