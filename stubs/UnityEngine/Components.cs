// Stand-in for the Unity 3 engine: the built-in components and assets (Camera, Renderer, Material,
// Texture, Mesh, audio, GUITexture, ParticleEmitter, Collider) and Physics. They keep their values
// and draw or play nothing; raycasts against colliders hit nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public class Texture2D : Texture
	{
		readonly Dictionary<long, Color> pixels = new Dictionary<long, Color>();

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		public void SetPixel(int x, int y, Color color) { pixels[((long)x << 32) | (uint)y] = color; }

		public Color GetPixel(int x, int y)
		{
			Color c;
			// An unset pixel reads as white; Unity reads the texture's own contents.
			return pixels.TryGetValue(((long)x << 32) | (uint)y, out c) ? c : Color.white;
		}

		public void Apply() { }

		// A blank placeholder where the game would show art.
		internal static Texture2D Blank(string name)
		{
			Texture2D t = new Texture2D(256, 256);
			t.name = name;
			return t;
		}
	}

	public class Material : Object
	{
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public Material() { color = Color.white; }

		public Color color { get; set; }

		public Texture mainTexture
		{
			get { return GetTexture("_MainTex"); }
			set { SetTexture("_MainTex", value); }
		}

		public Vector2 mainTextureOffset
		{
			get { return GetTextureOffset("_MainTex"); }
			set { SetTextureOffset("_MainTex", value); }
		}

		public void SetTexture(string propertyName, Texture texture) { textures[propertyName] = texture; }

		public Texture GetTexture(string propertyName)
		{
			Texture t;
			return textures.TryGetValue(propertyName, out t) ? t : null;
		}

		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }

		public Vector2 GetTextureOffset(string propertyName)
		{
			Vector2 v;
			return offsets.TryGetValue(propertyName, out v) ? v : Vector2.zero;
		}

		internal Material Copy()
		{
			Material m = new Material();
			m.name = name;
			m.color = color;
			foreach (KeyValuePair<string, Texture> kv in textures)
				m.textures[kv.Key] = kv.Value;
			foreach (KeyValuePair<string, Vector2> kv in offsets)
				m.offsets[kv.Key] = kv.Value;
			return m;
		}
	}

	public class Renderer : Component
	{
		internal Material materialInstance;
		bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			set { isEnabled = value; }
		}

		public Material material
		{
			get
			{
				if (materialInstance == null)
					materialInstance = new Material();
				return materialInstance;
			}
			set { materialInstance = value; }
		}

		public Material sharedMaterial
		{
			// Same object as material, so a change to one shows in both; Unity's material getter
			// gives the renderer its own copy of the shared one.
			get { return material; }
			set { materialInstance = value; }
		}
	}

	public class MeshRenderer : Renderer { }

	public class Mesh : Object
	{
		public Vector3[] vertices { get; set; }
		public Vector2[] uv { get; set; }

		// A quad, as the number and card planes are.
		public Mesh()
		{
			// A new Mesh in Unity is empty; here it starts as a 10 by 10 quad.
			vertices = new Vector3[] { new Vector3(-5f, 0f, -5f), new Vector3(5f, 0f, -5f), new Vector3(-5f, 0f, 5f), new Vector3(5f, 0f, 5f) };
			uv = new Vector2[] { new Vector2(0f, 0f), new Vector2(1f, 0f), new Vector2(0f, 1f), new Vector2(1f, 1f) };
		}
	}

	public class MeshFilter : Component
	{
		internal Mesh meshInstance;

		public Mesh mesh
		{
			get
			{
				if (meshInstance == null)
					meshInstance = new Mesh();
				return meshInstance;
			}
			set { meshInstance = value; }
		}
	}

	public class Collider : Component { }
	public class BoxCollider : Collider { }

	public struct RaycastHit
	{
		public Collider collider { get; set; }
		public Transform transform { get { return collider == null ? null : collider.transform; } }
		public Vector3 point { get; set; }
		public float distance { get; set; }
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			return false;
		}

		public static RaycastHit[] RaycastAll(Ray ray)
		{
			return new RaycastHit[0];
		}
	}

	// A perspective camera; mainCamera is the one on "Main Camera", else the first one.
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		/// <summary>
		/// Matched by the object's name, falling back to the first camera; Unity looks for the
		/// MainCamera tag and gives null when no camera has it.
		/// </summary>
		public static Camera main
		{
			get
			{
				Camera first = null;
				foreach (GameObject go in EngineLoop.SceneObjects())
				{
					if (!go.active)
						continue;
					Camera c = go.GetComponent<Camera>();
					if (c == null || !c.enabled)
						continue;
					if (go.name == "Main Camera")
						return c;
					if (first == null)
						first = c;
				}
				return first;
			}
		}

		public static Camera mainCamera { get { return main; } }

		float TanHalf { get { return (float)Math.Tan(fieldOfView * Mathf.Deg2Rad * 0.5f); } }
		float Aspect { get { return (float)Screen.width / Screen.height; } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			float nx = (2f * position.x / Screen.width - 1f) * TanHalf * Aspect;
			float ny = (2f * position.y / Screen.height - 1f) * TanHalf;
			// The ray starts at the camera's position; Unity starts it on the near clipping plane.
			return new Ray(transform.position, transform.rotation * new Vector3(nx, ny, 1f));
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			if (Math.Abs(local.z) < 1e-6f)
				return new Vector3(0f, 0f, local.z);
			float nx = local.x / (local.z * TanHalf * Aspect);
			float ny = local.y / (local.z * TanHalf);
			return new Vector3((nx + 1f) * 0.5f * Screen.width, (ny + 1f) * 0.5f * Screen.height, local.z);
		}
	}

	public class AudioClip : Object
	{
		public bool isReadyToPlay { get { return true; } }
		public float length { get { return 0f; } }
	}

	public class AudioSource : Behaviour
	{
		bool playing;

		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public bool playOnAwake { get; set; }
		public float panLevel { get; set; }
		/// <summary>
		/// volume and pitch start at 0 here; Unity's AudioSource starts them at 1.
		/// </summary>
		public float volume { get; set; }
		public float pitch { get; set; }

		// Plays nothing; a clip "plays" until stopped, so music keeps its place in the playlist.
		public bool isPlaying { get { return playing && clip != null; } }
		public void Play() { playing = true; }
		public void Stop() { playing = false; }
	}

	public class AudioListener : Behaviour
	{
		public static float volume { get; set; }

		static AudioListener() { volume = 1f; }
	}

	public class GUIElement : Behaviour { }

	public class GUITexture : GUIElement
	{
		public Texture texture { get; set; }
		public Rect pixelInset { get; set; }
		public Color color { get; set; }
	}

	public class ParticleEmitter : Component
	{
		/// <summary>How long a particle lives, in seconds.</summary>
		public float maxEnergy = 1f;
		/// <summary>Emits its particles once, when it appears.</summary>
		public bool oneShot;
		public bool emit { get; set; }
		public float minSize { get; set; }
		public float maxSize { get; set; }
		public void Simulate(float deltaTime) { }
		public void Emit() { }
		public void ClearParticles() { }
	}

	// With autodestruct, the object goes once its particles are done: a one-shot emitter's (or one
	// that stopped emitting) last particles live maxEnergy seconds.
	public class ParticleAnimator : Component
	{
		public bool autodestruct;
		internal float born = -1f;

		internal void Tick()
		{
			if (!autodestruct)
				return;
			if (born < 0f)
				born = Time.time;
			ParticleEmitter emitter = gameObject.particleEmitter;
			float life = emitter != null ? emitter.maxEnergy : 0f;
			if (Time.time - born >= life && (emitter == null || emitter.oneShot || !emitter.emit))
				Destroy(gameObject);
		}
	}
}
