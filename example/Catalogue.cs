// The start's RobotSelection catalogue: two parts per category with two levels each; the first
// part of each is owned at level 1. The second core is an achievement part, the second main weapon
// an item-mall part. It carries the prefabs the stage mounts.
using UnityEngine;
using static Build;

public static class Catalogue
{
	/// <summary>
	/// Arguments go in LevelUpAttr field order, so Level(10, 20, 5, 0, 0, 0, 0) is power 10, armor
	/// 20 and speed 5, with no slot, sword level, money or energy cost.
	/// </summary>
	static RobotSelection.LevelUpAttr Level(int power, int armor, int speed, int slot, int swordLevel, int reqMoney, int reqEnegy)
	{
		return new RobotSelection.LevelUpAttr { power = power, armor = armor, speed = speed, slot = slot, swordLevel = swordLevel, reqMoney = reqMoney, reqEnegy = reqEnegy };
	}

	/// <summary>
	/// Makes two bullet prefabs first, then a RobotSelection object whose gun parts all reference
	/// them. In every category, index 0 sets enabledLevel 1 and index 1 leaves it unset, and each
	/// part lists two LevelUpAttr entries.
	/// </summary>
	public static RobotSelection Create()
	{
		// Both bullets carry the "Bullet" tag and are shared: every hand and shoulder gun below
		// gets this pair as bullet and bullet_super.
		GameObject bullet = Object("Bullet", null, "Bullet");
		bullet.AddComponent<Bullet>();
		Engine.MakePrefab(bullet);
		GameObject superBullet = Object("SuperBullet", null, "Bullet");
		superBullet.AddComponent<Bullet>();
		Engine.MakePrefab(superBullet);

		RobotSelection selection = Object("RobotSelection").AddComponent<RobotSelection>();
		// An empty array, not null, so no spec icons are listed.
		selection.specIconArray = new RobotSelection.SpecIcon[0];
		selection.attrBodyArray = new[] {
			new RobotSelection.AttrBody { enabledLevel = 1, textures = Textures("body0"), levelUpAttr = new[] { Level(10, 20, 5, 0, 0, 0, 0), Level(15, 30, 6, 0, 0, 600, 1) } },
			new RobotSelection.AttrBody { textures = Textures("body1"), levelUpAttr = new[] { Level(20, 40, 4, 0, 0, 1000, 1), Level(25, 50, 5, 0, 0, 2000, 2) } },
		};
		selection.attrBoosterArray = new[] {
			new RobotSelection.AttrBooster { enabledLevel = 1, booster = BoosterPrefab("booster0"), levelUpAttr = new[] { Level(0, 0, 10, 2, 0, 0, 0), Level(0, 0, 12, 3, 0, 800, 1) } },
			new RobotSelection.AttrBooster { booster = BoosterPrefab("booster1"), levelUpAttr = new[] { Level(0, 0, 20, 1, 0, 500, 0), Level(0, 0, 25, 2, 0, 900, 1) } },
		};
		// The rifle has power 8, freq 4, one bullet and angle 0; the shotgun fires 3 bullets
		// across angle 30. Sword level in Level goes 1 then 2 for the rifle, and 2 then 3 for the
		// shotgun.
		selection.attrMainWeaponArray = new[] {
			new RobotSelection.AttrMainWeapon { enabledLevel = 1, gun = GunPrefab("rifle", 8, 4, 1, 0, bullet, superBullet), swordProperty = Swords("sword0", 2f, 3f),
				levelUpAttr = new[] { Level(8, 0, 0, 0, 1, 0, 0), Level(12, 0, 0, 0, 2, 5000, 1) } },
			new RobotSelection.AttrMainWeapon { itemMallId = 0, gun = GunPrefab("shotgun", 6, 2, 3, 30, bullet, superBullet), swordProperty = Swords("sword1", 3f, 4f),
				levelUpAttr = new[] { Level(6, 0, 0, 0, 2, 0, 0), Level(9, 0, 0, 0, 3, 3000, 1) } },
		};
		// The A and B shoulder arrays mirror each other: missile then laser, with the same stats
		// and costs. Only the prefab names differ, by L and R.
		selection.attrSubWeaponAArray = new[] {
			new RobotSelection.AttrSubWeaponA { enabledLevel = 1, subWeapon = ShoulderGunPrefab("missileL", Gun.GunType.Missile, bullet, superBullet), levelUpAttr = new[] { Level(5, 0, 0, 0, 0, 0, 0), Level(7, 0, 0, 0, 0, 700, 1) } },
			new RobotSelection.AttrSubWeaponA { subWeapon = ShoulderGunPrefab("laserL", Gun.GunType.Laser, bullet, superBullet), levelUpAttr = new[] { Level(6, 0, 0, 0, 0, 700, 1), Level(8, 0, 0, 0, 0, 900, 1) } },
		};
		selection.attrSubWeaponBArray = new[] {
			new RobotSelection.AttrSubWeaponB { enabledLevel = 1, subWeapon = ShoulderGunPrefab("missileR", Gun.GunType.Missile, bullet, superBullet), levelUpAttr = new[] { Level(5, 0, 0, 0, 0, 0, 0), Level(7, 0, 0, 0, 0, 700, 1) } },
			new RobotSelection.AttrSubWeaponB { subWeapon = ShoulderGunPrefab("laserR", Gun.GunType.Laser, bullet, superBullet), levelUpAttr = new[] { Level(6, 0, 0, 0, 0, 700, 1), Level(8, 0, 0, 0, 0, 900, 1) } },
		};
		// Cores carry no prefab. Only the second sets achievementId 0, just as only the second
		// main weapon sets itemMallId 0; itemmallArray holds a single entry, at index 0.
		selection.attrCoreArray = new[] {
			new RobotSelection.AttrCore { enabledLevel = 1, levelUpAttr = new[] { Level(3, 5, 0, 0, 0, 0, 0), Level(4, 6, 0, 0, 0, 4000, 1) } },
			new RobotSelection.AttrCore { achievementId = 0, levelUpAttr = new[] { Level(6, 8, 0, 0, 0, 0, 0), Level(8, 9, 0, 0, 0, 4000, 1) } },
		};
		// Entry 0 counts item-mall purchases with counter 1. Entry 1 is a GameOver achievement on
		// the Jungle map and leaves counter at its default.
		selection.achievementArray = new[] {
			new RobotSelection.AchievementProperty { type = RobotSelection.AchType.PurchaseItemMall, counter = 1, icon = Texture("ach0-icon"), desc = Texture("ach0-desc"), descPara = Texture("ach0-para") },
			new RobotSelection.AchievementProperty { type = RobotSelection.AchType.GameOver, map = RobotSelection.AchMapType.Jungle, icon = Texture("ach1-icon"), desc = Texture("ach1-desc"), descPara = Texture("ach1-para") },
		};
		// The product identifier is ItemMallManager.productPrefix followed by "equip0".
		selection.itemmallArray = new[] { new RobotSelection.ItemMallProductProperty { requestProductIdentifier = ItemMallManager.productPrefix + "equip0" } };
		return selection;
	}

