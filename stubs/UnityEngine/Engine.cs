// Stand-in for the game engine's player loop: the host calls Frame() to advance one frame
// (queued native messages, Awake, Start, Update, OnGUI, scene loads) and builds scenes through
// SceneBuilder when Application.LoadLevel asks for one.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		// Builds the named scene; set by the host.
		public static Action<string> SceneBuilder;
		// While a scene is being built, Awake waits until the build ends, as in a scene load.
		static bool loading;
		static readonly Queue<string[]> messages = new Queue<string[]>();
		internal static string pendingLevel;

		// Every live object of the scene, in creation order.
		public static GameObject[] Objects { get { return GameObject.all.ToArray(); } }

		// What scripts threw; as in the engine, a script's exception is logged and the frame goes on.
		public static readonly List<string> errors = new List<string>();

		public static void Invoke(Component c, string method)
		{
			MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			try
			{
				if (m != null) m.Invoke(c, null);
			}
			catch (TargetInvocationException e)
			{
				string error = c.GetType().Name + "." + method + ": " + e.InnerException;
				errors.Add(error);
				Console.WriteLine("[error] " + error);
			}
		}

		internal static void AwakeObject(GameObject go)
		{
			if (loading) return;
			foreach (Component c in go.components.ToArray())
			{
				if (c.awakened || c.destroyed || go.destroyed || !go.active) continue;
				c.awakened = true;
				Invoke(c, "Awake");
			}
		}

		// Builds a scene with the given action, then wakes what it made.
		public static void BuildScene(Action build)
		{
			loading = true;
			try { build(); }
			finally { loading = false; }
			foreach (GameObject go in GameObject.all.ToArray()) if (go.active && !go.destroyed) AwakeObject(go);
		}

		// Takes an object tree out of the scene, as an asset that Instantiate copies into it.
		public static GameObject MakePrefab(GameObject go)
		{
			foreach (GameObject part in go.transform.Tree()) GameObject.all.Remove(part);
			return go;
		}

		// Destroys everything but the kept objects and builds the named scene.
		public static void LoadScene(string level)
		{
			foreach (GameObject go in GameObject.all.Where(g => g.transform.parent == null && !g.keepOnLoad).ToArray()) go.DestroyTree();
			Application.loadedLevelName = level;
			BuildScene(() => SceneBuilder(level));
		}

		// Empties the scene and the engine's per-run state.
		public static void Reset()
		{
			foreach (GameObject go in GameObject.all.ToArray()) go.DestroyTree();
			messages.Clear();
			errors.Clear();
			pendingLevel = null;
			Input.Clear();
			GUI.Clear();
			Time.Reset();
			Application.Reset();
			PlayerPrefs.DeleteAll();
		}

		// A native plug-in's message, delivered at the start of the next frame.
		public static void QueueMessage(string objectName, string method, string text)
		{
			messages.Enqueue(new[] { objectName, method, text });
		}

		public static void Frame()
		{
			while (messages.Count > 0)
			{
				string[] m = messages.Dequeue();
				GameObject target = GameObject.Find(m[0]);
				if (target != null) target.SendMessage(m[1], m[2]);
			}
			GUI.BeginFrame();
			// What is made during the frame starts in the next one, so one list serves every pass.
			List<Behaviour> live = Live();
			foreach (Behaviour b in live)
			{
				if (b.started || !Runs(b)) continue;
				b.started = true;
				Invoke(b, "Start");
			}
			foreach (Behaviour b in live) if (b.started && Runs(b)) Invoke(b, "Update");
			foreach (Behaviour b in live) if (b.started && Runs(b)) Invoke(b, "OnGUI");
			GUI.EndFrame();
			Input.Clear();
			Time.Advance();
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				LoadScene(level);
			}
		}

		// A mouse press on the object: OnMouseDown of its behaviours.
		public static void MouseDown(GameObject go)
		{
			foreach (Component c in go.components.ToArray()) if (c is Behaviour b && Runs(b)) Invoke(c, "OnMouseDown");
		}

		static bool Runs(Behaviour b) { return b.enabled && !b.destroyed && b.gameObject.active && !b.gameObject.destroyed; }

		static List<Behaviour> Live()
		{
			return GameObject.all.ToArray().SelectMany(g => g.components.OfType<MonoBehaviour>()).Cast<Behaviour>().ToList();
		}
	}
}
