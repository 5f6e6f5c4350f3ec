// The scenes of the start, built from the project's own components.
using System;
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Host.Open refuses any scene missing from this list before loading. Program prints the list
	/// in its usage text. Each name has its own case in Build.
	/// </summary>
	public static readonly string[] Names = { "garage", "stage", "kpay", "plasma", "asiapay", "smk", "cmbilling" };

	/// <summary>
	/// Host.Open installs this as the engine's scene builder. payMethod is the second command-line
	/// argument, or null when there is none. Only the garage and the stage use it.
	/// </summary>
	public static void Build(string level, string payMethod)
	{
		switch (level)
		{
			case "garage": Garage.Create(payMethod); break;
			case "stage": Stage.Create(payMethod); break;
			// Each plug-in scene holds only two components: the screen component and the message
			// manager, passed as the two type arguments.
			case "kpay": Sample<gui, KPayPluginMsgManager>(); break;
			case "plasma": Sample<PlasmaSampleGui, PlasmaPluginMsgManager>(); break;
			case "asiapay": Sample<asiapaygui, AsiaPayPluginMsgManager>(); break;
			case "smk": Sample<smkSample, SMKPluginMsgManager>(); break;
			case "cmbilling": CmBilling(); break;
		}
	}

	// A scene's own command; null when it was taken.
	public static string Command(string[] words)
	{
		StartStage stage = Find<StartStage>("StartStage");
		StartStage.StageState state;
		int score = 0;
		// Host.Run sends every command it does not know here. A non-null answer is printed as the
		// problem, and no frames run after it.
		if (words[0] != "stage" || words.Length < 2) return "unknown command " + words[0];
		if (stage == null) return "no stage in this scene";
		// Enum.TryParse also takes a number, so "stage 2" picks the state whose value is 2. The
		// usage text comes back when the state name has the wrong case or the third word is not an
		// integer. Words past the third are ignored.
		if (!Enum.TryParse(words[1], out state) || (words.Length > 2 && !int.TryParse(words[2], out score))) return "stage STATE [SCORE]";
		// Stands in for the battle, which alone reaches these states.
		Player.score = score;
		// Without a third word the score is set to 0, not kept, and it is written before the state
		// changes.
		stage.SetStageState(state);
		return null;
	}

	/// <summary>
	/// Gives null both when no object has the name and when that object lacks a T. Command and
	/// State use this to tell which scene is loaded.
	/// </summary>
	static T Find<T>(string name) where T : Component
	{
		GameObject go = GameObject.Find(name);
		return go != null ? go.GetComponent<T>() : null;
	}

	// What the report adds to the scene's name: the garage's or the stage's state, the purse and,
	// in the stage, the battle.
	public static string State()
	{
		string state = "";
		StartFactory factory = Find<StartFactory>("StartFactory");
		// The factory part also needs "garage" to be the loaded level, so a StartFactory in any
		// other level adds nothing here.
		if (factory != null && Application.loadedLevelName == "garage")
		{
			state += ", factory " + factory.GetFactoryState() + "/" + factory.GetChooseRobotState() + "/" + factory.GetBuyState();
			// The browsing part appears only when the choose-robot state compares above Undefined
			// by its underlying value.
			if (factory.GetChooseRobotState() > StartFactory.ChooseRobotState.Undefined) state += ", browsing part " + factory.GetCurSelectionId() + " (equipped " + factory.GetRobotSelectionCurId() + ")";
			if (factory.GetFactoryState() == StartFactory.FactoryState.ChooseMap) state += ", map " + factory.GetMapType();
			if (factory.GetFactoryState() == StartFactory.FactoryState.ChooseAutoAim) state += ", auto aim " + (factory.GetAutoAim() ? "on" : "off");
			state += ", music " + (GameObject.Find("SoundControl").audio.enabled ? "on" : "off");
		}
		StartStage stage = Find<StartStage>("StartStage");
		if (stage != null)
		{
			state += ", stage " + stage.stage + " " + stage.GetStageState() + ", score " + Player.score + ", time scale " + Time.timeScale;
		}
		// Money and energy are read from IronSlaysMain's static fields. They show in any level
		// holding an object with that tag.
		if (GameObject.FindWithTag("IronSlaysMain") != null) state += ", money " + IronSlaysMain.money + ", energy " + IronSlaysMain.enegy;
		if (stage != null) state += "\n" + Battle();
		return state;
	}

	// The battle's objects: what the player carries, the bullets, the shoulder-gun gauges, the
	// enemy and the crates.
	static string Battle()
	{
		GameObject player = GameObject.FindWithTag("Player");
		// Any object with a Gun, Sword or Booster counts. For example, a clone named G(Clone)
		// under the player's GunTip01 bone reads "G on player GunTip01". One on the mob names the
		// mob's root instead.
		string mounted = string.Join(", ", Engine.Objects.Where(g => g.GetComponent<Gun>() != null || g.GetComponent<Sword>() != null || g.GetComponent<Booster>() != null)
			.Select(g => g.name.Replace("(Clone)", "") + " on " + (g.transform.root.gameObject == player ? "player " : g.transform.root.name + " ") + g.transform.parent.name));
		Bullet[] bullets = Engine.Objects.Select(g => g.GetComponent<Bullet>()).Where(b => b != null).ToArray();
		string battle = "  mounted: " + mounted + "\n  bullets: " + bullets.Length;
		if (bullets.Length > 0)
		{
			// Bullets with the same name, power, heading and target form one group, so three alike
			// read "3 B power 2 at 90 deg". Those aimed at the player add " at the player".
			battle += " (" + string.Join(", ", bullets.GroupBy(b => b.name.Replace("(Clone)", "") + " power " + b.power + " at " + b.transform.rotation.eulerAngles.y + " deg" + (b.targetType == Bullet.BulletTargetType.TARGET_PLAYER ? " at the player" : ""))
				.Select(g => g.Count() + " " + g.Key)) + ")";
		}
		foreach (string side in new[] { "SlotCDL", "SlotCDR" })
		{
			SlotCD slot = Find<SlotCD>(side);
			// Battle runs only when a StartStage exists, and Stage builds both gauges. The
			// cool-down is shown to one decimal, so 2.46 prints as 2.5.
			battle += "\n  " + side + ": " + slot.mode + " " + slot.coolDown.ToString("0.0");
		}
		GameObject enemy = GameObject.Find("Enemy1");
		if (enemy != null) battle += "\n  Enemy1 at " + enemy.transform.position;
		battle += "\n  crates: " + GameObject.FindGameObjectsWithTag("DropDownObject").Length;
		return battle;
	}

	// A plug-in's sample screen and its message manager.
	static void Sample<TScreen, TManager>() where TScreen : Component where TManager : Component
	{
		new GameObject("SampleScreen").AddComponent<TScreen>();
		new GameObject("MsgManager").AddComponent<TManager>();
	}

	// Runs CmBillingAndroid's calls once each and prints their answers.
	static void CmBilling()
	{
		// This runs while the scene is being built, so its lines reach standard output before the
		// first report.
		CmBillingAndroid billing = CmBillingAndroid.Instance;
		billing.InitializeApp();
		Console.WriteLine("InitializeApp()");
		billing.InitializeApp(30);
		Console.WriteLine("InitializeApp(30)");
		Console.WriteLine("GetActivateFlag(\"001\") = " + billing.GetActivateFlag("001"));
		billing.SetActivateFlag("001", true);
		Console.WriteLine("SetActivateFlag(\"001\", true); GetActivateFlag(\"001\") = " + billing.GetActivateFlag("001"));
		Console.WriteLine("IsMusicEnabled() = " + billing.IsMusicEnabled());
		Console.WriteLine("GetBillingResult(\"002\") before billing = " + billing.GetBillingResult("002"));
		billing.RunBillingView(true, false, "002");
		Console.WriteLine("RunBillingView(true, false, \"002\"); GetBillingResult(\"002\") = " + billing.GetBillingResult("002") + " (FAILED is " + CmBillingAndroid.BillingResult.FAILED + ")");
		billing.ExitWithUI();
		Console.WriteLine("ExitWithUI()");
		billing.Exit();
		Console.WriteLine("Exit()");
	}
}
