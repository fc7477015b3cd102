using System;
 using System.Collections;
 using System.Collections.Generic;
 using Boo.Lang;
 using UnityEngine;
 using UnityScript.Lang;

// Example weapon script
[Serializable]
public class SW_Weapon_Script_Barkhorn : MonoBehaviour
{
	// How much damage the weapon deals
	public float damage = 5.0f;
	// Particle
	public Renderer muzzleFlash;
	public Transform fireTrail;
	public GameObject mcgunhitfire;
	public Rigidbody mcgunBullet;
	public int initialSpeed = 10000;
	public GameObject gun_Emitter_Object;
	/// <summary>
	/// Twin-gun version: both barrels fire on one trigger, each with its own bullet, raycast and
	/// count, so one press can add two shots and two hits.
	/// </summary>
	public GameObject gun_Emitter_Object2;
	// How long the weapon will not fire for after firing
	public float weapon_Fire_Delay;
	// Prefab of the impact effect
	public GameObject bullet_Impact_Prefab;
	public Light muzzlelight;
	public Renderer muzzleFlash2;
	public Light muzzlelight2;
	public int Shotflag;
	public Transform fireTrail2;
	float weapon_Fire_Timer = 0.0f;
	public virtual void Start()
	{
		if (muzzleFlash) muzzleFlash.enabled = false;
		if (muzzlelight) muzzlelight.enabled = false;
		if (muzzleFlash2) muzzleFlash2.enabled = false;
		if (muzzlelight2) muzzlelight2.enabled = false;
	}

	public virtual void Update()
	{
		// While dontShot is set the fire timer also stops, so the delay is not used up during that
		// time.
		if (!MixingCrossfade.dontShot) {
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
					Result_score.TotalShotNum += 1;
				}
				StartCoroutine(ShowMuzzleFlash2());
				if (gun_Emitter_Object2) {
					Rigidbody bullet2 = (Rigidbody)(Instantiate(mcgunBullet, gun_Emitter_Object2.transform.position, gun_Emitter_Object2.transform.rotation));
					Vector3 direction2 = gun_Emitter_Object2.transform.forward;
					bullet2.velocity = direction2 * initialSpeed;
					Result_score.TotalShotNum += 1;
				}
				if (Physics.Raycast(gun_Emitter_Object.transform.position, gun_Emitter_Object.transform.forward, out hit)) {
					StartCoroutine(ShowFireTrail(hit.distance));
					Instantiate(bullet_Impact_Prefab, hit.point, Quaternion.LookRotation(hit.normal));
					Instantiate(mcgunhitfire, hit.point, Quaternion.LookRotation(hit.normal));
					UnityRuntimeServices.Invoke(hit.collider, "SendMessageUpwards", new object[]{"ApplyDamage", damage, SendMessageOptions.DontRequireReceiver}, typeof(MonoBehaviour));
					Result_score.Totalhits += 1;
				}
				// The second barrel's emitter is not checked for null before this raycast, so both
				// emitters must be assigned.
				if (Physics.Raycast(gun_Emitter_Object2.transform.position, gun_Emitter_Object2.transform.forward, out hit)) {
					// Both barrels share one fire trail, so when both hit, the second call
					// rescales it to the second distance.
					StartCoroutine(ShowFireTrail(hit.distance));
					Instantiate(bullet_Impact_Prefab, hit.point, Quaternion.LookRotation(hit.normal));
					Instantiate(mcgunhitfire, hit.point, Quaternion.LookRotation(hit.normal));
					UnityRuntimeServices.Invoke(hit.collider, "SendMessageUpwards", new object[]{"ApplyDamage", damage, SendMessageOptions.DontRequireReceiver}, typeof(MonoBehaviour));
					Result_score.Totalhits += 1;
				}
				Shotflag = 0;
			}
			weapon_Fire_Timer += Time.deltaTime;
		}
	}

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

	/// <summary>
	/// Same as the first flash, for the second barrel; muzzlelight2 has to be set whenever
	/// muzzleFlash2 is.
	/// </summary>
	public virtual IEnumerator ShowMuzzleFlash2()
	{
		// Show the muzzle flash (If we have one)
		if (muzzleFlash2) {
			// Rotate the muzzle flash
			muzzleFlash2.transform.localRotation = muzzleFlash2.transform.localRotation * Quaternion.Euler(0.0f, 0.0f, UnityEngine.Random.Range(-360, 360));
			muzzleFlash2.enabled = true;
			muzzlelight2.enabled = true;
			// Wait for a small amount of time
			yield return new WaitForSeconds(0.05f);
			// Turn off the muzzle flash
			muzzleFlash2.enabled = false;
			muzzlelight2.enabled = false;
		}
	}

	public virtual IEnumerator ShowFireTrail(float distance)
	{
		// Show the fire trail (If we have one)
		if (fireTrail) {
			fireTrail.localScale = new Vector3(0.2f, 0.2f, distance * 2.4f);
			yield return new WaitForSeconds(0.05f);
			fireTrail.localScale = new Vector3(0.2f, 0.2f, 0.2f);
		}
	}

}
