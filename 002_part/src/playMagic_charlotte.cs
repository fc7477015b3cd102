/*
 * Runs a speed-boost special move. On a Fire6 press with a full gauge, it whitens the outlines and
 * starts three emitters. It also sets the static TopSpeed and speed on moveairplane to 1600.
 * Later, StopEmitting turns emission off, and the coroutine then restores TopSpeed.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class playMagic_charlotte : MonoBehaviour {
	public AudioClip AudioSource;
	private int hitPoints;
	private Renderer particleRender;
	public Color fadedColor;
	public Color solidColor;
	private float fadeTime = 2.0f;
	private Material material;
	public GameObject root;
	public GameObject hair;
	public GameObject speedEmitter;
	public GameObject speedEmitter2;
	public float waitTimer;
	public int PlayerNumber  = 0;
	void Start(){
		
		root.renderer.material.shader = Shader.Find("Toon/Basic Outline");
		root.renderer.material.SetColor("_OutlineColor", Color.black);
		hair.renderer.material.shader = Shader.Find("Toon/Basic Outline");
		hair.renderer.material.SetColor("_OutlineColor", Color.black);
		
		root.particleEmitter.enabled = false;
		speedEmitter.particleEmitter.enabled = false;
		speedEmitter2.particleEmitter.enabled = false;
	}
	
	void Update(){
		// Acts only for the starting player's own object on the frame Fire6 goes down with exactly
		// 100 points, and sets that player's MagicFlg first.
		if(SelectCharacter.StartPlayer==PlayerNumber && Input.GetButtonDown("Fire6") && StatusMagicPoint.MagicPoints[(int)SelectCharacter.StartPlayer]==100){
			StatusMagicPoint.MagicFlg[(int)SelectCharacter.StartPlayer] = true;
			StartCoroutine(playmagic());
		}
	}
	
	public IEnumerator playmagic() {
		audio.clip = AudioSource;
		audio.Play();
		root.renderer.material.shader = Shader.Find("Toon/Basic Outline");
		root.renderer.material.SetColor("_OutlineColor", Color.white);
		hair.renderer.material.shader = Shader.Find("Toon/Basic Outline");
		hair.renderer.material.SetColor("_OutlineColor", Color.white);
		
		root.particleEmitter.enabled = true;
		root.particleEmitter.emit = true;
		speedEmitter.particleEmitter.enabled = true;
		speedEmitter.particleEmitter.emit = true;
		speedEmitter2.particleEmitter.enabled = true;
		speedEmitter2.particleEmitter.emit = true;

		// Both values are static, so the boost applies wherever moveairplane reads them, not just
		// to this object.
		moveairplane.TopSpeed = 1600;
		moveairplane.speed = 1600;
	
		// Timeline with waitTimer = 3: boost at 0 s, StopEmitting at 5 s, TopSpeed back to 1000
		// and sound stopped at 7 s. Speed itself is not reset here.
		yield return new WaitForSeconds(waitTimer);
		Invoke("StopEmitting", 2.0f);

		yield return new WaitForSeconds(4.0f);
		root.particleEmitter.enabled = false;
		moveairplane.TopSpeed = 1000;

		audio.Stop();
	}
	
	/// <summary>
	/// Only turns emit off, so particles already alive finish their lifetime. The root emitter is
	/// fully disabled afterwards in playmagic.
	/// </summary>
	public void StopEmitting() {
		root.renderer.material.shader = Shader.Find("Toon/Basic Outline");
		root.renderer.material.SetColor("_OutlineColor", Color.black);
		hair.renderer.material.shader = Shader.Find("Toon/Basic Outline");
		hair.renderer.material.SetColor("_OutlineColor", Color.black);


		root.particleEmitter.emit = false;
		speedEmitter.particleEmitter.emit = false;
		speedEmitter2.particleEmitter.emit = false;
	}
}
