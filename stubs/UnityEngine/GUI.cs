// Stand-in for the game engine's immediate-mode GUI: buttons and labels are recorded each frame,
// and a button returns true when the host's click of this frame falls in its rectangle.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		// The texts drawn by GUI.Label in the last frame, and the buttons drawn with their places.
		public static readonly List<string> labels = new List<string>();
		public static readonly Dictionary<string, Rect> buttons = new Dictionary<string, Rect>();
		static readonly List<string> drawnLabels = new List<string>();
		static readonly Dictionary<string, Rect> drawnButtons = new Dictionary<string, Rect>();
		static Vector2? click;

		// Clicks the button drawn last frame with this text; false when there is none.
		public static bool Click(string text)
		{
			if (!buttons.TryGetValue(text, out Rect r)) return false;
			click = new Vector2(r.x + r.width / 2, r.y + r.height / 2);
			return true;
		}

		public static bool Button(Rect position, string text)
		{
			drawnButtons[text] = position;
			return click.HasValue && position.Contains(click.Value);
		}

		public static void Label(Rect position, string text) { drawnLabels.Add(text); }

		internal static void BeginFrame()
		{
			drawnLabels.Clear();
			drawnButtons.Clear();
		}

		// Called by Engine.Frame after OnGUI: what was drawn becomes what the host sees.
		internal static void EndFrame()
		{
			labels.Clear();
			labels.AddRange(drawnLabels);
			buttons.Clear();
			foreach (var b in drawnButtons) buttons[b.Key] = b.Value;
			click = null;
		}

		internal static void Clear()
		{
			BeginFrame();
			EndFrame();
		}
	}
}
