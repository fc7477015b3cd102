/*
 * Runs a melee-style special move. On a Fire6 press with a full gauge, it whitens the outlines,
 * turns on hand trails and emitters, and grows a capsule collider from zero to a usable size.
 * Pemitter2 starts emitting 2 s later. StopEmitting, scheduled 3 s after waitTimer, shrinks the
 * collider back and turns the trails and emitters off.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public class playMagic_erica : MonoBehaviour {
	public AudioClip AudioSource;
	private int hitPoints;
	private Renderer particleRender;
	public Color fadedColor;
	public Color solidColor;
	private float fadeTime = 2.0f;
	private Material material;
	public GameObject root;
	public GameObject hair;
	public GameObject hand1;
	public GameObject hand2;
	public GameObject Pemitter;
	public GameObject Pemitter2;
	public GameObject effectCollision;
	public float waitTimer;
	public int PlayerNumber  = 0;
	/// <summary>
	/// The effect collider must be a CapsuleCollider or the casts throw. Setting its radius and
	/// height to 0 keeps it at no size until the move starts.
	/// </summary>
	void Start(){
		((CapsuleCollider)effectCollision.collider).radius = 0;
		((CapsuleCollider)effectCollision.collider).height = 0;
		root.renderer.material.shader = Shader.Find("Toon/Basic Outline");
		root.renderer.material.SetColor("_OutlineColor", Color.black);
		hair.renderer.material.shader = Shader.Find("Toon/Basic Outline");
		hair.renderer.material.SetColor("_OutlineColor", Color.black);
		hand1.GetComponent<TrailRenderer> ().enabled = false;
		hand2.GetComponent<TrailRenderer> ().enabled = false;
		root.particleEmitter.enabled = false;
		Pemitter.particleEmitter.enabled = false;
		Pemitter2.particleEmitter.enabled = false;
	}
	
	void Update(){
		// Only the starting player's own object reacts, on the frame Fire6 goes down, and only at
		// exactly 100 points. That player's MagicFlg is set first.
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
		hand1.GetComponent<TrailRenderer> ().enabled = true;
		hand2.GetComponent<TrailRenderer> ().enabled = true;

		root.particleEmitter.enabled = true;
		Pemitter.particleEmitter.enabled = true;
		Pemitter2.particleEmitter.enabled = true;
		// With a waitTimer of 0 or more, StopEmitting runs at least 3 s in, so this 2 s EmitterON
		// call always comes first.
		Invoke("EmitterON", 2.0f);
		((CapsuleCollider)effectCollision.collider).radius = 0.5f;
		((CapsuleCollider)effectCollision.collider).height = 1;
		// With waitTimer = 1, the sound stops at 1 s, Pemitter2 starts at 2 s, and everything
		// resets at 4 s.
		yield return new WaitForSeconds(waitTimer);
		Invoke("StopEmitting", 3.0f);

		audio.Stop();
	}
	
	/// <summary>
	/// Pemitter is disabled, but Pemitter2 only has emit turned off. Its existing particles play
	/// out, and it stays enabled.
	/// </summary>
	public void StopEmitting() {
		root.renderer.material.shader = Shader.Find("Toon/Basic Outline");
		root.renderer.material.SetColor("_OutlineColor", Color.black);
		hair.renderer.material.shader = Shader.Find("Toon/Basic Outline");
		hair.renderer.material.SetColor("_OutlineColor", Color.black);
		root.particleEmitter.enabled = false;
		root.particleEmitter.ClearParticles();
		
		Pemitter.particleEmitter.enabled = false;
		Pemitter2.particleEmitter.emit = false;
		hand1.GetComponent<TrailRenderer> ().enabled = false;
		hand2.GetComponent<TrailRenderer> ().enabled = false;
		((CapsuleCollider)effectCollision.collider).radius = 0;
		((CapsuleCollider)effectCollision.collider).height = 0;

	}
	
	/// <summary>
	/// Called only through the delayed Invoke in playmagic.
	/// </summary>
	public void EmitterON() {
		Pemitter2.particleEmitter.emit = true;
	}
}
