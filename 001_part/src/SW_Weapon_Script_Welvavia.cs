/*
 * Fires a gun when the "Fire5" button is held and the fire timer has reached weapon_Fire_Delay, or
 * at once when another script sets Shotflag to 1. Each shot plays the emitter's audio, flashes the
 * muzzle, launches a bullet rigidbody along the emitter's forward axis and casts a ray the same
 * way. On a ray hit it spawns impact and fire prefabs, stretches the trail to the hit distance,
 * sends ApplyDamage up the hit collider's hierarchy and adds to the Result_score shot and hit
 * counters.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class SW_Weapon_Script_Welvavia : MonoBehaviour
{
	public float damage = 5;

	public Renderer muzzleFlash;

	public Transform fireTrail;

	public GameObject mcgunhitfire;

	public Rigidbody mcgunBullet;

	public int initialSpeed = 700;

	public GameObject gun_Emitter_Object;

	public float weapon_Fire_Delay;

	private float weapon_Fire_Timer;

	public GameObject bullet_Impact_Prefab;

	public Light muzzlelight;

	public int Shotflag;

	public new virtual void Start()
	{
		if ((bool)muzzleFlash)
		{
			muzzleFlash.enabled = false;
		}
		if ((bool)muzzlelight)
		{
			muzzlelight.enabled = false;
		}
	}

	public new virtual void Update()
	{
		if ((bool)gun_Emitter_Object)
		{
			// The emitter's particles are switched off every frame, so they never emit on their
			// own.
			gun_Emitter_Object.particleEmitter.emit = false;
		}
		// Shotflag set to 1 fires regardless of the button or the timer.
		if ((Input.GetButton("Fire5") && weapon_Fire_Timer >= weapon_Fire_Delay) || Shotflag == 1)
		{
			// With a delay of 0.1 s and frames of 0.02 s, the timer climbs back up at the end of
			// Update and the next held-button shot comes about five frames later.
			weapon_Fire_Timer = 0f;
			if ((bool)gun_Emitter_Object)
			{
				gun_Emitter_Object.audio.Play();
			}
			RaycastHit raycastHit = default(RaycastHit);
			StartCoroutine(ShowMuzzleFlash());
			if ((bool)gun_Emitter_Object)
			{
				Rigidbody rigidbody = (Rigidbody)UnityEngine.Object.Instantiate(mcgunBullet, gun_Emitter_Object.transform.position, gun_Emitter_Object.transform.rotation);
				Transform transform = gun_Emitter_Object.transform;
				Vector3 velocity = transform.forward;
				// With the default initialSpeed of 700, the bullet moves 700 units per second
				// along the emitter's forward axis.
				rigidbody.velocity = velocity * initialSpeed;
				Result_score.TotalShotNum++;
			}
			if (Physics.Raycast(gun_Emitter_Object.transform.position, gun_Emitter_Object.transform.forward, out raycastHit))
			{
				StartCoroutine(ShowFireTrail(raycastHit.distance));
				UnityEngine.Object.Instantiate(bullet_Impact_Prefab, raycastHit.point, Quaternion.LookRotation(raycastHit.normal));
				UnityEngine.Object.Instantiate(mcgunhitfire, raycastHit.point, Quaternion.LookRotation(raycastHit.normal));
				// DontRequireReceiver means a hit object with no ApplyDamage handler raises no
				// error.
				UnityRuntimeServices.Invoke(raycastHit.collider, "SendMessageUpwards", new object[3] { "ApplyDamage", damage, SendMessageOptions.DontRequireReceiver }, typeof(MonoBehaviour));
				Result_score.Totalhits++;
			}
			Shotflag = 0;
		}
		weapon_Fire_Timer += Time.deltaTime;
	}

	public new virtual IEnumerator ShowMuzzleFlash()
	{
		if ((bool)muzzleFlash)
		{
			// Each shot adds a random roll of -360 to 359 degrees, so the flash looks different
			// every time.
			muzzleFlash.transform.localRotation = muzzleFlash.transform.localRotation * Quaternion.Euler(0f, 0f, UnityEngine.Random.Range(-360, 360));
			muzzleFlash.enabled = true;
			if ((bool)muzzlelight)
			{
				muzzlelight.enabled = true;
			}
			yield return new WaitForSeconds(0.05f);
			muzzleFlash.enabled = false;
			if ((bool)muzzlelight)
			{
				muzzlelight.enabled = false;
			}
		}
	}

	public new virtual IEnumerator ShowFireTrail(float distance)
	{
		if ((bool)fireTrail)
		{
			// A hit 10 units away stretches the trail's z scale to 24, and after 0.05 s it shrinks
			// back to a 0.2 cube.
			fireTrail.localScale = new Vector3(0.2f, 0.2f, distance * 2.4f);
			yield return new WaitForSeconds(0.05f);
			fireTrail.localScale = new Vector3(0.2f, 0.2f, 0.2f);
		}
	}

	public new virtual void Main()
	{
	}
}
