// Stand-in for the game engine's small services: Debug, Screen, Application, PlayerPrefs and the
// display and sound components, which hold their settings and do no drawing or playing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Debug
	{
		public static bool quiet;
		public static void Log(object message) { if (!quiet) Console.WriteLine("[log] " + message); }
	}

	public static class Screen
	{
		public static int width = 480;
		public static int height = 320;
	}

	public enum RuntimePlatform { Android, IPhonePlayer }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static string loadedLevelName = "";
		// What the game asked of the device: opened pages and whether it quit.
		public static readonly List<string> openedURLs = new List<string>();
		public static bool quit;

		public static void OpenURL(string url)
		{
			openedURLs.Add(url);
			Console.WriteLine("[opened] " + url);
		}

		public static void Quit()
		{
			quit = true;
			Console.WriteLine("[quit]");
		}

		// The scene changes at the end of this frame.
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }

		internal static void Reset()
		{
			platform = RuntimePlatform.Android;
			loadedLevelName = "";
			openedURLs.Clear();
			quit = false;
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out object v) ? (int)v : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	public class Texture : Object
	{
		public int width = 64;
		public int height = 64;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public int plays;
		public void Play() { plays++; }
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;
		public Color color = Color.gray;

		// The point is inside pixelInset, while this is enabled and its object active.
		public bool HitTest(Vector3 screenPosition, Camera camera)
		{
			return enabled && gameObject.active && pixelInset.Contains(screenPosition);
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class TrailRenderer : Renderer { }

	// Plays one clip at a time for clipLength seconds of game time.
	public class Animation : Behaviour
	{
		public float clipLength = 0.5f;
		string playing;
		float end;
		public bool IsPlaying(string name) { return playing == name && Time.time < end; }
		public void Play(string name) { playing = name; end = Time.time + clipLength; }
	}

	public class Camera : Behaviour
	{
		public static Camera main { get { GameObject go = GameObject.FindWithTag("MainCamera"); return go != null ? go.GetComponent<Camera>() : null; } }
	}
}
