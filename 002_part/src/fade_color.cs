using UnityEngine;
using System.Collections;

public class fade_color : MonoBehaviour {

public  Light mahoulight ;

public int emissiontimer;
	
	 public float durationFade = 1f;  /* Fade-in duration */ 
	 public float durationFade1 = 120f;  /* Vanishing duration */ 
	 public float fade = 0f;  /* First, brightness setting */ 
	
 public Color colorStart = Color.black;
  
   public object emitflag;
	
	 public GameObject shield;

	 void  Start (){ 
		renderer.material.SetColor("_TintColor", colorStart);  /* Brightness reset */
		mahoulight.enabled = false;
		if( shield ) shield.active = false;
	} 
	
	
	 void  Update (){
		
		if( Input.GetButtonDown("Fire6" )){   /* Event that lights up and restores with minimal effort  */ 
			mahoulight.enabled = true;
		if( shield ) shield.active = true;
			StartCoroutine (FadeIn ()); 
			
			}
			
			
		// emitflag holds a boxed int, so this is true only once FadeIn has stored 1, and it is
		// cleared as the one fade-out starts. emissiontimer counts frames, so the fade-out waits
		// more than 400 frames.
		if( object.Equals(emitflag, 1) && emissiontimer > 400 ){  /* Vanishing event */
			
			StartCoroutine (FadeOut ());
			emitflag = 0;
			
			mahoulight.enabled = false;
			if( shield ) shield.active = false;
			 }
			 emissiontimer ++;
}

	
	
	 public IEnumerator  FadeIn (){ 
		// With durationFade 1, fade passes 0.6 after about 0.6 seconds. Red and green are halved,
		// giving a blue tint.
		while (fade < 0.6f){  /* Enhance of lighting by each frame */ 
			fade += Time.deltaTime / durationFade;   /* Brightness changing by the time */ 
			Color color = new Color(fade/2, fade/2, fade,fade);  /* Brightness value */ 
			renderer.material.SetColor("_TintColor", color);  /* Changing the brightness */
			yield return null; 
			
			} 
				// FadeOut starts from 0.5. At durationFade1 120 it takes about 60 seconds to go
				// dark.
				fade = 0.5f;  /* Fixed lighting( Over limit of brightness) */
				emitflag = 1;
			
		
	}

	 public IEnumerator  FadeOut (){
		while(fade >= 0){
			fade -= Time.deltaTime / durationFade1; /* Vanishing by gradual decline of brightness */
			Color color = new Color(fade, fade, fade, fade);
			renderer.material.SetColor("_TintColor", color);   /* Fade by changing the color */
			yield return null;
		}
		fade = 0;
		emissiontimer = 0;
		// The flag is already clear; clearing the timer makes the next vanishing event wait 400
		// more frames.
		emitflag = 0;  /* multi-event prevention setting */ 
}
	
}
