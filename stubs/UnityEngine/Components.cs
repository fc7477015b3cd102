// Stand-in for the game engine (UnityEngine): renderers, materials, textures, sound, lights, particles,
// animation and cameras. Plain state holders: nothing is drawn or heard; a clip played, a movie started and a
// level loaded go to Engine.Events, which the example prints.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { }
	}

	public class MovieTexture : Texture
	{
		readonly float duration;
		double startedAt = double.MinValue;

		public MovieTexture(float duration) { this.duration = duration; }

		/// <summary>True from Play until the movie's length of scaled time has passed.</summary>
		public bool isPlaying => Engine.time < startedAt + duration;
		public bool isReadyToPlay => true;

		public void Play()
		{
			startedAt = Engine.time;
			Engine.Events.Add($"movie {name} plays");
		}
	}

	public class Shader : Object
	{
		static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();

		public static Shader Find(string name)
		{
			if (!shaders.TryGetValue(name, out Shader s)) shaders[name] = s = new Shader { name = name };
			return s;
		}
	}

	/// <summary>Colours and floats by property name; color is "_Color".</summary>
	public class Material : Object
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		public Shader shader;

		public Material(Shader shader) { this.shader = shader; name = shader.name; }

		internal Material(Material source) : this(source.shader)
		{
			name = source.name;
			foreach (var c in source.colors) colors[c.Key] = c.Value;
			foreach (var f in source.floats) floats[f.Key] = f.Value;
		}

		public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
		public void SetColor(string propertyName, Color color) => colors[propertyName] = color;
		public Color GetColor(string propertyName) => colors.TryGetValue(propertyName, out Color c) ? c : Color.white;
		public void SetFloat(string propertyName, float value) => floats[propertyName] = value;
		public float GetFloat(string propertyName) => floats.TryGetValue(propertyName, out float f) ? f : 0;
	}

	public class Renderer : Behaviour
	{
		public Material sharedMaterial;
		bool ownMaterial;

		/// <summary>This renderer's own copy of its material, made on first use.</summary>
		public Material material
		{
			get
			{
				if (!ownMaterial)
				{
					sharedMaterial = sharedMaterial == null ? new Material(Shader.Find("Diffuse")) : new Material(sharedMaterial);
					ownMaterial = true;
				}
				return sharedMaterial;
			}
			set { sharedMaterial = value; ownMaterial = true; }
		}
	}

	public class TrailRenderer : Renderer { }

	public class Light : Behaviour { }

	public class ParticleEmitter : Behaviour
	{
		public bool emit = true;
		public void ClearParticles() { }
	}

	public class Animation : Behaviour
	{
		string playing;

		public bool Play(string animation) { playing = animation; return true; }
		public void CrossFade(string animation) => playing = animation;
		public bool IsPlaying(string name) => playing == name;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;

		public void Play() => Engine.Events.Add($"{name} plays {clip?.name}");
		public void Stop() { }
		public void PlayOneShot(AudioClip clip) => Engine.Events.Add($"{name} plays {clip?.name}");
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => Engine.Events.Add($"plays {clip?.name} at {position}");
	}

	public class Camera : Behaviour
	{
		/// <summary>The part of the screen it shows, in viewport units.</summary>
		public Rect rect = new Rect(0, 0, 1, 1);
		public float fieldOfView = 60;

		/// <summary>The enabled cameras of active objects.</summary>
		public static Camera[] allCameras
		{
			get
			{
				var cameras = new List<Camera>();
				foreach (GameObject go in Engine.Objects())
					if (go.selfActive && go.camera is Camera c && c.enabled) cameras.Add(c);
				return cameras.ToArray();
			}
		}

		/// <summary>The first enabled camera tagged MainCamera on an active object.</summary>
		public static Camera main
		{
			get
			{
				foreach (Camera c in allCameras)
					if (c.tag == "MainCamera") return c;
				return null;
			}
		}

		/// <summary>Perspective projection: x and y from 0 to 1 across the view, z the depth in front of the camera.</summary>
		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float tan = Mathf.Sin(fieldOfView * Mathf.Deg2Rad / 2) / Mathf.Cos(fieldOfView * Mathf.Deg2Rad / 2);
			float aspect = rect.width * Screen.width / (rect.height * Screen.height);
			return new Vector3(p.x / (p.z * tan * aspect) / 2 + 0.5f, p.y / (p.z * tan) / 2 + 0.5f, p.z);
		}
	}

	/// <summary>A picture placed on screen at its position (viewport units) plus its pixel inset (y up).</summary>
	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = Color.white;
		public Rect pixelInset;
	}

	/// <summary>Text placed on screen at its position (viewport units).</summary>
	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class GUISkin : Object { }
}
