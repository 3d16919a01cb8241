// Stand-in for the Unity 3 engine (UnityEngine.dll): the base Object with the engine's fake null,
// Instantiate, Destroy and DontDestroyOnLoad. Headless: nothing here draws.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName = "";

		public virtual string name
		{
			get { return objectName; }
			set { objectName = value; }
		}

		// A destroyed object compares equal to null and is false as a bool, as in the engine.
		static bool IsNull(Object o)
		{
			return ((object)o) == null || o.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn)
				return an && bn;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object o)
		{
			return !IsNull(o);
		}

		public override bool Equals(object o)
		{
			Object other = o as Object;
			// Only what is no Object at all is unequal here; a destroyed object still equals
			// itself (and null), as in the engine, so that a list can remove it.
			if (o != null && (object)other == null)
				return false;
			return this == other;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			return name + " (" + GetType().Name + ")";
		}

		// Destroy takes effect at the end of the frame.
		public static void Destroy(Object obj)
		{
			Destroy(obj, 0f);
		}

		public static void Destroy(Object obj, float t)
		{
			if (IsNull(obj))
				return;
			EngineLoop.ScheduleDestroy(obj, t);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			if (IsNull(target))
				return;
			GameObject go = target as GameObject;
			Component c = target as Component;
			if (c != null)
				go = c.gameObject;
			// Only a root object survives: a kept child still goes with its parent.
			if (go != null)
				go.keepOnLoad = true;
			else
				target.keepAsset = true;
		}

		internal bool keepAsset;

		public static Object Instantiate(Object original)
		{
			return InstantiateAt(original, false, Vector3.zero, Quaternion.identity);
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return InstantiateAt(original, true, position, rotation);
		}

		// Clones the object with its children and its components' fields, places it, then runs Awake.
		static Object InstantiateAt(Object original, bool place, Vector3 position, Quaternion rotation)
		{
			if (IsNull(original))
				throw new ArgumentException("The thing you want to instantiate is null.");
			GameObject go = original as GameObject;
			Component comp = original as Component;
			if (go == null && comp != null)
				go = comp.gameObject;
			if (go == null)
			{
				Object copy = original.ShallowCopy();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			GameObject clone = go.CloneHierarchy();
			clone.name = go.name + "(Clone)";
			if (place)
			{
				clone.transform.position = position;
				clone.transform.rotation = rotation;
			}
			EngineLoop.AwakeHierarchy(clone);
			if (comp != null)
				return clone.GetComponent(comp.GetType());
			return clone;
		}

		internal Object ShallowCopy()
		{
			Object copy = (Object)MemberwiseClone();
			copy.destroyed = false;
			return copy;
		}
	}
}
