// Stand-in for the Unity 3 engine: GameObject, Component, Behaviour and MonoBehaviour.
// Objects live in the stand-in's scene list; AddComponent runs Awake at once, SendMessage reaches
// every component (private methods included), and Find sees active objects only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Each GameObject keeps its components in one list with its Transform attached first, and
	/// Component members forward to the owning object. Cloning first builds the copied hierarchy,
	/// swapping each copy's own Transform for the cloned one. Only then does it copy fields through
	/// the old-to-new map, so references inside the hierarchy reach the copies.
	/// </summary>
	public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool inScene;
		internal bool keepOnLoad;
		bool selfActive = true;
		Transform trans;

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			trans = new Transform();
			Attach(trans);
			EngineLoop.Register(this);
		}

		void Attach(Component c)
		{
			c.owner = this;
			c.name = name;
			components.Add(c);
		}

		public override string name
		{
			get { return base.name; }
			set
			{
				base.name = value;
				foreach (Component c in components)
					c.name = value;
			}
		}

		public Transform transform { get { return trans; } }
		public GameObject gameObject { get { return this; } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }

		// Unity 3: active is the object's own flag; children keep theirs.
		public bool active
		{
			get { return selfActive; }
			set { selfActive = value; }
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			Attach(c);
			if (inScene)
				EngineLoop.Awake(c);
			return c;
		}

		internal void AttachClone(Component c)
		{
			if (c is Transform)
			{
				components.Remove(trans);
				trans = (Transform)c;
				components.Insert(0, c);
				c.owner = this;
				c.name = name;
				return;
			}
			Attach(c);
		}

		internal void RemoveComponent(Component c)
		{
			components.Remove(c);
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (!c.destroyed && type.IsInstanceOfType(c))
					return c;
			return null;
		}

		public T[] GetComponents<T>() where T : Component
		{
			List<T> list = new List<T>();
			foreach (Component c in components)
				if (!c.destroyed && c is T)
					list.Add((T)c);
			return list.ToArray();
		}

		// Finds an active object by name, or by a path "a/b" below a root object.
		public static GameObject Find(string name)
		{
			if (name == null)
				return null;
			string path = name.TrimStart('/');
			int slash = path.IndexOf('/');
			string first = slash < 0 ? path : path.Substring(0, slash);
			foreach (GameObject go in EngineLoop.SceneObjects())
			{
				if (!go.active || go.name != first)
					continue;
				if (slash < 0)
					return go;
				if (go.transform.parent != null)
					continue;
				Transform t = go.transform.Find(path.Substring(slash + 1));
				if (t != null && t.gameObject.active)
					return t.gameObject;
			}
			return null;
		}

		public void SendMessage(string methodName)
		{
			SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			SendMessage(methodName, null, options);
		}

		public void SendMessage(string methodName, object value)
		{
			SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
			{
				if (c.destroyed || !(c is MonoBehaviour))
					continue;
				if (EngineLoop.Invoke(c, methodName, value))
					received = true;
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		// Copies this object, its children and its components; references inside the copied
		// hierarchy are pointed at the copies, as the engine does. Awake is left to the caller.
		internal GameObject CloneHierarchy()
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
			GameObject root = CloneInto(map, pairs, null);
			foreach (KeyValuePair<Component, Component> p in pairs)
				EngineLoop.CopyFields(p.Key, p.Value, map);
			return root;
		}

		GameObject CloneInto(Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs, Transform parent)
		{
			GameObject copy = new GameObject(name);
			copy.selfActive = selfActive;
			map[this] = copy;
			foreach (Component c in components)
			{
				if (c.destroyed)
					continue;
				Component cc = EngineLoop.NewComponentLike(c);
				copy.AttachClone(cc);
				map[c] = cc;
				pairs.Add(new KeyValuePair<Component, Component>(c, cc));
			}
			copy.transform.children.Clear();
			copy.transform.parentTransform = parent;
			if (parent != null)
				parent.children.Add(copy.transform);
			foreach (Transform child in transform.children.ToArray())
				if (!child.destroyed)
					child.gameObject.CloneInto(map, pairs, copy.transform);
			return copy;
		}
	}

	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner == null ? null : owner.transform; } }
		public Renderer renderer { get { return owner.renderer; } }
		public GUITexture guiTexture { get { return owner.guiTexture; } }
		public ParticleEmitter particleEmitter { get { return owner.particleEmitter; } }
		public Camera camera { get { return owner.camera; } }
		public AudioSource audio { get { return owner.audio; } }
		public Collider collider { get { return owner.collider; } }

		public T GetComponent<T>() where T : Component
		{
			return owner.GetComponent<T>();
		}

		public Component GetComponent(Type type)
		{
			return owner.GetComponent(type);
		}

		public T[] GetComponents<T>() where T : Component
		{
			return owner.GetComponents<T>();
		}

		public void SendMessage(string methodName)
		{
			owner.SendMessage(methodName);
		}

		public void SendMessage(string methodName, object value)
		{
			owner.SendMessage(methodName, value);
		}

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			owner.SendMessage(methodName, value, options);
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled
		{
			get { return isEnabled; }
			// A plain flag: setting it calls no OnEnable or OnDisable here, while Unity calls them
			// when a script is enabled or disabled.
			set { isEnabled = value; }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		// Runs the routine at once up to its first yield, then on later frames.
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return EngineLoop.StartCoroutine(this, routine);
		}

		public void StopAllCoroutines()
		{
			EngineLoop.StopCoroutines(this);
		}
	}
}
