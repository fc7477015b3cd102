/*
 * Runs the special move for a character with two guns. When the matching player presses Fire6 with
 * a full gauge, it whitens the outlines of the body, hair and both guns and turns on their three
 * particle emitters. After a delay it restores the black outlines and stops the emitters. Start
 * and StopEmitting both leave the same resting state, so an object added to one must also be added
 * to the other.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class playMagic_bark : MonoBehaviour {
	public AudioClip AudioSource;
	private int hitPoints;
	private Renderer particleRender;
	public Color fadedColor;
	public Color solidColor;
	private float fadeTime = 2.0f;
	private Material material;
	public GameObject root;
	public GameObject hair;
	public GameObject gun1;
	public GameObject gun2;
	public float waitTimer;
	public int PlayerNumber  = 0;
	/// <summary>
	/// All four renderers get the outline shader here. This lets playmagic and StopEmitting change
	/// only the outline colour.
	/// </summary>
	void Start(){

		root.renderer.material.shader = Shader.Find("Toon/Basic Outline");
		root.renderer.material.SetColor("_OutlineColor", Color.black);
		hair.renderer.material.shader = Shader.Find("Toon/Basic Outline");
		hair.renderer.material.SetColor("_OutlineColor", Color.black);

		gun1.renderer.material.shader = Shader.Find("Toon/Basic Outline");
		gun1.renderer.material.SetColor("_OutlineColor", Color.black);
		gun2.renderer.material.shader = Shader.Find("Toon/Basic Outline");
		gun2.renderer.material.SetColor("_OutlineColor", Color.black);
		root.particleEmitter.enabled = false;
		gun1.particleEmitter.enabled = false;
		gun2.particleEmitter.enabled = false;
	}
	
	void Update(){
		// Same trigger as the other characters: the starting player's own object, a Fire6 press on
		// that frame, and a gauge of exactly 100, which also sets that player's MagicFlg.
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

		gun1.renderer.material.shader = Shader.Find("Toon/Basic Outline");
		gun1.renderer.material.SetColor("_OutlineColor", Color.white);
		gun2.renderer.material.shader = Shader.Find("Toon/Basic Outline");
		gun2.renderer.material.SetColor("_OutlineColor", Color.white);
		root.particleEmitter.enabled = true;
		gun1.particleEmitter.enabled = true;
		gun2.particleEmitter.enabled = true;

		// The effect's length comes from waitTimer set in the Inspector. Sound stops when it ends,
		// and visuals clear 2 s later. With waitTimer = 3, the audio stops at 3 s and the outlines
		// turn black at 5 s.
		yield return new WaitForSeconds(waitTimer);
		Invoke("StopEmitting", 2.0f);
		audio.Stop();
	}
	
	/// <summary>
	/// Disables the emitters and then clears their remaining particles, so nothing lingers after
	/// the outlines turn black.
	/// </summary>
	public void StopEmitting() {

		root.renderer.material.shader = Shader.Find("Toon/Basic Outline");
		root.renderer.material.SetColor("_OutlineColor", Color.black);
		hair.renderer.material.shader = Shader.Find("Toon/Basic Outline");
		hair.renderer.material.SetColor("_OutlineColor", Color.black);
		root.particleEmitter.enabled = false;

		gun1.renderer.material.shader = Shader.Find("Toon/Basic Outline");
		gun1.renderer.material.SetColor("_OutlineColor", Color.black);
		gun2.renderer.material.shader = Shader.Find("Toon/Basic Outline");
		gun2.renderer.material.SetColor("_OutlineColor", Color.black);
		gun1.particleEmitter.enabled = false;
		gun2.particleEmitter.enabled = false;
		
		root.particleEmitter.ClearParticles();
		gun1.particleEmitter.ClearParticles();
		gun2.particleEmitter.ClearParticles();
	}
}