	/// <summary>
	/// One sword prefab serves both levels and only attackRange differs, so Swords("sword0", 2f,
	/// 3f) gives ranges 2 and 3 on the same object. Its "Trail" child starts with the TrailRenderer
	/// switched off.
	/// </summary>
	static RobotSelection.SwordProperty[] Swords(string name, float range1, float range2)
	{
		GameObject sword = Object(name);
		sword.AddComponent<Sword>();
		Object("Trail", sword.transform).AddComponent<TrailRenderer>().enabled = false;
		Engine.MakePrefab(sword);
		return new[] { new RobotSelection.SwordProperty { sword = sword, attackRange = range1 }, new RobotSelection.SwordProperty { sword = sword, attackRange = range2 } };
	}

	/// <summary>
	/// Returns what MakePrefab returns, as GunPrefab and ShoulderGunPrefab do.
	/// </summary>
	public static GameObject BoosterPrefab(string name)
	{
		GameObject booster = Object(name);
		booster.AddComponent<Booster>();
		return Engine.MakePrefab(booster);
	}

	// A hand gun: its flash child "Fire".
	public static GameObject GunPrefab(string name, int power, float freq, int bulletNum, float angle, GameObject bullet, GameObject superBullet)
	{
		GameObject gun = Object(name);
		gun.AddComponent<Gun>().gunProperty = new Gun.GunProperty { power = power, freq = freq, bulletNum = bulletNum, angle = angle, bullet = bullet, bullet_super = superBullet };
		// The flash child is named "Fire" here; shoulder guns name theirs "GunFire".
		Object("Fire", gun.transform).AddComponent<Renderer>();
		return Engine.MakePrefab(gun);
	}

	// A shoulder gun: its flash child "GunFire" and muzzle "GunTip"; its gauge drains 40 a shot and
	// refills 25 a second.
	static GameObject ShoulderGunPrefab(string name, Gun.GunType type, GameObject bullet, GameObject superBullet)
	{
		GameObject gun = Object(name);
		// Every shoulder gun has power 4, freq 2 and one bullet. With 40 used per shot and 25
		// refilled per second, one shot's worth comes back in 1.6 seconds.
		gun.AddComponent<Gun>().gunProperty = new Gun.GunProperty { power = 4, freq = 2, bulletNum = 1, coolDownInc = 25, coolDownUsage = 40, gunType = type, bullet = bullet, bullet_super = superBullet };
		Object("GunFire", gun.transform).AddComponent<Renderer>();
		// GunTip has only a transform, which marks the muzzle position.
		Object("GunTip", gun.transform);
		return Engine.MakePrefab(gun);
	}
}
