/*
 * Processes damage to the player from collisions. A collision is handled only when hitFlag is
 * clear. The side of the hit decides which MixingCrossfade flag is set, and the bullet tag decides
 * how many hit points are lost. Thresholds on Damagemeter.damage then turn on smoke, a blood
 * overlay and, at zero, game over and Detonate. While health is above 300, shieldOn runs FadeIn
 * and then FadeOut, which share the fade field.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class CharacterDamage : MonoBehaviour {

	/// <summary>
	/// Starts at StarthitPoints in Awake and is lowered only in OnCollisionEnter. Damagemeter
	/// copies it into its static damage every frame.
	/// </summary>
	public int hitPoints;
	public int StarthitPoints = 500;
	
	public Transform deadReplacement;
	public AudioClip dieSound;
	public GameObject explosionemit;
	public AudioClip explosionSound;
	public ParticleEmitter SmokeEmit;
	/// <summary>
	/// Starts at 0 and is decremented and then clamped to 0..lifebar.Length-1 on each processed
	/// hit, so from 0 it stays at 0.
	/// </summary>
	private int Pl_health;
	public Texture2D[] lifebar;
	
	public GameObject deademit;
	public GameObject deademit2;
	public Transform deademitpos;
	
	public GUISkin mainskin;
	public GameObject mainCamera;
	
	public static Vector3 hit_Pos;
	public static Vector3 hit_Dir;
	
	public float maxHitLimit = 100;
	
	// <背景が赤くレンダリングされ>
	public GameObject hitFilter;
	public GameObject hitFilter_A;
	// <シールド>
	public Light mahoulight;
	public float durationFade = 1;
	public float durationFade1 = 60;
	/// <summary>
	/// Shield tint level shared by FadeIn and FadeOut. FadeIn leaves it at 0.5, and FadeOut lowers
	/// it toward 0.
	/// </summary>
	public float fade;
	public Color colorStart = Color.black;
	public object emitflag;
	public GameObject shield;
	public GameObject explosionemit2;
	
	public virtual void Awake () {
		mainCamera = GameObject.Find("mainCamera");
		hitFilter = GameObject.Find("effectCube_ripple");
		hitFilter_A = GameObject.Find("effectCube_blood");
		
		if(SmokeEmit) SmokeEmit.enabled = false;
		if(hitFilter) hitFilter.renderer.enabled = false;
		if(hitFilter_A) hitFilter_A.renderer.enabled = false;
		hitPoints = StarthitPoints;
	}
	
	public static object shield_on;
	public int PlayerNumber;
	private int hitFlag;
	
	public virtual void Update () {}
	
	public virtual void Detonate () {
    	if (dieSound) // If we have a dead sound, play it
	        AudioSource.PlayClipAtPoint(dieSound, transform.position);
    	
    	if (deadReplacement) { // If there's a replacement of us when we're dead, instantiate it and copy our transform
        	var dead = (Transform)Instantiate(deadReplacement, transform.position, transform.rotation);
        	CopyTransformsRecurse (transform, dead); // Copy transforms of all childrens, too (recursively)
        }
	}
	
	public static void CopyTransformsRecurse(Transform src, Transform dst) {
	    dst.position = src.position;
	    dst.rotation = src.rotation;
	    
		// Each destination child is looked up by name in the source. A child with no match keeps
		// its pose, and its subtree is skipped.
		foreach(Transform child in dst) {
	        // get the matching item by name from the source tree (or null if not found)
	        Transform curSrc = src.Find(child.name);
	        if (!curSrc) continue;
	        CopyTransformsRecurse(curSrc, child);
		} 
	}

	public virtual IEnumerator OnCollisionEnter(Collision collisionInfo)
	{	
		// Collisions with player weapons or enemy bodies are ignored completely, including the
		// sound.
		if(collisionInfo.gameObject.tag!="PlayerWeapon" && collisionInfo.gameObject.tag!="Enemy"){
			Vector3 hit_Dir = collisionInfo.contacts[0].point - transform.position;
			Vector3 left = transform.TransformDirection(Vector3.left);
			
			// Only a collision arriving while hitFlag is 0 does damage. Later hits still start
			// hitWait and play the sound, and each hitWait clears the flag about a second after it
			// starts.
			if(hitFlag==0){
				hitFlag = 1;
				
				// A positive dot product with the left axis means the contact is on the left. For
				// example, a contact 2 units to the left gives 2.
				if (Vector3.Dot(left, hit_Dir) > 0) { 
					Debug.Log("Hit from Left");
					MixingCrossfade.hitL = 1;
					mainCamera.animation.Play("Cam_jiggle Animation");
					// Damage applies only while the game is not over and health remains.
					// EnemyBullet costs 10 in both branches, EnemyBulletL costs 30 and other tags
					// cost nothing, so 500 becomes 490 or 470.
					if( moveairplane.gameover==0 && hitPoints > 0){
						if(collisionInfo.gameObject.tag == "EnemyBullet"){
							if( hitPoints <= 300 ) hitPoints -= 10;
							else	hitPoints -= 10;
						}else if( collisionInfo.gameObject.tag == "EnemyBulletL"){
							hitPoints -= 30;
						}
					}
						
					if(hitFilter){
		    			hitFilter.active=true;
		    			yield return null;
		    			hitFilter.active=false;
		    		}
				}else{
					Debug.Log("Hit from right");
					MixingCrossfade.hitR = 1;
					mainCamera.animation.Play("Cam_jiggle Animation");
					if( moveairplane.gameover==0 && hitPoints > 0){
						if(collisionInfo.gameObject.tag == "EnemyBullet"){
							if( hitPoints <= 300 ) hitPoints -= 10;
							else	hitPoints -= 10;
						}else if( collisionInfo.gameObject.tag == "EnemyBulletL"){
							hitPoints -= 30;
						}
					}
					
					
					if(hitFilter){
		    			hitFilter.active=true;
		    			yield return null;
		    			hitFilter.active=false;
		    		}
				}
				
				if( collisionInfo.contacts[0].point != null)	hit_Pos = collisionInfo.contacts[0].point;
				
				Pl_health -= 1;
				Pl_health = Mathf.Clamp(Pl_health, 0, lifebar.Length - 1);
				
				if(hitPoints>300)StartCoroutine(shieldOn());
				// Damagemeter.damage is copied from hitPoints in Damagemeter.Update, so these
				// checks can lag this hit's subtraction by a frame.
				if(Damagemeter.damage <= 150 && SmokeEmit)SmokeEmit.enabled = true;
				if(Damagemeter.damage <= 100 && hitFilter_A){
					hitFilter_A.renderer.enabled = true;
					hitFilter_A.animation.Play("Camblood Animation");
				}
				
				// Setting gameover here also blocks further subtraction above.
				if(Damagemeter.damage <= 0){
					moveairplane.DamageFull = 1;
					moveairplane.gameover = 1;
					
					Detonate();
				}
				
				if(explosionemit){
					var ee = (GameObject)Instantiate(explosionemit, collisionInfo.contacts[0].point, transform.rotation);
		    		var ee2 = (GameObject)Instantiate(deademit2, collisionInfo.contacts[0].point, transform.rotation);
					// When an explosion prefab is set, hitWait and the sound start one second
					// later.
					yield return new WaitForSeconds(1);
				}
			}
			
			//wait for avoiding consecutive hit
			StartCoroutine(hitWait());
			audio.clip = explosionSound;
    		audio.Play();
    		
    		yield return null;
    		audio.Stop();
		}
	}//OnCollision
	
	/// <summary>
	/// hitFlag is cleared a frame and a second after this starts.
	/// </summary>
	public virtual IEnumerator hitWait(){
		yield return null;
		yield return new WaitForSeconds(1);
		hitFlag = 0;
	}
	
	public virtual IEnumerator shieldOn(){
		//emit & shining shield
		GameObject emit = null;
		if(deademit2) emit = (GameObject)Instantiate(deademit2, hit_Pos, transform.rotation);
		if(mahoulight)mahoulight.enabled = true;
		if(shield)shield.active = true;
		
		// FadeOut starts after half a second whether or not FadeIn has finished, so both
		// coroutines may change fade at the same time.
		StartCoroutine(FadeIn());
		
		yield return new WaitForSeconds(0.5f);
		
		StartCoroutine(FadeOut());
		
		if( emit)Destroy(emit);
	}
	
	public virtual IEnumerator FadeIn(){
		if(mahoulight)mahoulight.enabled = true;
		if(shield)shield.active = true;
		// Every 0.1 s fade grows by one frame's deltaTime over durationFade. At fade 0.4 the tint
		// is (0.2, 0.2, 0.4, 0.4).
		while( fade < 0.6f){
			fade += Time.deltaTime/durationFade;
			
			Color color = new Color( ( fade / 2 ), ( fade / 2 ), fade, fade );
			
			shield.renderer.material.SetColor ("_TintColor", color);
			
			yield return new WaitForSeconds(0.1f);
		}
		fade = 0.5f;
	}
	
	public virtual IEnumerator FadeOut(){
		while( fade > 0){
			fade -= Time.deltaTime/durationFade1;
			
			Color color = new Color( fade, fade, fade, fade );
			
			shield.renderer.material.SetColor ("_TintColor", color);
			
			yield return new WaitForSeconds(0.1f);
		}
		
		if(mahoulight)mahoulight.enabled = false;
		fade = 0;
		if(shield)shield.active = false;
	}
}
