// Stand-in for the game engine's input: the host sets the touches and keys of the next frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { None, Escape }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public static class Input
	{
		static readonly List<Touch> touches = new List<Touch>();
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }

		public static void AddTouch(Vector2 position, Vector2 delta, TouchPhase phase)
		{
			// fingerId is the touch's index in this frame, while Unity keeps one id per finger
			// across frames.
			touches.Add(new Touch { fingerId = touches.Count, position = position, deltaPosition = delta, phase = phase });
		}

		public static void PressKey(KeyCode key) { keys.Add(key); }

		internal static void Clear()
		{
			touches.Clear();
			keys.Clear();
		}
	}
}
