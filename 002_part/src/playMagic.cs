/*
 * Runs one character's special move. When the matching player presses Fire6 with a full gauge, it
 * plays a sound and turns on the effect renderers, emitters and light. It also whitens the body
 * and hair outlines and raises hit points over time. Start sets up the resting state, and
 * StopEmitting brings that same state back, so the two must stay in step.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class playMagic : MonoBehaviour {
	public GameObject rootEffecter;
	public Renderer Effecter;
	public Renderer Effecter1;
	public Renderer Peffecter;
	public Light EffectLight;
	public AudioClip AudioSource;
	private int hitPoints;
	private Renderer particleRender;
	public Color fadedColor;
	public Color solidColor;
	private float fadeTime = 2.0f;
	private Material material;
	public GameObject root;
	public GameObject hair;
	public int PlayerNumber  = 0;
	private CharacterDamage CharacterDamage;
	/// <summary>
	/// The string lookup returns null if there is no CharacterDamage on this object, and then the
	/// heal loop in playmagic fails.
	/// </summary>
	void Awake(){
		this.CharacterDamage = (CharacterDamage)this.gameObject.GetComponent("CharacterDamage");
	}
	void Start(){
		rootEffecter.gameObject.SetActiveRecursively(false);
		Effecter.enabled = false;
		Effecter1.enabled = false;
		Peffecter.particleEmitter.enabled = false;
		Effecter.particleEmitter.enabled = false;
		EffectLight.enabled = false;
		root.renderer.material.shader = Shader.Find("Toon/Basic Outline");
		root.renderer.material.SetColor("_OutlineColor", Color.black);
		hair.renderer.material.shader = Shader.Find("Toon/Basic Outline");
		hair.renderer.material.SetColor("_OutlineColor", Color.black);
		root.particleEmitter.enabled = false;
	}
	
	void Update(){
		// Triggers only on the frame Fire6 goes down, only for the object whose PlayerNumber is
		// the starting player, and only when that player's gauge is exactly 100.
		if(SelectCharacter.StartPlayer==PlayerNumber && Input.GetButtonDown("Fire6") && StatusMagicPoint.MagicPoints[(int)SelectCharacter.StartPlayer]==100){
			StatusMagicPoint.MagicFlg[(int)SelectCharacter.StartPlayer] = true;
			StartCoroutine(playmagic());
		}
	}
	
	public IEnumerator playmagic() {
		audio.clip = AudioSource;
		audio.Play();
		rootEffecter.gameObject.SetActiveRecursively(true);
		Effecter.enabled = true;
		Effecter1.enabled = true;
		Peffecter.particleEmitter.enabled = true;
		Effecter.particleEmitter.enabled = true;
		EffectLight.enabled = true;
		root.renderer.material.shader = Shader.Find("Toon/Basic Outline");
		root.renderer.material.SetColor("_OutlineColor", Color.white);
		hair.renderer.material.shader = Shader.Find("Toon/Basic Outline");
		hair.renderer.material.SetColor("_OutlineColor", Color.white);
		root.particleEmitter.enabled = true;
		
		// Adds 1 hit point every 0.05 s for 100 steps, giving 100 points over about 5 s. Each wait
		// can run slightly longer because of frame timing.
		for (int ii = 0; ii < 100; ii++) {
			this.CharacterDamage.hitPoints += 1;
			yield return new WaitForSeconds (0.05f); 
		}
		// FadeOut starts now and lasts fadeTime (2 s), and StopEmitting hides the renderers 2 s
		// later, so the fade ends as they switch off. The sound stops immediately.
		Invoke("StopEmitting", 2.0f);
		StartCoroutine (FadeOut());
		audio.Stop();
	}
	
	public void StopEmitting() {
		Peffecter.particleEmitter.enabled = false;
		Effecter.particleEmitter.enabled = false;
		Peffecter.particleEmitter.ClearParticles();
		Effecter.particleEmitter.ClearParticles();
		Effecter.renderer.enabled = false;
		Effecter1.renderer.enabled = false;
		EffectLight.enabled = false;
		rootEffecter.gameObject.SetActiveRecursively(false);
		root.renderer.material.shader = Shader.Find("Toon/Basic Outline");
		root.renderer.material.SetColor("_OutlineColor", Color.black);
		hair.renderer.material.shader = Shader.Find("Toon/Basic Outline");
		hair.renderer.material.SetColor("_OutlineColor", Color.black);
		root.particleEmitter.enabled = false;
		root.particleEmitter.ClearParticles();
	}
	/// <summary>
	/// Blends both effect materials over fadeTime. At t = 1.0 the ratio is 0.5, so the colour is
	/// halfway. The last colour written uses t below fadeTime, so it stops just short of the
	/// target.
	/// </summary>
	public IEnumerator FadeIn() {
		float t = 0;
		while (t < fadeTime) {
			Effecter.renderer.material.color = Color.Lerp(fadedColor, solidColor, t/fadeTime);
			Effecter1.renderer.material.color = Color.Lerp(fadedColor, solidColor, t/fadeTime);
			yield return null;
			t += Time.deltaTime;
		}
	}
	/// <summary>
	/// Same timing as FadeIn, but from solidColor back to fadedColor.
	/// </summary>
	public IEnumerator FadeOut() {
		float t = 0;
		while (t < fadeTime) {
			Effecter.renderer.material.color = Color.Lerp(solidColor, fadedColor, t/fadeTime);
			Effecter1.renderer.material.color = Color.Lerp(solidColor, fadedColor, t/fadeTime);
			yield return null;
			t += Time.deltaTime;
		}
	}

}
