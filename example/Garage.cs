// The garage scene: every garage script of the game with the child objects each one looks up,
// the kept IronSlaysMain (with the starting purse) and ItemMallManager, and the catalogue.
using System;
using UnityEngine;
using static Build;

public static class Garage
{
	/// <summary>
	/// KeptObjects copies these into IronSlaysMain as its startMoney and startEnegy.
	/// </summary>
	public const int startMoney = 3000, startEnegy = 3;

	// The kept objects, as the garage makes them; a copy made again destroys itself or, for the
	// item mall, takes the old one's place.
	public static GameObject KeptObjects(string payMethod)
	{
		// Tagged "IronSlaysMain" because StartStage.Start finds it with FindWithTag under that
		// tag.
		IronSlaysMain main = Object("IronSlaysMain", null, "IronSlaysMain").AddComponent<IronSlaysMain>();
		main.startMoney = startMoney;
		main.startEnegy = startEnegy;
		// The item mall sits on an object named "StartFactory". Create adds StartFactory and
		// StoreKitGUIManager to this same object, so the three share it.
		ItemMallManager mall = Object("StartFactory").AddComponent<ItemMallManager>();
		// A null payMethod means CM. Otherwise Enum.Parse matches the name ignoring case, so "cm"
		// gives CM, and a name that is not in AndroidPayMethod throws ArgumentException.
		mall.androidPayMethod = payMethod == null ? ItemMallManager.AndroidPayMethod.CM : (ItemMallManager.AndroidPayMethod)Enum.Parse(typeof(ItemMallManager.AndroidPayMethod), payMethod, true);
		mall.mmPayAppId = "APPID";
		mall.mmPayAppKey = "APPKEY";
		// Returns the mall's object, not IronSlaysMain's.
		return mall.gameObject;
	}

