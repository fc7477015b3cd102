/*
 * Runs a special move that, on a Fire6 press with a full gauge, whitens the body and hair outlines
 * and turns on the root emitter. After waitTimer plus 2 s it restores the resting state. FadeIn
 * and FadeOut blend the Effecter and Effecter1 materials, but Start, playmagic and StopEmitting do
 * not touch those renderers.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class playMagic_eila : MonoBehaviour {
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
	public GameObject katana;
	public float waitTimer;
	public int PlayerNumber  = 0;
	void Start(){
		root.renderer.material.shader = Shader.Find("Toon/Basic Outline");
		root.renderer.material.SetColor("_OutlineColor", Color.black);
		hair.renderer.material.shader = Shader.Find("Toon/Basic Outline");
		hair.renderer.material.SetColor("_OutlineColor", Color.black);
		root.particleEmitter.enabled = false;
	}
	
	void Update(){
		// Only the starting player's object reacts, only on the frame Fire6 goes down, and only at
		// exactly 100 points. That player's MagicFlg is set before the coroutine starts.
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

		// With waitTimer = 4, the sound stops at 4 s and StopEmitting runs at 6 s.
		yield return new WaitForSeconds(waitTimer);
		Invoke("StopEmitting", 2.0f);

		audio.Stop();
	}
	
	/// <summary>
	/// Clearing after disabling removes the particles still on screen, so the emitter goes back to
	/// the state Start left it in.
	/// </summary>
	public void StopEmitting() {
		root.renderer.material.shader = Shader.Find("Toon/Basic Outline");
		root.renderer.material.SetColor("_OutlineColor", Color.black);
		hair.renderer.material.shader = Shader.Find("Toon/Basic Outline");
		hair.renderer.material.SetColor("_OutlineColor", Color.black);
		root.particleEmitter.enabled = false;
		root.particleEmitter.ClearParticles();
	}
	/// <summary>
	/// Blends from fadedColor to solidColor in proportion to t / fadeTime. With fadeTime = 2, t =
	/// 0.5 gives a quarter of the way. Because the loop exits before writing ratio 1, the final
	/// colour is just short of solidColor.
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
	/// Mirror of FadeIn with the same timing, from solidColor back to fadedColor.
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
