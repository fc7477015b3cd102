/*
 * Turns on two particle emitters at Start, and every frame's Update starts another playmagic
 * coroutine. Each coroutine waits waitTimer seconds, schedules StopEmitting three seconds later,
 * and destroys the object six seconds after its wait ends. The coroutine started on the first
 * frame reaches Destroy first.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class explo_particle : MonoBehaviour
{
	public Color fadedColor;
	public Color solidColor;
	private float fadeTime;
	public GameObject Pemitter;
	public GameObject Pemitter2;
	public float waitTimer;

	public explo_particle()
	{
		fadeTime = 2f;
	}

	public void Start()
	{
		Pemitter.particleEmitter.enabled = true;
		Pemitter2.particleEmitter.enabled = true;
	}

	public void Update()
	{
		StartCoroutine(playmagic());
	}

	public virtual IEnumerator playmagic()
	{
		yield return new WaitForSeconds(waitTimer);
		Invoke("StopEmitting", 3f);
		yield return new WaitForSeconds(6f);
		Destroy(gameObject);
	}

	public virtual void StopEmitting()
	{
		Pemitter.particleEmitter.emit = false;
		Pemitter2.particleEmitter.emit = false;
	}

	public virtual void EmitterON()
	{
		Pemitter.particleEmitter.emit = true;
		Pemitter2.particleEmitter.emit = true;
	}
}