	public static void Create(string payMethod)
	{
		// Restarts the cell count so placement begins at the top-left. With 12 columns of 40 by
		// 24, the first GUI texture sits at (0, 0) and the thirteenth at (0, 24).
		Reset();
		Object("MainCamera", null, "MainCamera").AddComponent<Camera>();
		GameObject factory = KeptObjects(payMethod);
		factory.AddComponent<StartFactory>();
		factory.AddComponent<StoreKitGUIManager>();
		// Makes the object named "RobotSelection" that StartStage.Start finds by name.
		Catalogue.Create();
		GameObject sound = Object("SoundControl");
		sound.AddComponent<AudioSource>();
		sound.AddComponent<SoundControl>();

		// The open screen.
		Button<StartButton>("StartButton");
		Button<AchievementButton>("AchievementButton");
		Button<ExitButton>("ExitButton");
		// The buy button and the CM logo below each get a hideBuyButton with opposite flags set:
		// _hideWhenCM here, _showWhenCM there.
		Button<BuyFullVerButton>("BuyFullVerButton").gameObject.AddComponent<hideBuyButton>()._hideWhenCM = true;
		Button<DicussButton>("DicussButton");
		Button<GCShowAchievementButton>("GCShowAchievementButton");
		Shown("Logo");
		GameObject cm = Shown("CMLogo");
		cm.AddComponent<cmlogo>()._t = Texture("cm-logo");
		cm.AddComponent<hideBuyButton>()._showWhenCM = true;
		GameObject quit = Shown("QuitGamePane");
		quit.AddComponent<QuitGamePane>();
		PaneButton("QuitYesButton", quit.transform, "Yes");
		PaneButton("QuitNoButton", quit.transform, "No");

		// The achievement screen: two achievements, and a third row past them.
		Shown("AchievementTitle").AddComponent<AchievementTitle>();
		Shown("AchDisplayItem").AddComponent<AchDisplayItem>();
		for (int id = 0; id < 3; id++)
		{
			// Every slot gets children named AchDesc, AchIcon and AchStatus. The names repeat
			// under each slot, so only the parent tells them apart.
			GameObject slot = Shown("AchDisplaySlot" + id);
			AchDisplaySlot script = slot.AddComponent<AchDisplaySlot>();
			script.id = id;
			script.achieved = Textures("not-achieved", "achieved");
			Shown("AchDesc", slot.transform);
			Shown("AchIcon", slot.transform);
			Shown("AchStatus", slot.transform);
		}

		// The robot menu and the part menus.
		Shown("ChooseRobotLabel").AddComponent<ChooseRobotLabel>();
		Shown("ChooseRobotBg").AddComponent<ChooseRobotBg>().isTitle = true;
		Shown("ChooseRobotSubBg").AddComponent<ChooseRobotBg>();
		Shown("FactoryNameDisplay").AddComponent<FactoryNameDisplay>();
		Button<ChooseBodyButton>("ChooseBodyButton");
		Button<ChooseBoosterButton>("ChooseBoosterButton");
		Button<ChooseMainWeaponButton>("ChooseMainWeaponButton");
		Button<ChooseSubWeaponAButton>("ChooseSubWeaponAButton");
		Button<ChooseSubWeaponBButton>("ChooseSubWeaponBButton");
		Button<ChooseCoreButton>("ChooseCoreButton");
		Button<BackButton>("BackButton");
		GameObject attr = Object("AttrDisplay");
		attr.AddComponent<AttrDisplay>().labelTexture = StatLabels();
		// Builds LabelSlot1 to LabelSlot3, each with a three-digit EngAttrNum1-1 to EngAttrNum3-1
		// beside it.
		for (int i = 1; i <= 3; i++)
		{
			Shown("LabelSlot" + i, attr.transform);
			Numbers("EngAttrNum" + i + "-1", attr.transform, 3);
		}
		Numbers("LevelDisplay", null, 2).gameObject.AddComponent<LevelDisplay>();
		GameObject cost = Object("EnegyCost");
		// EnegyCost only switches its children's active flag, so the icon starts inactive, not disabled.
		Shown("EnegyIcon", cost.transform).active = false;
		cost.AddComponent<EnegyCost>();
		GameObject bar = Object("BarPoints");
		// AddComponent runs Awake at once, and the three points are made before BarPoints is
		// added, so they already exist when its Awake runs.
		for (int i = 0; i < 3; i++) Shown("BarPoint" + i, bar.transform).AddComponent<CustomGUITexture>();
		bar.AddComponent<BarPoints>();
		Button<BuyButton>("BuyButton").cantBuyTexture = Texture("cant-buy");
		Button<LevelButton>("LevelButton").cantLevelUpTexture = Texture("cant-level-up");
		Button<EquipButton>("EquipButton").equippedTexture = Texture("equipped");
		Shown("BuyConfirmLabel").AddComponent<BuyConfirmLabel>();
		Button<BuyYesButton>("BuyYesButton");
		Button<BuyNoButton>("BuyNoButton");
		Object("CostLabel").AddComponent<CostLabel>();
		GameObject achievementCost = Object("AchievementCost");
		// Both children start with their GUI texture switched off.
		Hidden("AchCostIcon", achievementCost.transform);
		Hidden("AchCostDesc", achievementCost.transform);
		achievementCost.AddComponent<AchievementCost>();
		BuyPane();
		Pane<EquipPane>("EquipPane", "Label", "YesButton", "NoButton").labelTexture = Textures("equip-robot?", "equip-part?");
		// This pane reuses the names QuitYesButton and QuitNoButton from the quit pane, under a
		// different parent.
		Pane<ItemmallConfirmPane>("ItemmallConfirmPane", "Label", "QuitYesButton", "QuitNoButton");
		Pane<ItemmallBuyPane>("ItemmallBuyPane", "Label", "YesButton", "NoButton").labelList = Textures("buy-energy?", "unlock-map?", "buy-money?");

		// The map screen.
		Shown("ChooseMapTitle").AddComponent<ChooseMapTitle>();
		// Three earth textures and, on the next object, three point positions, one for each
		// texture name.
		Shown("EarthIcon").AddComponent<EarthIcon>().earthTextures = Textures("earth-jungle", "earth-seabase", "earth-frontline");
		GameObject point = Shown("EarthPoint");
		point.AddComponent<CustomGUITexture>();
		point.AddComponent<EarthPoint>().pos = new[] { new Vector2(100, 40), new Vector2(200, 60), new Vector2(300, 80) };
		Shown("EarthLight").AddComponent<EarthLight>();
		GameObject progress = Object("MapStageProgress");
		TextureNumber("Num", progress.transform);
		progress.AddComponent<MapStageProgress>();
		// Only SeaBase and FrontLine get an unlock prompt. Its object is named from the enum, such
		// as "unlockMapSeaBase", and starts hidden, with both prompt textures set.
		foreach (StartFactory.ChooseMapType map in new[] { StartFactory.ChooseMapType.SeaBase, StartFactory.ChooseMapType.FrontLine })
		{
			unlockMap prompt = Hidden("unlockMap" + map, null, "blank").AddComponent<unlockMap>();
			prompt.mapType = map;
			prompt.unlockSeaBase = Texture("unlock-seabase-prompt");
			prompt.unlockFrontLineBase = Texture("unlock-frontline-prompt");
		}
		GameObject unlock = Object("unlockStage");
		Shown("UnlockStageLabel", unlock.transform);
		PaneButton("UnlockMapStageBtn", unlock.transform, "Buy");
		unlock.AddComponent<unlockStage>();

		// The auto-aim screen.
		Shown("ChooseAutoAimTitle").AddComponent<ChooseAutoAimTitle>();
		// The two AutoAimButton copies differ only in on.
		Button<AutoAimButton>("AutoAimOn").on = true;
		Button<AutoAimButton>("AutoAimOff").on = false;
	}

