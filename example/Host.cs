// The host side of the start: turns typed commands into the engine's input and frames, and prints
// the scene.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

public class Host
{
	// Frames run after each command, so that native answers arrive and are drawn.
	const int settleFrames = 3;

	public bool Open(string scene, string payMethod)
	{
		Engine.Reset();
		Engine.SceneBuilder = level => Scenes.Build(level, payMethod);
		if (!Scenes.Names.Contains(scene)) return false;
		Engine.LoadScene(scene);
		Frames(settleFrames);
		return true;
	}

	// Labels drawn during the command that were replaced before its end.
	readonly List<string> earlierLabels = new List<string>();
	string[] lastLabels = new string[0];
	string[] commandStartLabels = new string[0];

	public void Frames(int count)
	{
		for (int i = 0; i < count; i++) Frame();
	}

	void Frame()
	{
		Engine.Frame();
		if (GUI.labels.SequenceEqual(lastLabels)) return;
		earlierLabels.AddRange(lastLabels.Except(GUI.labels).Except(commandStartLabels));
		lastLabels = GUI.labels.ToArray();
	}

	// Runs one typed command and returns the report, or what was wrong with the command.
	public string Run(string line)
	{
		commandStartLabels = lastLabels;
		string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		string arg = words.Length > 1 ? string.Join(" ", words.Skip(1)) : "";
		switch (words[0])
		{
			case "click":
				if (!GUI.Click(arg)) return "no button " + arg + "\n";
				Frame();
				break;
			case "key":
				KeyCode key;
				if (!Enum.TryParse(arg, out key)) return "no key " + arg + "\n";
				Input.PressKey(key);
				Frame();
				break;
			case "frames":
				int count;
				if (!int.TryParse(arg, out count)) return "frames takes a number\n";
				Frames(count);
				break;
			case "tap":
				GameObject target = Engine.Objects.FirstOrDefault(g => g.name == arg && g.active && g.guiTexture != null && g.guiTexture.enabled);
				if (target == null) return "nothing to tap named " + arg + "\n";
				Rect r = target.guiTexture.pixelInset;
				Vector2 point = new Vector2(r.x + r.width / 2, r.y + r.height / 2);
				Touch(point, point, TouchPhase.Began);
				Touch(point, point, TouchPhase.Ended);
				break;
			case "swipe":
				if (arg != "left" && arg != "right") return "swipe left or right\n";
				Vector2 from = new Vector2(Screen.width / 2, Screen.height / 2);
				Vector2 to = from + new Vector2(arg == "left" ? -Screen.width / 3 : Screen.width / 3, 0);
				Touch(from, from, TouchPhase.Began);
				Touch(to, from, TouchPhase.Moved);
				Touch(to, to, TouchPhase.Ended);
				break;
			default:
				string problem = Scenes.Command(words);
				if (problem != null) return problem + "\n";
				break;
		}
		Frames(settleFrames);
		return Report();
	}

	// One frame with one finger at the point, moved there from the previous one.
	void Touch(Vector2 point, Vector2 previous, TouchPhase phase)
	{
		Input.AddTouch(point, point - previous, phase);
		Frame();
	}

	public string Report()
	{
		StringBuilder report = new StringBuilder();
		report.Append("scene: " + Application.loadedLevelName + Scenes.State() + "\n");
		foreach (GameObject go in Engine.Objects.Where(g => g.active && g.guiTexture != null && g.guiTexture.enabled))
		{
			report.Append("  [" + go.name + "] " + (go.guiTexture.texture != null ? go.guiTexture.texture.name : "-") + "\n");
		}
		foreach (string label in earlierLabels) report.Append("  label (earlier): " + label + "\n");
		earlierLabels.Clear();
		foreach (string label in GUI.labels) report.Append("  label: " + label + "\n");
		foreach (string url in Application.openedURLs) report.Append("  opened: " + url + "\n");
		if (Application.quit) report.Append("  quit\n");
		return report.ToString();
	}
}
