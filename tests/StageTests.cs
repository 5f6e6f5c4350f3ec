/*
 * Plays the stage scene through Host commands and direct calls, and checks bullets, mounts, the
 * HUD, pause, revive and results. A bullet's power is its gun's own power plus the loadout's
 * attribute sum. The stub clock advances 0.05 seconds per frame, which sets the frame counts used
 * for cool-downs and waits. Several tests change PlayerPrefs and then run "stage Restart" so the
 * stage reads the new save. Payments fail until PaymentStandIn.answerPaid is set.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StageTests : SceneTest
{
	/// <summary>
	/// Finds the player by tag, so it follows a rebuilt player after a restart.
	/// </summary>
	static GameObject Player() { return GameObject.FindWithTag("Player"); }

	static Bullet[] Bullets(Bullet.BulletTargetType target)
	{
		// Keeps each live object whose Bullet is aimed at the given side.
		return Engine.Objects.Select(g => g.GetComponent<Bullet>()).Where(b => b != null && b.targetType == target).ToArray();
	}

	// Equips the second main weapon (the three-way gun) from the save, as the garage would.
	static void EquipSpreadGun(Host host)
	{
		// Clears every equip slot first, so no part from an earlier save remains besides the
		// spread gun.
		foreach (IronSlaysMain.SavedType type in System.Enum.GetValues(typeof(IronSlaysMain.SavedType))) PlayerPrefs.SetInt("Equip" + type, 0);
		PlayerPrefs.SetInt("Equip" + IronSlaysMain.SavedType.MainWeaponList, 1);
		// Level 1 marks main weapon 1 as owned at its first level.
		PlayerPrefs.SetInt("Level" + IronSlaysMain.SavedType.MainWeaponList + 1, 1);
		// The restart makes the stage read the new save.
		host.Run("stage Restart");
	}

	[Fact]
	public void StartMountsTheLoadoutBoughtInTheGarage()
	{
		Host host = Fresh.Scene("garage");
		host.Run("tap StartButton", "tap ChooseSubWeaponAButton", "swipe left", "tap BuyButton", "tap NewBuyPane/OKButton", "tap EquipButton", "tap BackButton");
		// Three StartButton taps reach the stage with the bought laser on sub weapon A.
		string report = host.Run("tap StartButton", "tap StartButton", "tap StartButton");
		Assert.Contains("mounted: rifle on player Bip001 R Hand, sword0 on player Bip001 L Forearm, booster0 on player Bip001 Spine, laserL on player Bip001 Spine, missileR on player Bip001 Spine", report);
		Assert.Contains("[ButtonChangeGun] ButtonChangeGun", report);
		Assert.Contains("EnergyNum = 2", report);
		Assert.Contains("[SlotCDL] laser-ready", report);
		// The left slot sits at x 10.
		Assert.Equal(new Rect(10, 290, 64, 64).x, Fresh.Get<GUITexture>("SlotCDL").pixelInset.x);

		// A robot whose sword is set in the scene but not yet mounted runs without a sword.
		new GameObject("UnmountedRobot").AddComponent<EquipSword>().sword = Fresh.Get<RobotSelection>("RobotSelection").attrMainWeaponArray[0].getSwordProperty().sword;
		host.Run("frames 1");
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void HoldingTheStickFiresTheMainGunAtItsRateAndPower()
	{
		Host host = Fresh.Scene("stage");
		host.Run("frames 10", "hold FiringStick 19");
		// Gun power plus body 10, rifle 8, missiles 5 and 5, core 3.
		Assert.Equal(4, Bullets(Bullet.BulletTargetType.TARGET_ENEMY).Count(b => b.power == 8 + 31));
		// The two missile launchers fire twice each in the same hold.
		Assert.Equal(2 * 2, Bullets(Bullet.BulletTargetType.TARGET_ENEMY).Count(b => b.power == 4 + 31));

		// The left missile raised to level 2 in the garage's save adds its 7 instead of 5.
		PlayerPrefs.SetInt("Level" + IronSlaysMain.SavedType.SubWeaponAList + 0, 2);
		host.Run("stage Restart", "frames 10", "hold FiringStick 19");
		Assert.Equal(4, Bullets(Bullet.BulletTargetType.TARGET_ENEMY).Count(b => b.power == 8 + 33));
	}

	[Fact]
	public void SpreadShotFansOutAndFirePowerDoublesWithSuperBullets()
	{
		Host host = Fresh.Scene("stage");
		EquipSpreadGun(host);
		host.Run("frames 10", "hold FiringStick 1");
		// 29 is the attribute sum with this gun: body 10, missiles 5 and 5, core 3, gun 6. The
		// three shots fan out at -15, 0 and 15 degrees of yaw.
		Assert.Equal(new[] { -15f, 0f, 15f }, Bullets(Bullet.BulletTargetType.TARGET_ENEMY).Where(b => b.power == 6 + 29).Select(b => b.transform.rotation.eulerAngles.y));

		host.Run("stage Restart");
		// The buff is set after the restart so the rebuilt player carries it.
		Player().GetComponent<Player>().buff = StartStage.BuffType.FirePower;
		host.Run("frames 10", "hold FiringStick 1");
		// The FirePower buff doubles the power to 70 and turns every shot into a SuperBullet.
		Assert.Equal(new[] { "SuperBullet(Clone)", "SuperBullet(Clone)", "SuperBullet(Clone)" }, Bullets(Bullet.BulletTargetType.TARGET_ENEMY).Where(b => b.power == (6 + 29) * 2).Select(b => b.name));
	}

	[Fact]
	public void ShoulderGunsDrainTheirGaugeAndRecoverFully()
	{
		Fresh.Scene("stage");
		ShoulderGunShooting left = Player().GetComponent<ShoulderGunShooting>();
		SlotCD slot = Fresh.Get<SlotCD>("SlotCDL");
		// Each shot gets the clock moved one second first, so shots are spaced in time without
		// running frames.
		Time.time += 1;
		left.FireBullet();
		// One shot drains the full gauge of 100 by 40.
		Assert.Equal(60f, slot.coolDown);
		Time.time += 1;
		left.FireBullet();
		Time.time += 1;
		left.FireBullet();
		// After the third shot the gauge switches to Recovery, reading 1.25.
		Assert.Equal(ShoulderGunShooting.CoolDownMode.Recovery, slot.mode);
		Assert.Equal(1.25f, slot.coolDown);
		Time.time += 1;
		int shots = Engine.Objects.Count(g => g.GetComponent<Bullet>() != null);
		left.FireBullet();
		// A shot in Recovery spawns no bullet.
		Assert.Equal(shots, Engine.Objects.Count(g => g.GetComponent<Bullet>() != null));
		// 76 frames (3.8 s) do not refill the gauge; by 80 frames (4 s) it is Active and back at
		// 100.
		for (int i = 0; i < 76; i++) Engine.Frame();
		Assert.Equal(ShoulderGunShooting.CoolDownMode.Recovery, slot.mode);
		for (int i = 0; i < 4; i++) Engine.Frame();
		Assert.Equal(ShoulderGunShooting.CoolDownMode.Active, slot.mode);
		Assert.Equal(100f, slot.coolDown);

		// A spread shoulder gun whose model has no flash child mounts and fires from its tip.
		GameObject laser = Fresh.Get<RobotSelection>("RobotSelection").attrSubWeaponAArray[1].subWeapon;
		Object.Destroy(laser.transform.Find("GunFire").gameObject);
		// bulletNum 3 makes one shot of this shoulder gun spawn three bullets.
		laser.GetComponent<Gun>().gunProperty.bulletNum = 3;
		Player().GetComponent<EquipShoulderGun>().SetShoulderGun(laser, null);
		Time.time += 1;
		shots = Engine.Objects.Count(g => g.GetComponent<Bullet>() != null);
		left.FireBullet();
		Assert.Equal(shots + 3, Engine.Objects.Count(g => g.GetComponent<Bullet>() != null));
	}

	[Fact]
	public void AnEnemyInSwordReachGetsASwingInsteadOfShots()
	{
		Host host = Fresh.Scene("stage");
		// 1.8 is inside the sword's reach of 2, though its square is not.
		GameObject.Find("MobRobot").transform.position = new Vector3(0, 0, 1.8f);
		host.Run("frames 10", "hold FiringStick 3");
		Assert.True(Player().animation.IsPlaying(global::Player.attack_anim));
		Assert.Empty(Bullets(Bullet.BulletTargetType.TARGET_ENEMY));

		// With AutoAim off, the player shoots even with the enemy in sword reach.
		Player().GetComponent<AutoAim>().enabled = false;
		host.Run("frames 20", "hold FiringStick 3");
		Assert.NotEmpty(Bullets(Bullet.BulletTargetType.TARGET_ENEMY));
	}

	[Fact]
	public void MobRobotMountsItsGunAndBoosterAndFiresAtThePlayer()
	{
		string report = Fresh.Scene("stage").Run("frames 10");
		Assert.Contains("rifle on MobRobot Bip001 R Hand, booster0 on MobRobot Bip001 Spine", report);
		// The mob fires at least twice in 10 frames, and each of its bullets has power 11.
		Assert.True(Bullets(Bullet.BulletTargetType.TARGET_PLAYER).Length >= 2);
		Assert.All(Bullets(Bullet.BulletTargetType.TARGET_PLAYER), b => Assert.Equal(11, b.power));
	}

	[Fact]
	public void SpawnPointsCratesWavesAndEnemiesFollowTheirRules()
	{
		Host host = Fresh.Scene("stage");
		// Spawn points start closed; an unknown name reads open.
		Assert.False(SpawnCtrl.GetPoint("SpawnPoint1"));
		SpawnCtrl.SetPoint("SpawnPoint1", true);
		Assert.True(SpawnCtrl.GetPoint("SpawnPoint1"));
		Assert.True(SpawnCtrl.GetPoint("Nowhere"));
		Assert.Equal(2, SpawnCtrl.spawnPointCount);

		Vector3 enemyStart = new Vector3(5.5f, 1.5f, -28.94f);
		host.Run("frames 100");
		GameObject[] points = GameObject.FindGameObjectsWithTag("DropDownPoint");
		// After 100 frames (5 s), each of the two drop points holds one crate.
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("DropDownObject").Length);
		Assert.Equal(2, points.Count(p => p.transform.GetChildCount() == 1));
		// The enemy must end over one unit closer to the origin than where it started.
		Assert.True(Vector3.Distance(GameObject.Find("Enemy1").transform.position, Vector3.zero) < Vector3.Distance(enemyStart, Vector3.zero) - 1);

		SceneWaveData waves = Fresh.Get<SceneWaveData>("StartStage");
		// Wave 2 spawns nothing, wave 3 spawns one and wave 4 does not exist; MOB_ROBOT_LV1 has no
		// object.
		Assert.Equal(0, waves.getStageWaveData(2)._maxSpawnCount);
		Assert.Equal(1, waves.getStageWaveData(3)._maxSpawnCount);
		Assert.Null(waves.getStageWaveData(4));
		Assert.Null(waves.getGameObjectOfType(WaveSpawnType.MOB_ROBOT_LV1));
	}

	[Fact]
	public void PauseStopsTimeAndItsMenuRestartsOrQuits()
	{
		Host host = Fresh.Scene("stage");
		string report = host.Run("tap PauseButton");
		// Pause sets timeScale to 0, which makes Time.deltaTime 0.
		Assert.Contains("stage 1 Pause, score 0, time scale 0", report);
		Assert.Contains("[QuitButton]", report);
		Assert.Contains("stage 1 Start, score 0, time scale 1", host.Run("tap RestartButton"));
		// Escape from the stage goes back to the garage.
		Assert.Contains("scene: garage", host.Run("key Escape"));
		Assert.Contains("scene: garage", Fresh.Scene("stage").Run("tap PauseButton", "tap QuitButton"));
	}

	[Fact]
	public void ReviveSpendsEnergyOrOffersItAndNoEndsTheGame()
	{
		Host host = Fresh.Scene("stage", "MMPAY_UNICOM_VAC");
		Assert.Contains("[RevivePane/RevivePaneYesButton]", host.Run("stage PendingRevive"));
		string report = host.Run("tap RevivePaneYesButton");
		// Yes with energy available restarts stage 1 with money 3000 and energy shown as 2.
		Assert.Contains("stage 1 Start, score 0, time scale 1, money 3000, energy 2", report);
		Assert.Contains("EnergyNum = 2", report);

		IronSlaysMain.enegy = 0;
		// With no energy, Yes offers energy for sale instead.
		Assert.Contains("[ItemmallBuyPaneInGame/Label] buy-energy?", host.Run("stage PendingRevive", "tap RevivePaneYesButton"));
		report = host.Run("tap ItemmallBuyPaneInGame/YesButton");
		Assert.Contains("store: purchase failed com.albelix.armorslays.enegy15", report);
		// The unpaid purchase returns to the revive pane.
		Assert.Contains("[RevivePane/RevivePaneYesButton]", report);
		Assert.Contains("stage 1 GameOver", host.Run("tap RevivePaneNoButton"));
	}

	[Theory]
	[InlineData("MMPAY_UNICOM_VAC", 15)]
	[InlineData("CM", 10)]
	public void PaidEnergyIsAddedAndShown(string payMethod, int energy)
	{
		Host host = Fresh.Scene("stage", payMethod);
		TextureNum number = Fresh.Get<TextureNum>("EnergyNum");
		number.align = TextureNum.Alignment.ALIGN_RIGHT;
		com.albelix.PaymentStandIn.answerPaid = true;
		IronSlaysMain.enegy = 0;
		host.Run("stage PendingRevive", "tap RevivePaneYesButton");
		string report = host.Run("tap ItemmallBuyPaneInGame/YesButton");
		// The pay method sets the amount bought, 15 or 10.
		Assert.Contains("EnergyNum = " + energy, report);
		// Right-aligned, the two-digit count leaves the first digit slot hidden.
		Assert.False(number.digitTexture[0].gameObject.active);
		Assert.Contains("store: purchased com.albelix.armorslays.enegy" + energy + ",1", report);
		// Each paid item-mall purchase is counted under ItemmallCount.
		Assert.Equal(1, PlayerPrefs.GetInt("ItemmallCount"));
		Assert.Contains("stage 1 Start", host.Run("tap RevivePaneYesButton"));
	}

	[Fact]
	public void ResultsAddTheScoreAndTheirButtonsAct()
	{
		Host host = Fresh.Scene("stage", "MMPAY_UNICOM_VAC");
		string report = host.Run("stage GameOver 250");
		Assert.Contains("ResultPane/original Money = 3000", report);
		Assert.Contains("ResultPane/earn Money = 250", report);
		// 3000 + 250 = 3250.
		Assert.Contains("ResultPane/final Money = 3250", report);
		// A lost game offers no next stage.
		Assert.DoesNotContain("NextButton", report);
		Assert.Contains("store: purchase failed com.albelix.armorslays.enegy15", host.Run("tap ResultPane/EnergyButton"));
		Assert.Contains("stage 1 Start, score 0", host.Run("tap ResultPane/RestartButton"));

		// 40 frames (2 s) pass before the pane is checked.
		report = host.Run("stage GameFinished 100", "frames 40");
		Assert.Contains("ResultPane/StageNum = 1", report);
		Assert.Contains("[ResultPane/NextButton]", report);
		// 3250 + 100 = 3350, and Next starts stage 2.
		Assert.Contains("stage 2 Start, score 0, time scale 1, money 3350", host.Run("tap ResultPane/NextButton"));
		Assert.Contains("scene: garage", host.Run("stage GameOver", "tap ResultPane/QuitButton"));
	}

	// Goes from the garage to the free map's last stage and clears it.
	static Host ClearTheFreeMap(string payMethod)
	{
		Host host = Fresh.Scene("garage", payMethod);
		// Four StartButton taps go from the garage menu into the stage.
		host.Run("tap StartButton", "tap StartButton", "tap StartButton", "tap StartButton");
		// Setting the jungle's stage to 3 and restarting jumps to its last stage.
		PlayerPrefs.SetInt("MapStage" + StartFactory.ChooseMapType.Jungle, 3);
		host.Run("stage Restart", "stage GameFinished 10", "frames 40");
		return host;
	}

	[Fact]
	public void ClearingTheFreeMapOffersTheUnlockWhichNoDeclines()
	{
		Host host = ClearTheFreeMap("MMPAY_UNICOM_VAC");
		// Clearing it offers the map unlock; an unpaid answer keeps the offer up, and No returns
		// to the garage, where achievement 1 now reads achieved.
		Assert.Contains("[ItemmallBuyPaneInGame/PopLargeBgLabel] unlock-map?", host.Run("frames 1"));
		string report = host.Run("tap ItemmallBuyPaneInGame/YesButton");
		Assert.Contains("store: purchase failed com.albelix.armorslays.unlockstage", report);
		Assert.Contains("[ItemmallBuyPaneInGame/PopLargeBgLabel] unlock-map?", report);
		Assert.Contains("scene: garage", host.Run("tap ItemmallBuyPaneInGame/NoButton"));
		Assert.Contains("[AchDisplaySlot1/AchStatus] achieved", host.Run("tap AchievementButton"));
	}

	[Fact]
	public void APaidUnlockOpensTheNextMapAndOffersTheGarage()
	{
		Host host = ClearTheFreeMap("CM");
		com.albelix.PaymentStandIn.answerPaid = true;
		string report = host.Run("tap ItemmallBuyPaneInGame/YesButton");
		// 3000 + 10 earned + 80000 from the paid unlock = 83010.
		Assert.Contains("money 83010", report);
		Assert.Contains("[ItemmallBuyPaneInGame/PopMediumBgLabel] level-up-robot?", report);
		// UnlockedStage becomes 1 and the jungle counts as finished.
		Assert.Equal(1, Fresh.Get<StartStage>("StartStage").getIronSlaysMain().UnlockedStage);
		Assert.True(Fresh.Get<StartStage>("StartStage").getIronSlaysMain().IsGameFinished(RobotSelection.AchMapType.Jungle));
		// Yes to the follow-up opens the garage on the body menu; No instead starts stage 3.
		Assert.Contains("factory ChooseRobot/Body", host.Run("tap ItemmallBuyPaneInGame/YesButton"));

		host = ClearTheFreeMap("CM");
		com.albelix.PaymentStandIn.answerPaid = true;
		Assert.Contains("stage 3 Start", host.Run("tap ItemmallBuyPaneInGame/YesButton", "tap ItemmallBuyPaneInGame/NoButton"));
	}

	[Fact]
	public void HudBarsLabelsAndEffectsRunThemselves()
	{
		Host host = Fresh.Scene("stage");
		NewHPBar bar = Fresh.Get<NewHPBar>("NewHPBar");
		float width = bar.guiTexture.pixelInset.width;
		bar.SetBar(25);
		// SetBar(25) leaves 75% of the width.
		Assert.Equal(width * 0.75f, bar.guiTexture.pixelInset.width);
		bar.usage = 50;
		host.Run("frames 1");
		bar.usage = 20;
		host.Run("frames 1");
		// Only the last usage set before a frame counts: 20 leaves 80% of the width.
		Assert.Equal(width * 0.8f, bar.guiTexture.pixelInset.width);
		// A bar set before its first frame keeps its full width as the base.
		NewHPBar early = Build.Shown("EarlyBar").AddComponent<NewHPBar>();
		width = early.guiTexture.pixelInset.width;
		early.SetBar(50);
		host.Run("frames 1");
		Assert.Equal(width, early.guiTexture.pixelInset.width);
		Fresh.Get<BossLabel>("BossLabel").show();
		Assert.Contains("[BossLabel]", host.Run("frames 1"));
		// The boss label is gone within 30 frames (1.5 s).
		Assert.DoesNotContain("[BossLabel]", host.Run("frames 30"));
		Assert.NotNull(GameObject.Find("DestroyEffect"));
		Object.Destroy(GameObject.Find("Spark"));
		host.Run("frames 1");
		// Destroying Spark removes DestroyEffect within one frame.
		Assert.Null(GameObject.Find("DestroyEffect"));
	}
}