	public static Texture[] StatLabels()
	{
		// Each call makes new textures, so AttrDisplay and NewBuyPane each get their own six.
		return Textures("armor", "power", "speed", "slot", "sword", "level");
	}

	// A pane with its label and Yes and No buttons.
	public static T Pane<T>(string name, string label, string yes, string no) where T : Component
	{
		// The component is added last, so the label and buttons already exist when its Awake runs.
		GameObject pane = Object(name);
		Shown(label, pane.transform);
		PaneButton(yes, pane.transform, "Yes");
		PaneButton(no, pane.transform, "No");
		return pane.AddComponent<T>();
	}

	static void BuyPane()
	{
		GameObject pane = Object("NewBuyPane");
		pane.AddComponent<AudioSource>();
		PaneButton("OKButton", pane.transform, "OK");
		PaneButton("BackButton", pane.transform, "Back");
		foreach (string name in new[] { "LabelSlot1", "LabelSlot2", "LabelSlot3", "LevelUp1", "LevelUp2", "LevelUp3", "SlotTip", "BuyConfirmLabel", "UpgradeConfirmLabel", "LevelAttrLabel" })
		{
			Shown(name, pane.transform);
		}
		// These are six three-digit displays, and MoneyCost keeps the default seven digits. The
		// EnegyCost made next is a child of NewBuyPane and is separate from the top-level
		// EnegyCost object.
		foreach (string name in new[] { "attrNum1-1", "attrNum1-2", "attrNum2-1", "attrNum2-2", "attrNum3-1", "attrNum3-2" }) Numbers(name, pane.transform, 3);
		Numbers("MoneyCost", pane.transform);
		Numbers("EnegyCost", pane.transform, 2);
		NewBuyPane buyPane = pane.AddComponent<NewBuyPane>();
		buyPane.labelTexture = StatLabels();
		buyPane.audioClip = new[] { new AudioClip(), new AudioClip() };
	}
}
