/*
 * Drives the garage scene through Host text commands and checks the text report, the public fields
 * of its components and the saved PlayerPrefs keys. Every test starts from Fresh.Scene, so money
 * starts at 3000 and energy at 2, and purchases fail until PaymentStandIn.answerPaid is set. Most
 * money checks below are differences from that 3000. The pay method passed to Fresh.Scene decides
 * which logo, buttons and store path appear. SceneTest also fails a test when a script logged an
 * error during it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GarageTests : SceneTest
{
	/// <summary>
	/// Looks the factory up by object name on each call, so it always reflects the scene loaded at
	/// that moment.
	/// </summary>
	static StartFactory Factory() { return Fresh.Get<StartFactory>("StartFactory"); }

	[Fact]
	public void AchievementScreenShowsEachRowAndHidesOnePastTheArray()
	{
		Host host = Fresh.Scene("garage");
		string report = host.Run("tap AchievementButton");
		Assert.Contains("[AchDisplaySlot0/AchIcon] ach0-icon", report);
		Assert.Contains("[AchDisplaySlot1/AchStatus] not-achieved", report);
		// Slots 0 and 1 hold the achievement array's entries; slot 2 lies one past the end and
		// must be absent from the report rather than shown empty.
		Assert.DoesNotContain("AchDisplaySlot2/", report);
		// Tapping the title closes the screen and returns the factory to its Open state.
		Assert.Contains("factory Open", host.Run("tap AchievementTitle"));
	}

	[Theory]
	[InlineData("CM", true, false)]
	[InlineData("MMPAY_UNICOM_VAC", false, true)]
	[InlineData("UNICOM_VAC", false, true)]
	public void OpenScreenFollowsThePayMethod(string payMethod, bool cmLogo, bool fullVersion)
	{
		Host host = Fresh.Scene("garage", payMethod);
		string report = host.Run("frames 1");
		// The InlineData rows set out the split: only CM shows the CM logo, and only the two other
		// methods show the full-version button.
		Assert.Equal(cmLogo, report.Contains("[CMLogo] cm-logo"));
		Assert.Equal(fullVersion, report.Contains("[BuyFullVerButton]"));
		// The report writes an indented quit line when the application quits.
		Assert.Contains("  quit", host.Run("tap ExitButton"));
	}

	[Fact]
	public void EscapeAsksBeforeQuittingOrQuitsThroughCM()
	{
		Host host = Fresh.Scene("garage", "MMPAY_UNICOM_VAC");
		// With this pay method Escape opens a confirmation pane instead of quitting.
		Assert.Contains("[QuitGamePane/QuitYesButton]", host.Run("key Escape"));
		string report = host.Run("tap QuitGamePane/QuitNoButton");
		// No closes the pane and leaves the main menu with its StartButton.
		Assert.DoesNotContain("QuitGamePane", report);
		Assert.Contains("[StartButton]", report);
		Assert.Contains("  quit", host.Run("key Escape", "tap QuitGamePane/QuitYesButton"));
		// Under CM the same key quits at once, with no pane.
		Assert.Contains("  quit", Fresh.Scene("garage", "CM").Run("key Escape"));
	}

	[Fact]
	public void StorePagesAndGameCenterOnlyOnTheIPhone()
	{
		Host host = Fresh.Scene("garage", "MMPAY_UNICOM_VAC");
		Assert.DoesNotContain("DicussButton", host.Run("tap BuyFullVerButton"));
		// Application.openedURLs collects each URL opened; on Android the full-version button
		// opens one store page and the discuss button is absent.
		Assert.Equal(new[] { "http://itunes.com/apps/armorslays/" }, Application.openedURLs);

		// Open clears openedURLs, which is why Single below finds only the link opened on the
		// iPhone.
		Application.platform = RuntimePlatform.IPhonePlayer;
		host.Open("garage", "MMPAY_UNICOM_VAC");
		// The counter is read first because it is static and earlier tests may already have raised
		// it.
		int shown = GameCenterBinding.achievementsShown;
		host.Run("tap DicussButton", "tap GCShowAchievementButton", "tap GCShowAchievementButton");
		Assert.StartsWith("itms-apps://", Application.openedURLs.Single());
		// Two taps on the achievements button raise the counter by one only.
		Assert.Equal(shown + 1, GameCenterBinding.achievementsShown);
	}

	[Fact]
	public void RobotMenuOpensPartsBySlotsAndBackStepsOut()
	{
		Host host = Fresh.Scene("garage");
		// Factory states show as "ChooseRobot/<part>": the core button leaves the state Undefined,
		// while sub weapon B opens its own menu.
		Assert.Contains("factory ChooseRobot/Undefined", host.Run("tap StartButton"));
		Assert.Contains("ChooseRobot/Undefined", host.Run("tap ChooseCoreButton"));
		Assert.Contains("ChooseRobot/SubWeaponB", host.Run("tap ChooseSubWeaponBButton"));
		// Back from a part menu returns to the robot menu and a second Back reaches Open; Escape
		// on the robot menu does the same in one step.
		Assert.Contains("ChooseRobot/Undefined", host.Run("tap BackButton"));
		Assert.Contains("factory Open", host.Run("tap BackButton"));
		Assert.Contains("factory Open", host.Run("tap StartButton", "key Escape"));
	}

	[Fact]
	public void BuyingAPartPaysItsCostAndGivesLevelOne()
	{
		Host host = Fresh.Scene("garage");
		// The energy icon marks a part whose price includes energy; the first body shows it.
		Assert.Contains("[EnegyCost/EnegyIcon]", host.Run("tap StartButton", "tap ChooseBodyButton"));
		string report = host.Run("swipe left", "tap BuyButton");
		// The second body, reached by swiping left, has no energy cost; its price is 1000 money.
		Assert.DoesNotContain("EnegyIcon", report);
		Assert.Contains("NewBuyPane/MoneyCost = 1000", report);
		report = host.Run("tap NewBuyPane/OKButton");
		// 3000 - 1000 = 2000 money, with energy untouched at 2.
		Assert.Contains("money 2000, energy 2", report);
		Assert.Contains("LevelDisplay = 1", report);
		// Buying sets level 1 and shows this body's attribute of 40; swiping back shows the first
		// body's 20 and its energy icon again.
		Assert.Contains("AttrDisplay/EngAttrNum1-1 = 40", report);
		Assert.Equal(1, Factory().getItemLevel(1));
		report = host.Run("swipe right");
		Assert.Contains("AttrDisplay/EngAttrNum1-1 = 20", report);
		Assert.Contains("[EnegyCost/EnegyIcon]", report);
		// Returning to the bought body makes the Back below raise the equip pane for it.
		host.Run("swipe left");

		// No skips equipping; the booster bought next goes through BuyYesButton instead of
		// NewBuyPane and costs 500, so 2000 - 500 = 1500.
		report = host.Run("tap BackButton", "tap EquipPane/NoButton", "tap ChooseBoosterButton", "swipe right", "tap BuyButton", "tap BuyYesButton");
		Assert.Contains("money 1500, energy 2", report);
		Assert.Contains("[EquipButton] EquipButton", report);
	}

	[Fact]
	public void TooLittleMoneyOffersMoneyWhichAPaidPurchaseAdds()
	{
		Host host = Fresh.Scene("garage", "MMPAY_UNICOM_VAC");
		// A main weapon upgrade with only 3000 money opens the money offer pane instead of buying.
		string report = host.Run("tap StartButton", "tap ChooseMainWeaponButton", "tap LevelButton", "tap NewBuyPane/OKButton");
		Assert.Contains("[ItemmallBuyPane/Label] buy-money?", report);
		Assert.Contains("store: purchase failed com.albelix.armorslays.buymoney150000", host.Run("tap ItemmallBuyPane/YesButton"));
		// The unpaid store answer leaves money unchanged.
		Assert.Equal(3000, IronSlaysMain.money);

		com.albelix.PaymentStandIn.answerPaid = true;
		host.Run("tap LevelButton", "tap NewBuyPane/OKButton", "tap ItemmallBuyPane/YesButton");
		// A paid answer adds 150000: 3000 + 150000 = 153000; the retried upgrade then costs 5000,
		// leaving 148000.
		Assert.Equal(153000, IronSlaysMain.money);
		Assert.Contains("money 148000, energy 2", host.Run("tap LevelButton", "tap NewBuyPane/OKButton"));
	}

	[Fact]
	public void UpgradingRaisesTheLevelUntilTheTopShowsNoCost()
	{
		Host host = Fresh.Scene("garage");
		string report = host.Run("tap StartButton", "tap ChooseBoosterButton", "tap LevelButton");
		// The upgrade pane previews attribute 3 for the booster's next level.
		Assert.Contains("NewBuyPane/attrNum2-2 = 3", report);
		report = host.Run("tap NewBuyPane/OKButton");
		Assert.Contains("LevelDisplay = 2", report);
		// 3000 - 2200 = 800 paid for the upgrade.
		Assert.Contains("money 2200, energy 2", report);
		report = host.Run("tap LevelButton");
		// At the booster's top level the pane still shows the attribute label but no money cost.
		Assert.Contains("[NewBuyPane/LevelAttrLabel]", report);
		Assert.DoesNotContain("MoneyCost", report);
		Assert.Contains("[ChooseCoreButton] ChooseCoreButton-touched", host.Run("tap NewBuyPane/BackButton", "tap BackButton"));

		// With fewer bodies than sub weapons, a sub weapon past the last body still shows its costs.
		RobotSelection selection = Fresh.Get<RobotSelection>("RobotSelection");
		selection.attrBodyArray = selection.attrBodyArray.Take(1).ToArray();
		// Buying the second sub weapon A costs 700 and upgrading it costs 900.
		Assert.Contains("NewBuyPane/MoneyCost = 700", host.Run("tap ChooseSubWeaponAButton", "swipe left", "tap BuyButton"));
		Assert.Contains("NewBuyPane/MoneyCost = 900", host.Run("tap NewBuyPane/OKButton", "tap EquipButton", "tap LevelButton"));
	}

	[Fact]
	public void LeavingABoughtPartAsksToEquipItAndASmallerBoosterEmptiesSlots()
	{
		Host host = Fresh.Scene("garage");
		// Buys the second booster without equipping it.
		host.Run("tap StartButton", "tap ChooseBoosterButton", "swipe left", "tap BuyButton", "tap NewBuyPane/OKButton");
		Assert.Contains("[EquipPane/Label] equip-part?", host.Run("tap BackButton"));
		Assert.Contains("ChooseRobot/Undefined", host.Run("tap EquipPane/YesButton"));
		RobotSelection selection = Fresh.Get<RobotSelection>("RobotSelection");
		// Equipping booster 1 keeps sub weapon A at 0 and sets sub weapon B and the core to -1.
		Assert.Equal(new[] { 1, 0, -1, -1 }, new[] { selection.GetBoosterId(), selection.GetSubWeaponAId(), selection.GetSubWeaponBId(), selection.GetCoreId() });
		// The choice is saved under "Equip" plus the list name.
		Assert.Equal(1, PlayerPrefs.GetInt("Equip" + IronSlaysMain.SavedType.BoosterList));

		host.Run("tap ChooseBodyButton", "swipe left", "tap BuyButton", "tap NewBuyPane/OKButton", "tap BackButton");
		Assert.Contains("ChooseRobot/Undefined", host.Run("tap EquipPane/NoButton"));
		// Declining leaves body 0 equipped even though body 1 is owned.
		Assert.Equal(0, selection.GetBodyId());
	}

	[Theory]
	[InlineData("CM")]
	[InlineData("MMPAY_UNICOM_VAC")]
	public void ItemMallPartIsRequestedThroughThePayMethodAndStaysLockedUnpaid(string payMethod)
	{
		Host host = Fresh.Scene("garage", payMethod);
		string report = host.Run("tap StartButton", "tap ChooseMainWeaponButton", "swipe left", "tap BuyButton");
		// For both pay methods, item-mall parts go through a confirmation pane and then the store.
		Assert.Contains("[ItemmallConfirmPane/QuitYesButton]", report);
		Assert.Contains("store: purchase failed com.albelix.armorslays.equip0", host.Run("tap ItemmallConfirmPane/QuitYesButton"));
		// An unpaid answer leaves item 1 locked.
		Assert.False(Factory().IsEnabled(1));

		com.albelix.PaymentStandIn.answerPaid = true;
		host.Run("tap BuyButton", "tap ItemmallConfirmPane/QuitYesButton");
		Assert.True(Factory().IsEnabled(1));
		Assert.Contains("[EquipButton] EquipButton", host.Run("frames 1"));
		// After reloading, the garage shows the paid part through achievement 0 and a saved level
		// of 1 under the CoreList key for index 1.
		Application.LoadLevel("garage");
		Assert.Contains("[AchDisplaySlot0/AchStatus] achieved", host.Run("frames 1", "tap AchievementButton"));
		Assert.Equal(1, PlayerPrefs.GetInt("Level" + IronSlaysMain.SavedType.CoreList + 1));
	}

	[Fact]
	public void MapSwipesFollowAndOnlyUnlockedMapsGoOn()
	{
		Host host = Fresh.Scene("garage", "MMPAY_UNICOM_VAC");
		string report = host.Run("tap StartButton", "tap StartButton");
		// Map stage progress starts at 1 on the jungle.
		Assert.Contains("MapStageProgress/Num = 1", report);
		Assert.Contains("[EarthIcon] earth-jungle", report);
		report = host.Run("swipe left");
		// The sea base is locked: its prompt and unlock button show, and StartButton is hidden.
		Assert.Contains("[unlockMapSeaBase] unlock-seabase-prompt", report);
		Assert.Contains("[unlockStage/UnlockMapStageBtn]", report);
		Assert.DoesNotContain("[StartButton]", report);
		// The map pointer moves to the sea base position.
		Assert.Equal(new Rect(200, -124, 64, 64), Fresh.Get<GUITexture>("EarthPoint").pixelInset);
		report = host.Run("swipe left");
		Assert.Contains("[unlockMapFrontLine] unlock-frontline-prompt", report);
		// The front line is locked too but offers no unlock button.
		Assert.DoesNotContain("UnlockMapStageBtn", report);
		Assert.Contains("map FrontLine", host.Run("swipe left", "swipe right"));

		// Back on the sea base, the unlock goes through the money store pane.
		host.Run("swipe right", "tap UnlockMapStageBtn");
		Assert.Contains("store: purchase failed com.albelix.armorslays.unlockstage", host.Run("tap ItemmallBuyPane/YesButton"));
		com.albelix.PaymentStandIn.answerPaid = true;
		report = host.Run("tap UnlockMapStageBtn", "tap ItemmallBuyPane/YesButton");
		// A paid unlock adds 80000 to the 3000, marks the jungle as finished and brings
		// StartButton back.
		Assert.Contains("money 83000", report);
		Assert.True(Fresh.Get<IronSlaysMain>("IronSlaysMain").IsGameFinished(RobotSelection.AchMapType.Jungle));
		Assert.Contains("[StartButton]", report);
		// Start now proceeds to the auto-aim choice.
		Assert.Contains("ChooseAutoAim", host.Run("tap StartButton"));
	}

	[Fact]
	public void AutoAimChoiceGoesWithTheMapToTheStage()
	{
		Host host = Fresh.Scene("garage");
		// Three StartButton taps reach the auto-aim choice, with AutoAimOn selected at first.
		Assert.Contains("[AutoAimOn] AutoAimOn-touched", host.Run("tap StartButton", "tap StartButton", "tap StartButton"));
		Assert.Contains("auto aim off", host.Run("tap AutoAimOff"));
		// The Off choice goes with the map to the stage, whose Player then has AutoAim disabled.
		Assert.Contains("scene: stage, stage 1 Start", host.Run("tap StartButton"));
		Assert.False(GameObject.FindWithTag("Player").GetComponent<AutoAim>().enabled);
		// Two Escapes return to the garage, and the Off choice is still selected on the way back
		// in.
		Assert.Contains("[AutoAimOff] AutoAimOff-touched", host.Run("key Escape", "key Escape", "tap StartButton", "tap StartButton", "tap StartButton"));
	}

	[Fact]
	public void MusicFollowsTheFlagCMReports()
	{
		Assert.Contains("music on", Fresh.Scene("garage", "CM").Run("frames 1"));
		// The first call resets the plug-ins. A new Host opens the second scene because
		// Fresh.Scene sets backgroundMusic back to true; this way Open reads the false flag.
		Fresh.Scene("garage", "MMPAY_UNICOM_VAC");
		com.albelix.unitycm.UnityCMPlugin.backgroundMusic = false;
		Host host = new Host();
		host.Open("garage", "CM");
		// The CM flag turns music off and clears GameConfig.IS_ENABLE_MUSIC.
		Assert.Contains("music off", host.Run("frames 1"));
		Assert.False(GameConfig.IS_ENABLE_MUSIC);
	}

	[Fact]
	public void BuyAndUpgradeCodesTellWhatIsShort()
	{
		Host host = Fresh.Scene("garage");
		host.Run("tap StartButton", "tap ChooseBodyButton");
		StartFactory factory = Factory();
		Assert.False(factory.CanBuy(true));
		// Code 2 means allowed. With false, -4 means short of energy, -3 short of money and -2
		// short of both (599 is below the 600 price). With true the energy check is skipped.
		Assert.Equal(2, factory.CanBuyOrUpgrade(false));
		IronSlaysMain.enegy = 0;
		Assert.Equal(-4, factory.CanBuyOrUpgrade(false));
		Assert.Equal(2, factory.CanBuyOrUpgrade(true));
		IronSlaysMain.money = 599;
		Assert.Equal(-2, factory.CanBuyOrUpgrade(false));
		IronSlaysMain.enegy = 1;
		Assert.Equal(-3, factory.CanBuyOrUpgrade(false));
		IronSlaysMain.money = 1000;
		// The body costs 600 money and 1 energy: 1000 - 600 = 400 and 1 - 1 = 0.
		factory.BuyItem();
		Assert.Equal(new[] { 400, 0 }, new[] { IronSlaysMain.money, IronSlaysMain.enegy });
		// Once the item has no next level the code is -1, and getBuyItemLevel reads 3 for it.
		Assert.Equal(-1, factory.CanBuyOrUpgrade(false));
		Assert.False(factory.isItemHasNextLevel(0));
		Assert.Equal(3, factory.getBuyItemLevel(0));

		host.Run("swipe right");
		// Swiping right selects id 1.
		Assert.Equal(1, factory.GetCurSelectionId());
		Assert.True(factory.CanBuy(true));
		Assert.False(factory.CanBuy(false));
		// A body item is no achievement item (-1); under the core state, item 1 is achievement
		// item 0, cannot be bought and shows the achievement icon as its cost.
		Assert.Equal(-1, factory.IsAchItem(1));
		Assert.Equal(0, factory.getItemLevel(5));

		factory.SetChooseRobotState(StartFactory.ChooseRobotState.Core);
		host.Run("swipe left");
		Assert.Equal(0, factory.IsAchItem(1));
		Assert.False(factory.CanBuy(true));
		Assert.Equal(-1, factory.CanBuyOrUpgrade(true));
		Assert.Contains("[AchievementCost/AchCostIcon] ach0-icon", host.Run("frames 1"));
	}

	[Fact]
	public void StageCanOpenTheGarageOnTheBodyMenu()
	{
		Host host = Fresh.Scene("stage");
		// The static flag makes Escape open the garage straight on the body menu and is cleared
		// once used.
		StartFactory._forceChooseRobotBody = true;
		Assert.Contains("factory ChooseRobot/Body", host.Run("key Escape"));
		Assert.False(StartFactory._forceChooseRobotBody);
		Assert.Contains("factory ChooseRobot/Undefined", host.Run("tap BackButton"));
	}
}
