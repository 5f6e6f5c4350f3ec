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

	// The store's answers since the last report.
	readonly List<string> storeAnswers = new List<string>();

	public Host()
	{
		ItemMallManager._msgProductPurchasedEvent += p => storeAnswers.Add("purchased " + p);
		ItemMallManager._msgProductPurchasFailedEvent += p => storeAnswers.Add("purchase failed " + p);
		ItemMallManager._msgProductPurchasCancelledEvent += p => storeAnswers.Add("purchase cancelled " + p);
	}

	public bool Open(string scene, string payMethod)
	{
		RuntimePlatform platform = Application.platform;
		Engine.Reset();
		Application.platform = platform;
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
				Vector2 point;
				if (!Place(arg, out point)) return "nothing to tap named " + arg + "\n";
				Touch(point, point, TouchPhase.Began);
				Touch(point, point, TouchPhase.Ended);
				break;
			case "hold":
				int frames;
				if (words.Length != 3 || !int.TryParse(words[2], out frames)) return "hold NAME FRAMES\n";
				if (!Place(words[1], out point)) return "nothing to hold named " + words[1] + "\n";
				Touch(point, point, TouchPhase.Began);
				for (int i = 0; i < frames; i++) Touch(point, point, TouchPhase.Stationary);
				Touch(point, point, TouchPhase.Ended);
				break;
			case "swipe":
				if (arg != "left" && arg != "right") return "swipe left or right\n";
				// Along the top strip, where nothing can be tapped.
				Vector2 from = new Vector2(Screen.width / 2, Screen.height - 10);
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

	// The centre of the visible GUI texture of that name or path.
	static bool Place(string name, out Vector2 point)
	{
		GameObject target = Engine.Objects.FirstOrDefault(g => (g.name == name || Path(g) == name) && Visible(g));
		Rect r = target != null ? target.guiTexture.pixelInset : new Rect();
		point = new Vector2(r.x + r.width / 2, r.y + r.height / 2);
		return target != null;
	}

	static bool Visible(GameObject g)
	{
		return g.active && g.guiTexture != null && g.guiTexture.enabled;
	}

	static string Path(GameObject g)
	{
		return g.transform.parent == null ? g.name : Path(g.transform.parent.gameObject) + "/" + g.name;
	}

	// The number a row of digit textures shows, most significant first; null when none shows.
	static string Number(IEnumerable<GameObject> digits)
	{
		string number = string.Concat(digits.Where(Visible).Select(d => d.guiTexture.texture.name).Where(n => n.Length == 1 && char.IsDigit(n[0])));
		return number.Length > 0 ? number : null;
	}

	public string Report()
	{
		StringBuilder report = new StringBuilder();
		report.Append("scene: " + Application.loadedLevelName + Scenes.State() + "\n");
		foreach (GameObject go in Engine.Objects)
		{
			string number = null;
			if (go.GetComponent<DisplayNumbers>() != null)
			{
				number = Number(Enumerable.Range(0, 10).Select(i => go.transform.Find("Digit" + (9 - i))).Where(t => t != null).Select(t => t.gameObject));
			}
			else if (go.GetComponent<TextureNum>() != null)
			{
				number = Number(go.GetComponent<TextureNum>().digitTexture.Select(t => t.gameObject));
			}
			if (number != null) report.Append("  " + Path(go) + " = " + number + "\n");
		}
		foreach (GameObject go in Engine.Objects.Where(g => Visible(g) && g.tag != "Digit" && g.tag != "Comma" && g.transform.parent?.GetComponent<TextureNum>() == null))
		{
			report.Append("  [" + Path(go) + "] " + (go.guiTexture.texture != null ? go.guiTexture.texture.name : "-") + "\n");
		}
		foreach (string label in earlierLabels) report.Append("  label (earlier): " + label + "\n");
		earlierLabels.Clear();
		foreach (string label in GUI.labels) report.Append("  label: " + label + "\n");
		foreach (string answer in storeAnswers) report.Append("  store: " + answer + "\n");
		storeAnswers.Clear();
		foreach (string url in Application.openedURLs) report.Append("  opened: " + url + "\n");
		if (Application.quit) report.Append("  quit\n");
		return report.ToString();
	}
}
