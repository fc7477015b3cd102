using System;
 using System.Collections;
 using System.Collections.Generic;
 using Boo.Lang;
 using UnityEngine;
 using UnityScript.Lang;

// Example weapon script
[Serializable]
public class SW_Weapon_Script2 : MonoBehaviour
{
	// How much damage the weapon deals
	public float damage = 5.0f;
	// Particle
	public Renderer muzzleFlash;
	/// <summary>
	/// Shots are instant raycasts; the bullet rigidbody is spawned only for its look and never
	/// registers the hit.
	/// </summary>
	public Transform fireTrail;
	public GameObject mcgunhitfire;
	public Rigidbody mcgunBullet;
	public int initialSpeed = 10000;
	public GameObject gun_Emitter_Object;
	// How long the weapon will not fire for after firing
	public float weapon_Fire_Delay;
	// Prefab of the impact effect
	public GameObject bullet_Impact_Prefab;
	public Light muzzlelight;
	/// <summary>
	/// Setting this to 1 fires one shot at once, with no fire button and no delay, and is cleared
	/// after that shot.
	/// </summary>
	public int Shotflag;
	float weapon_Fire_Timer = 0.0f; 
	public virtual void Start()
	{
		if (muzzleFlash) muzzleFlash.enabled = false;
		if (muzzlelight) muzzlelight.enabled = false;
	}

	public virtual void Update()
	{
		// This emitter is used without a null check when raycasting, so leaving it unassigned
		// throws on the first shot.
		if (gun_Emitter_Object) gun_Emitter_Object.particleEmitter.emit = false;
		// Set the gun to automatic
		if (Input.GetButton("Fire5") && weapon_Fire_Timer >= weapon_Fire_Delay || Shotflag == 1) {
			weapon_Fire_Timer = 0;
			if (gun_Emitter_Object) gun_Emitter_Object.audio.Play();
			RaycastHit hit;
			StartCoroutine(ShowMuzzleFlash());
			if (gun_Emitter_Object) {
				Rigidbody bullet = (Rigidbody)(Instantiate(mcgunBullet, gun_Emitter_Object.transform.position, gun_Emitter_Object.transform.rotation));
				Vector3 direction = gun_Emitter_Object.transform.forward;
				bullet.velocity = direction * initialSpeed;
				// Each shot adds one to the shared shot count, and each raycast hit adds one to
				// the hit count, the two values the results screen uses for its ratio.
				Result_score.TotalShotNum += 1;
			}
			if (Physics.Raycast(gun_Emitter_Object.transform.position, gun_Emitter_Object.transform.forward, out hit)) {
				StartCoroutine(ShowFireTrail(hit.distance));
				Instantiate(bullet_Impact_Prefab, hit.point, Quaternion.LookRotation(hit.normal));
				Instantiate(mcgunhitfire, hit.point, Quaternion.LookRotation(hit.normal));
				UnityRuntimeServices.Invoke(hit.collider, "SendMessageUpwards", new object[]{"ApplyDamage", damage, SendMessageOptions.DontRequireReceiver}, typeof(MonoBehaviour));
				Result_score.Totalhits += 1;
			}
			Shotflag = 0;
		}
		// The timer grows every frame, so a long pause lets the next press fire at once with no
		// build-up of shots.
		weapon_Fire_Timer += Time.deltaTime;
	}

	/// <summary>
	/// Turns on muzzlelight without a check, so a flash renderer set with no light throws here.
	/// </summary>
	public virtual IEnumerator ShowMuzzleFlash()
	{
		// Show the muzzle flash (If we have one)
		if (muzzleFlash) {
			// Rotate the muzzle flash
			muzzleFlash.transform.localRotation = muzzleFlash.transform.localRotation * Quaternion.Euler(0.0f, 0.0f, UnityEngine.Random.Range(-360, 360));
			muzzleFlash.enabled = true;
			muzzlelight.enabled = true;
			// Wait for a small amount of time
			yield return new WaitForSeconds(0.05f);
			// Turn off the muzzle flash
			muzzleFlash.enabled = false;
			muzzlelight.enabled = false;
		}
	}

	public virtual IEnumerator ShowFireTrail(float distance)
	{
		// Show the fire trail (If we have one)
		if (fireTrail) {
			// The trail's z scale follows the hit distance, 100 units giving 240; it then drops
			// back to a small cube.
			fireTrail.localScale = new Vector3(0.2f, 0.2f, distance * 2.4f);
			yield return new WaitForSeconds(0.05f);
			fireTrail.localScale = new Vector3(0.2f, 0.2f, 0.2f);
		}
	}
}
