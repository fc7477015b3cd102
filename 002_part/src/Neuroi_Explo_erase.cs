using UnityEngine;
using System.Collections;

public class Neuroi_Explo_erase : MonoBehaviour
{
	
	 public float banishTime = 6f;   /* Time that his exploding hole is erased */ 
	
	 public float fade = 1 ;   /* First, brightness setting */
	
	 public float durationFade1= 120;   /* Vanishing duration */
	
	
	 public Material FadeMaterial;
	 public Material FadeMaterialAlt;
	
	void Start (){
		
		StartCoroutine (FadeOut ());// Call vanishing function 
	
	Destroy(gameObject, banishTime);   /* Killing this exploding gameobject other than exploding hole */ 
	}
	
	
	
	
	/// <summary>
	/// Each step lowers fade by deltaTime / durationFade1. With fade 1 and 120, brightness falls
	/// about 1/120 per second and would reach zero after about 120 seconds.
	/// </summary>
	public IEnumerator FadeOut(){  /* Exploding hole's vanishing function */ 
	while(fade >= 0){
		fade -= Time.deltaTime / durationFade1; /* Vanishing by gradual decline of brightness */
		Color color = new Color(fade, fade, fade, fade);
		// These are Material assets, so the new colour shows on every renderer that shares them,
		// not just this one.
		FadeMaterial.SetColor("_Color", color);   /* Fade by changing the color */
		FadeMaterialAlt.SetColor("_Color", color);
		yield return null;
		}
		// The loop exits once fade is slightly below zero, so it is clamped back to 0.
		fade =0;
		}
	}
