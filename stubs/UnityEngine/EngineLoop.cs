// Stand-in for the Unity 3 engine's player loop: the scene's objects, the frame (Start, FixedUpdate,
// Update, coroutines, LateUpdate, OnGUI, then Destroy and LoadLevel at the end of the frame), the
// engine messages found by reflection, and coroutines. The host (the player program) hands in the
// scene builder and drives RunFrame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		internal object waitingFor;
		internal int yieldFrame;
		internal float resumeTime;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class EngineLoop
	{
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo>();
		static int prefabDepth;
		static int sceneDepth;
		static readonly List<Component> sceneAwake = new List<Component>();
		static string pendingLevel;

		/// <summary>The host builds the named scene's objects; false when it knows no such scene.</summary>
		public static Func<string, bool> SceneBuilder;
		/// <summary>The host answers whether it can build the named scene.</summary>
		public static Func<string, bool> SceneExists;
		/// <summary>Every line that Debug.Log writes, for the host to print and search.</summary>
		public static Action<string> LogSink;
		public static int FrameCount;
		public static bool QuitRequested;

		public static int CoroutineCount { get { return coroutines.Count; } }

		internal static IEnumerable<GameObject> SceneObjects()
		{
			return objects.ToArray();
		}

		public static GameObject[] AllObjects()
		{
			return objects.ToArray();
		}

		internal static void Register(GameObject go)
		{
			if (prefabDepth > 0)
				return;
			go.inScene = true;
			objects.Add(go);
		}

		/// <summary>Objects made between BeginPrefab and EndPrefab are assets: not in the scene, never run.</summary>
		public static void BeginPrefab() { prefabDepth++; }
		public static void EndPrefab() { prefabDepth--; }

		/// <summary>Objects made between BeginScene and EndScene get Awake once the whole scene is built.</summary>
		public static void BeginScene() { sceneDepth++; }

		public static void EndScene()
		{
			if (--sceneDepth > 0)
				return;
			Component[] list = sceneAwake.ToArray();
			sceneAwake.Clear();
			foreach (Component c in list)
				Awake(c);
		}

		internal static void Awake(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null || mb.awoken)
				return;
			if (sceneDepth > 0)
			{
				sceneAwake.Add(c);
				return;
			}
			// Nothing here checks whether the object is active; Unity delays Awake on an inactive
			// object until it is first activated.
			mb.awoken = true;
			Call(mb, "Awake");
		}

		internal static void AwakeHierarchy(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
				Awake(c);
			foreach (Transform t in go.transform.children.ToArray())
				AwakeHierarchy(t.gameObject);
		}

		// ---- frame ----

		public static void RunFrame()
		{
			FrameCount++;
			Time.Advance();
			foreach (MonoBehaviour mb in Behaviours())
				if (!mb.started && mb.awoken)
				{
					mb.started = true;
					object r = Call(mb, "Start");
					if (r is IEnumerator)
						StartCoroutine(mb, (IEnumerator)r);
				}
			// FixedUpdate runs once per frame here; Unity runs it as many times as fixed time
			// steps fit into the frame, maybe none.
			foreach (MonoBehaviour mb in Behaviours())
				if (mb.started)
					Call(mb, "FixedUpdate");
			foreach (MonoBehaviour mb in Behaviours())
				if (mb.started)
					Call(mb, "Update");
			StepCoroutines();
			foreach (MonoBehaviour mb in Behaviours())
				if (mb.started)
					Call(mb, "LateUpdate");
			foreach (GameObject go in objects.ToArray())
			{
				ParticleAnimator particles = go.active ? go.GetComponent<ParticleAnimator>() : null;
				if (particles != null)
					particles.Tick();
			}
			GUI.BeginFrame();
			// OnGUI runs once per frame here; Unity calls it several times a frame, once for each
			// GUI event such as layout and repaint.
			foreach (MonoBehaviour mb in Behaviours())
				if (mb.started)
				{
					GUI.BeginBehaviour();
					Call(mb, "OnGUI");
				}
			GUI.EndFrame();
			EndOfFrame();
		}

		// The enabled behaviours of active objects, in the order they were made.
		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
			{
				if (go.destroyed || !go.active)
					continue;
				foreach (Component c in go.components.ToArray())
				{
					MonoBehaviour mb = c as MonoBehaviour;
					if (mb != null && !mb.destroyed && mb.enabled)
						list.Add(mb);
				}
			}
			return list;
		}

		public static void ApplicationQuit()
		{
			foreach (MonoBehaviour mb in Behaviours())
				Call(mb, "OnApplicationQuit");
		}

		static void EndOfFrame()
		{
			float now = Time.time;
			List<Object> due = new List<Object>();
			for (int i = destroyQueue.Count - 1; i >= 0; i--)
				if (destroyQueue[i].Value <= now)
				{
					due.Insert(0, destroyQueue[i].Key);
					destroyQueue.RemoveAt(i);
				}
			foreach (Object o in due)
				DestroyNow(o);
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				SwapScene(level);
			}
		}

		internal static void ScheduleDestroy(Object obj, float delay)
		{
			destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + Math.Max(0f, delay)));
		}

		static void DestroyNow(Object o)
		{
			if (o.destroyed)
				return;
			GameObject go = o as GameObject;
			Component c = o as Component;
			if (c is Transform)
				go = c.gameObject;
			if (go != null)
			{
				if (go.transform.parent != null)
					go.transform.parent.children.Remove(go.transform);
				DestroyHierarchy(go);
			}
			else if (c != null)
			{
				c.destroyed = true;
				if (c.gameObject != null)
					c.gameObject.RemoveComponent(c);
			}
			else
				o.destroyed = true;
		}

		static void DestroyHierarchy(GameObject go)
		{
			// Only flags and unlists the objects: no OnDisable or OnDestroy message is sent,
			// unlike Unity.
			go.destroyed = true;
			objects.Remove(go);
			foreach (Component c in go.components)
				c.destroyed = true;
			foreach (Transform t in go.transform.children.ToArray())
				DestroyHierarchy(t.gameObject);
		}

		// ---- levels ----

		internal static bool CanLoad(string level)
		{
			return SceneExists != null && SceneExists(level);
		}

		internal static void LoadLevel(string level)
		{
			pendingLevel = level;
		}

		/// <summary>Builds the first scene, as the engine does at start.</summary>
		public static void LoadFirstLevel(string level)
		{
			SwapScene(level);
		}

		static void SwapScene(string level)
		{
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null && !go.keepOnLoad)
					DestroyHierarchy(go);
			for (int i = coroutines.Count - 1; i >= 0; i--)
				if (coroutines[i].owner.destroyed)
					coroutines.RemoveAt(i);
			Application.loadedLevel = level;
			BeginScene();
			bool built = SceneBuilder != null && SceneBuilder(level);
			// No OnLevelWasLoaded message follows the build, unlike Unity.
			EndScene();
			if (!built)
				Debug.LogError("Level '" + level + "' (-1) couldn't be loaded because it has not been added to the build settings.");
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine();
			co.owner = owner;
			co.routine = routine;
			if (routine == null)
			{
				co.done = true;
				return co;
			}
			coroutines.Add(co);
			Advance(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (Coroutine co in coroutines.ToArray())
				if (co.owner == (object)owner)
				{
					co.done = true;
					coroutines.Remove(co);
				}
		}

		static void StepCoroutines()
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done)
					continue;
				if (co.owner.destroyed)
				{
					co.done = true;
					coroutines.Remove(co);
					continue;
				}
				if (Ready(co))
					Advance(co);
			}
		}

		static bool Ready(Coroutine co)
		{
			object w = co.waitingFor;
			if (co.yieldFrame >= FrameCount)
				return false;
			if (w is WaitForSeconds)
				return Time.time >= co.resumeTime;
			if (w is Coroutine)
				return ((Coroutine)w).done;
			if (w is WWW)
				return ((WWW)w).isDone;
			return true;
		}

		static void Advance(Coroutine co)
		{
			bool more;
			try
			{
				more = co.routine.MoveNext();
			}
			catch (Exception e)
			{
				LogException(e);
				more = false;
			}
			if (!more)
			{
				co.done = true;
				coroutines.Remove(co);
				return;
			}
			co.waitingFor = co.routine.Current;
			// As in the engine, a coroutine that waits for one already finished (a call here whose
			// WWW was done at once) goes on at once, before any other coroutine runs.
			if (co.waitingFor is Coroutine && ((Coroutine)co.waitingFor).done)
			{
				Advance(co);
				return;
			}
			co.yieldFrame = FrameCount;
			WaitForSeconds wait = co.waitingFor as WaitForSeconds;
			if (wait != null)
				co.resumeTime = Time.time + wait.seconds;
		}

		// ---- messages ----

		static MethodInfo FindMethod(Type type, string name, object arg, bool withArg)
		{
			string key = type.FullName + ":" + name + ":" + (withArg ? (arg == null ? "null" : arg.GetType().FullName) : "-");
			MethodInfo found;
			if (methodCache.TryGetValue(key, out found))
				return found;
			MethodInfo zero = null, one = null;
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name)
						continue;
					ParameterInfo[] ps = m.GetParameters();
					if (ps.Length == 0 && zero == null)
						zero = m;
					else if (ps.Length == 1 && withArg && one == null)
					{
						Type pt = ps[0].ParameterType;
						if (arg == null ? !pt.IsValueType : pt.IsInstanceOfType(arg))
							one = m;
					}
				}
				if (zero != null || one != null)
					break;
			}
			found = one ?? zero;
			methodCache[key] = found;
			return found;
		}

		static object Call(MonoBehaviour mb, string name)
		{
			MethodInfo m = FindMethod(mb.GetType(), name, null, false);
			if (m == null)
				return null;
			try
			{
				return m.Invoke(mb, null);
			}
			catch (TargetInvocationException e)
			{
				LogException(e.InnerException);
			}
			return null;
		}

		internal static bool Invoke(Component c, string name, object arg)
		{
			MethodInfo m = FindMethod(c.GetType(), name, arg, true);
			if (m == null)
				return false;
			object[] args = m.GetParameters().Length == 1 ? new object[] { arg } : null;
			try
			{
				object r = m.Invoke(c, args);
				if (r is IEnumerator && c is MonoBehaviour)
					StartCoroutine((MonoBehaviour)c, (IEnumerator)r);
			}
			catch (TargetInvocationException e)
			{
				LogException(e.InnerException);
			}
			return true;
		}

		public static int ExceptionCount;

		internal static void LogException(Exception e)
		{
			ExceptionCount++;
			Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		// ---- Instantiate support ----

		internal static Component NewComponentLike(Component c)
		{
			if (c.GetType().Assembly == typeof(EngineLoop).Assembly)
			{
				Component shallow = (Component)c.ShallowCopy();
				Transform t = shallow as Transform;
				if (t != null)
				{
					t.children = new List<Transform>();
					t.parentTransform = null;
				}
				return shallow;
			}
			Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
			return copy;
		}

		// Engine components keep all their values; scripts get their public fields, as the engine
		// serializes them. References into the copied hierarchy point at the copies.
		internal static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			bool engine = from.GetType().Assembly == typeof(EngineLoop).Assembly;
			for (Type t = from.GetType(); t != null && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				// Private fields marked SerializeField are not copied into a script here; Unity
				// copies them with the public ones.
				BindingFlags flags = BindingFlags.Instance | BindingFlags.DeclaredOnly | BindingFlags.Public | (engine ? BindingFlags.NonPublic : 0);
				foreach (FieldInfo f in t.GetFields(flags))
				{
					if (f.IsInitOnly || (engine && (f.Name == "children" || f.Name == "parentTransform")))
						continue;
					f.SetValue(to, Remap(f.GetValue(from), map));
				}
			}
			Behaviour bf = from as Behaviour;
			if (bf != null)
				((Behaviour)to).enabled = bf.enabled;
			Renderer r = to as Renderer;
			if (r != null && r.materialInstance != null)
				r.materialInstance = r.materialInstance.Copy();
		}

		static object Remap(object v, Dictionary<Object, Object> map)
		{
			Object o = v as Object;
			if (o != null)
			{
				Object m;
				return map.TryGetValue(o, out m) ? m : o;
			}
			Array a = v as Array;
			if (a != null)
			{
				Array copy = (Array)a.Clone();
				for (int i = 0; i < copy.Length; i++)
					copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			IList list = v as IList;
			if (list != null && v.GetType().IsGenericType)
			{
				IList copy = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in list)
					copy.Add(Remap(e, map));
				return copy;
			}
			// Any other object, such as an instance of a serializable class, is shared between
			// original and copy; Unity serializes such a value, so the copy gets its own.
			return v;
		}
	}
}
