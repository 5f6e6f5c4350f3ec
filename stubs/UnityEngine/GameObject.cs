// Stand-in for the game engine's GameObject: components, tags, activity and the scene's lookups.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		// Every live object of the scene, in creation order.
		internal static readonly List<GameObject> all = new List<GameObject>();

		internal readonly List<Component> components = new List<Component>();
		internal bool keepOnLoad;
		bool isActive = true;

		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			Add(new Transform());
			all.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }

		public bool active
		{
			get { return isActive; }
			set
			{
				isActive = value;
				if (value) Engine.AwakeObject(this);
			}
		}

		public void SetActiveRecursively(bool state)
		{
			foreach (GameObject go in transform.Tree()) go.isActive = state;
			if (state) AwakeTree();
		}

		internal void AwakeTree()
		{
			foreach (GameObject go in transform.Tree()) if (go.isActive) Engine.AwakeObject(go);
		}

		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		Component Add(Component c)
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public Component AddComponent(Type type)
		{
			Component c = Add((Component)Activator.CreateInstance(type));
			if (isActive) Engine.AwakeObject(this);
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		internal void RemoveComponent(Component c)
		{
			if (c.destroyed) return;
			c.destroyed = true;
			components.Remove(c);
			Engine.Invoke(c, "OnDestroy");
		}

		public Component GetComponent(Type type)
		{
			return components.FirstOrDefault(c => type.IsInstanceOfType(c));
		}

		public Component GetComponent(string type)
		{
			return components.FirstOrDefault(c => c.GetType().Name == type);
		}

		public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }

		public T[] GetComponentsInChildren<T>() where T : Component { return transform.GetComponentsInChildren<T>(); }


		public T GetComponentInChildren<T>() where T : Component { return GetComponentsInChildren<T>().FirstOrDefault(); }


		/// <summary>
		/// An object with no matching method is skipped silently here, unlike Unity, which logs an
		/// error by default when a message has no receiver.
		/// </summary>
		public void SendMessage(string methodName, object value)
		{
			foreach (Component c in components.ToArray())
			{
				if (!(c is MonoBehaviour)) continue;
				MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (m == null) continue;
				m.Invoke(c, m.GetParameters().Length == 0 ? null : new object[] { value });
			}
		}

		internal void DestroyTree()
		{
			if (destroyed) return;
			foreach (GameObject child in transform.Tree().Skip(1).ToArray()) child.DestroyTree();
			foreach (Component c in components.ToArray()) { c.destroyed = true; Engine.Invoke(c, "OnDestroy"); }
			destroyed = true;
			if (transform.parent != null) transform.parent.children.Remove(transform);
			all.Remove(this);
		}

		internal GameObject CopyTree(Transform parent, Dictionary<object, object> map)
		{
			GameObject copy = new GameObject(name);
			copy.tag = tag;
			copy.isActive = isActive;
			map[this] = copy;
			map[transform] = copy.transform;
			copy.transform.parent = parent;
			copy.transform.localPosition = transform.localPosition;
			copy.transform.rotation = transform.rotation;
			foreach (Component c in components.Skip(1))
			{
				Component cc = c.Clone();
				copy.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in transform.children) child.gameObject.CopyTree(copy.transform, map);
			return copy;
		}

		/// <summary>
		/// The name is matched whole against each object's own name, unlike Unity, where a name
		/// containing '/' is also taken as a path through the hierarchy.
		/// </summary>
		public static GameObject Find(string name)
		{
			return all.FirstOrDefault(g => g.isActive && g.name == name);
		}

		public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return all.FirstOrDefault(g => g.isActive && g.tag == tag);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return all.Where(g => g.isActive && g.tag == tag).ToArray();
		}
	}
}
