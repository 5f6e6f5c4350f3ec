// Stand-in for the game engine's UnityEngine.Object: names, destruction with the engine's null
// rules, Instantiate (deep copy of a GameObject tree) and DontDestroyOnLoad.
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

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed;
			bool bNull = ReferenceEquals(b, null) || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return o != null; }

		public override bool Equals(object o) { return o is Object other ? this == other : o == null && destroyed; }

		public override int GetHashCode() { return base.GetHashCode(); }

		public override string ToString() { return name; }

		/// <summary>
		/// Destruction takes effect at once here, and OnDestroy runs during this call, unlike
		/// Unity, which destroys the object after the current Update loop.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (obj == null) return;
			if (obj is GameObject go) go.DestroyTree();
			else if (obj is Component c) c.gameObject.RemoveComponent(c);
			else obj.destroyed = true;
		}


		/// <summary>
		/// A child, or a component on a child, marks its whole root tree to be kept here, unlike
		/// Unity, where this call only works on root GameObjects.
		/// </summary>
		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.keepOnLoad = true;
		}

		public static Object Instantiate(Object original)
		{
			GameObject source = original as GameObject ?? (original as Component).gameObject;
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject copy = source.CopyTree(null, map);
			foreach (object o in map.Values)
			{
				if (o is Component c && !(c is Transform)) RemapFields(c, map);
			}
			copy.name = source.name + "(Clone)";
			copy.AwakeTree();
			return original is GameObject ? copy : map[original] as Object;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Instantiate(original);
			Transform t = copy is GameObject g ? g.transform : ((Component)copy).transform;
			t.position = position;
			t.rotation = rotation;
			return copy;
		}

		static void RemapFields(object target, Dictionary<object, object> map)
		{
			for (Type t = target.GetType(); t != null; t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					f.SetValue(target, CopyValue(f.GetValue(target), map));
				}
			}
		}

		// References into the copied tree point at the copies; serializable data is copied.
		static object CopyValue(object value, Dictionary<object, object> map)
		{
			if (value == null || value is string || value.GetType().IsPrimitive || value.GetType().IsEnum) return value;
			if (value is Object || value is Delegate) return map.TryGetValue(value, out object mapped) ? mapped : value;
			if (value is Array array)
			{
				Array result = (Array)array.Clone();
				for (int i = 0; i < result.Length; i++) result.SetValue(CopyValue(array.GetValue(i), map), i);
				return result;
			}
			if (value.GetType().IsDefined(typeof(SerializableAttribute), false) && !value.GetType().IsValueType && !(value is IEnumerable))
			{
				object result = Activator.CreateInstance(value.GetType());
				foreach (FieldInfo f in value.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				{
					f.SetValue(result, CopyValue(f.GetValue(value), map));
				}
				return result;
			}
			return value;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }
}
