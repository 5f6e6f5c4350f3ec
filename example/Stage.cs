// The stage scene: every battle script of the game with the child objects each one looks up, the
// player's robot with its bones, a mob robot, an enemy, spawn and drop-down points, the HUD and
// the panes. Started directly, it makes the kept objects as the garage does.
using UnityEngine;
using static Build;

public static class Stage
{
	/// <summary>
	/// The bone chain runs from the model's root to the gun tip: index 7 is the right hand and
	/// index 8 is GunTip01.
	/// </summary>
	static readonly string[] handPath = { "Bip001", "Bip001 Pelvis", "Bip001 Spine", "Bip001 Neck", "Bip001 R Clavicle", "Bip001 R UpperArm", "Bip001 R Forearm", "Bip001 R Hand", "GunTip01" };
	/// <summary>
	/// The left arm, made under the neck beside the right clavicle.
	/// </summary>
	static readonly string[] armPath = { "Bip001 L Clavicle", "Bip001 L UpperArm", "Bip001 L Forearm" };

	public static void Create(string payMethod)
	{
		Reset();
		Object("MainCamera", null, "MainCamera").AddComponent<Camera>();
		// A null item mall instance means no kept objects exist yet, as when the stage is opened
		// without the garage. Checking first keeps a second set from being made when they already
		// exist.
		if (ItemMallManager.Instance() == null)
		{
			Garage.KeptObjects(payMethod);
		}
		// The mob below is armed with this catalogue's first main weapon and first booster.
		RobotSelection selection = Catalogue.Create();
		GameObject stage = Object("StartStage");
		stage.AddComponent<StartStage>();
		SceneWaveData waves = stage.AddComponent<SceneWaveData>();
		// Stage 3 falls in both entries' ranges. Only the second entry sets a maximum spawn count.
		waves._stageWaveDataArray = new[] { new StageWaveData { _stageBegin = 1, _stageEnd = 3 }, new StageWaveData { _stageBegin = 3, _stageEnd = 3, _maxSpawnCount = 1 } };

		// The HUD.
		TextureNumber("EnergyNum", null);
		Shown("NewHPBar").AddComponent<NewHPBar>();
		Shown("BossLabel").AddComponent<BossLabel>();
		GameObject changeGun = Shown("ButtonChangeGun");
		changeGun.AddComponent<CustomGUITexture>();
		changeGun.AddComponent<ButtonChangeGun>();
		Button<PauseButton>("PauseButton");
		Shown("PauseLabel").AddComponent<PauseLabel>();
		GameObject pause2 = Shown("Pause2Label");
		pause2.AddComponent<CustomGUITexture>();
		Pause2Label prompt = pause2.AddComponent<Pause2Label>();
		prompt.textures = Textures("restart-prompt", "quit-prompt");
		// The rects pair with the prompt textures by index: restart sits at (100, 100) and quit 30
		// pixels below it.
		prompt.rects = new[] { new Rect(100, 100, 80, 20), new Rect(100, 130, 80, 20) };
		Button<QuitButton>("QuitButton");
		Button<RestartButton>("RestartButton");
		Shown("FiringStick").AddComponent<Joystick>();
		SlotTextures slots = Object("SlotTextures").AddComponent<SlotTextures>();
		// The missile and laser entries differ only in their textures. Both use the same two
		// positions.
		slots.slotTextures = new[] {
			new SlotTextures.SlotTexture { gunType = Gun.GunType.Missile, textures = Textures("missile-ready", "missile-recovering", "missile-full"), pos = new[] { new Vector2(10, 290), new Vector2(440, 290) } },
			new SlotTextures.SlotTexture { gunType = Gun.GunType.Laser, textures = Textures("laser-ready", "laser-recovering", "laser-full"), pos = new[] { new Vector2(10, 290), new Vector2(440, 290) } },
		};
		// The player's shooting scripts find these gauges by name further down, so they must exist
		// first. Scenes.Battle looks them up by the same names.
		Shown("SlotCDL").AddComponent<SlotCD>();
		Shown("SlotCDR").AddComponent<SlotCD>();
		Object("ShoulderGunCDLabel").AddComponent<ShoulderGunCDLabel>();
		Object("ShoulderGunRCDLabel").AddComponent<ShoulderGunRCDLabel>();
		Object("PlayerScores").AddComponent<PlayerScores>();
		Object("Terrain").AddComponent<DetectTerrain>();
		GameObject effect = Object("DestroyEffect");
		// The spark is made before DestroyEffect is added, so the child is already there when the
		// component arrives.
		Object("Spark", effect.transform);
		effect.AddComponent<DestroyEffect>();

		// The player's robot: named "Shooting", as the equip scripts look it up, with its model.
		GameObject player = Object("Shooting", null, "Player");
		Transform hand = Path(player.transform, handPath).parent;
		// Tracing up from GunTip01: hand is the right hand, its fifth ancestor is the spine, and
		// its fourth ancestor, used on the next line, is the neck.
		Transform spine = hand.parent.parent.parent.parent.parent;
		Path(hand.parent.parent.parent.parent, armPath);
		Object("Bip001 Z Booster", spine);
		Object("ShouldergunL", spine);
		Object("ShouldergunR", spine);
		Object("CharHeavyLv2", player.transform);
		player.AddComponent<Animation>();
		player.AddComponent<Player>();
		// FiringStick and both gauges were made in the HUD section, so these finds succeed. Making
		// them after this point would leave the fields null.
		player.AddComponent<Shooting>().firingStick = GameObject.Find("FiringStick");
		player.AddComponent<ShoulderGunShooting>().slotCD = GameObject.Find("SlotCDL");
		player.AddComponent<ShoulderGunRShooting>().slotCD = GameObject.Find("SlotCDR");
		player.AddComponent<Wielding>();
		player.AddComponent<AutoAim>();
		player.AddComponent<EquipGun>();
		player.AddComponent<EquipSword>();
		player.AddComponent<EquipBooster>();
		// The equip scripts come last, once the bones and mount points they look up exist.
		player.AddComponent<EquipShoulderGun>();

		// A mob robot with its own gun and booster, twenty units in front of the player.
		GameObject mob = Object("MobRobot", null, "Enemy");
		mob.transform.position = new Vector3(0, 0, 20);
		Path(mob.transform, handPath);
		// This lookup relies on the chain made on the line above.
		Object("Bip001 Z Booster", mob.transform.Find("Bip001/Bip001 Pelvis/Bip001 Spine"));
		mob.AddComponent<Animation>();
		mob.AddComponent<Mob01>().power = 3;
		mob.AddComponent<MobRobotShooting>();
		mob.AddComponent<MobRobotEquipGun>().gun = selection.attrMainWeaponArray[0].gun;
		mob.AddComponent<MobRobotEquipBooster>().booster = selection.attrBoosterArray[0].booster;
		Enemy1 enemy = Object("Enemy1", null, "Enemy").AddComponent<Enemy1>();
		enemy.MinSpeed = 1;
		enemy.MaxSpeed = 2;

		// Spawning.
		Object("SpawnPoint1", null, "SpawnPoint");
		Object("SpawnPoint2", null, "SpawnPoint");
		Object("SpawnCtrl").AddComponent<SpawnCtrl>();
		for (int i = 1; i <= 3; i++) Object("DropDownPoint" + i, null, "DropDownPoint");
		GameObject crate = Object("Crate", null, "DropDownObject");
		GameObject item = Object("FirePowerItem", null, "DropDownItem");
		SpawnDropDown drop = Object("SpawnDropDown").AddComponent<SpawnDropDown>();
		drop.dropDownSpawnTime = 1;
		drop.maxDropDownCount = 2;
		// The crate and item made above become the prefabs the spawner draws from.
		drop.dropDownObjects = new[] { Engine.MakePrefab(crate) };
		drop.dropDownItems = new[] { Engine.MakePrefab(item) };

		// The panes.
		GameObject result = Object("ResultPane");
		foreach (string name in new[] { "StageClear", "StageFail", "tips" }) Shown(name, result.transform);
		Numbers("original Money", result.transform);
		Numbers("earn Money", result.transform);
		Numbers("final Money", result.transform);
		Numbers("StageNum", result.transform, 2);
		PaneButton("RestartButton", result.transform, "Restart");
		PaneButton("NextButton", result.transform, "Next");
		PaneButton("QuitButton", result.transform, "Quit");
		PaneButton("EnergyButton", result.transform, "Energy");
		result.AddComponent<ResultPane>();
		Garage.Pane<RevivePane>("RevivePane", "Label", "RevivePaneYesButton", "RevivePaneNoButton");
		ItemmallBuyPaneInGame mall = Garage.Pane<ItemmallBuyPaneInGame>("ItemmallBuyPaneInGame", "Label", "YesButton", "NoButton");
		// The pop-up backgrounds and their labels are children of the in-game mall pane.
		foreach (string name in new[] { "PopLargeBg", "PopLargeBgLabel", "PopMediumBg", "PopMediumBgLabel", "PopSmallBg" }) Shown(name, mall.transform);
		mall.gameObject.AddComponent<AudioSource>();
		mall.labelList = new[] { Texture("buy-energy?"), Texture("unlock-map?"), Texture("level-up-robot?") };
		mall.audioClip = new[] { new AudioClip(), new AudioClip() };
	}

	// Makes the chain of child objects named by the path under the parent; returns the last.
	static Transform Path(Transform parent, string[] names)
	{
		// A child that already exists is reused, so a second call on the same parent with the same
		// names adds nothing.
		foreach (string name in names)
		{
			// Transform.Find with a plain name looks only at direct children. The ?? needs it to
			// give null when the child is missing.
			parent = parent.Find(name) ?? Object(name, parent).transform;
		}
		return parent;
	}
}
