/*
 * The garage controller on the "StartFactory" object. It holds the screen's state (the factory
 * state, the part menu and the buy confirmation), the part browsed in a part menu, and the rules
 * of buying, levelling up and equipping parts, choosing the map and auto aim. Parts and levels
 * come from RobotSelection; money, energy and the save from IronSlaysMain. In a part menu or on
 * the map screen a horizontal one-finger swipe steps through the choices.
 */
using UnityEngine;

public class StartFactory : MonoBehaviour {
	public enum FactoryState {Undefined, Open, ChooseRobot, ChooseMap, ChooseAutoAim, Achievement};
	/// <summary>
	/// Undefined and MainMenu are the robot main menu; the states above it are the part menus.
	/// </summary>
	public enum ChooseRobotState {Off = -1, Undefined = 0, MainMenu = 0, Body, Booster, MainWeapon, SubWeaponA, SubWeaponB, Core};
	public enum BuyState {Undefined, BuyConfirm};
	public enum ChooseMapType {Jungle, SeaBase, FrontLine, None};

	/// <summary>
	/// Set by the stage to open the garage on the body menu; cleared once done.
	/// </summary>
	public static bool _forceChooseRobotBody = false;

	/// <summary>
	/// Part of the screen width a finger must travel to count as a swipe.
	/// </summary>
	const float SWIPE_RATIO = 0.2f;

	private RobotSelection selectScript;
	private IronSlaysMain ironSlaysMain;
	private AchievementCost achievementCost;

	private FactoryState factoryState;
	private ChooseRobotState chooseRobotState;
	private BuyState buyState;
	/// <summary>
	/// The part browsed in the current part menu; never -1.
	/// </summary>
	private int curSelectionId;
	private Vector2 swipeStart;

	void Start () {
		selectScript = GameObject.Find("RobotSelection").GetComponent<RobotSelection>();
		ironSlaysMain = GameObject.FindWithTag("IronSlaysMain").GetComponent<IronSlaysMain>();
		achievementCost = GameObject.Find("AchievementCost").GetComponent<AchievementCost>();
		ItemMallManager._msgProductPurchasedEvent += MsgProductPurchased;

		LoadSavedItems(selectScript, ironSlaysMain);
		// An achievement part is given once its achievement is reached.
		for (ChooseRobotState state = ChooseRobotState.Body; state <= ChooseRobotState.Core; state++) {
			for (int id = 0; id < GetPartCount(selectScript, state); id++) {
				Part part = GetPart(selectScript, state, id);
				if (part.level < 1 && part.achievementId >= 0 && GetAchieved(part.achievementId)) {
					SetItemLevel(state, id, 1);
				}
			}
		}
		selectScript.SetAutoAim(ironSlaysMain.autoAim);
		selectScript.SetMapType(ironSlaysMain.selectedMap);
		SetFactoryState(FactoryState.Open);
	}

	void OnDestroy () {
		ItemMallManager._msgProductPurchasedEvent -= MsgProductPurchased;
	}

	void Update () {
		// The kept object outlives the garage's scene; it waits until the garage is loaded again.
		if (selectScript == null) {
			return;
		}
		if (_forceChooseRobotBody) {
			_forceChooseRobotBody = false;
			SetFactoryState(FactoryState.ChooseRobot);
			SetChooseRobotState(ChooseRobotState.Body);
		}
		if (Input.touchCount != 1) {
			return;
		}
		Touch touch = Input.GetTouch(0);
		if (touch.phase == TouchPhase.Began) {
			swipeStart = touch.position;
		} else if (touch.phase == TouchPhase.Ended) {
			float dx = touch.position.x - swipeStart.x;
			if (factoryState == FactoryState.Achievement) {
				SetFactoryState(FactoryState.Open);
			} else if (Mathf.Abs(dx) >= Screen.width * SWIPE_RATIO) {
				Step(dx < 0 ? 1 : -1);
			}
		}
	}

	/// <summary>
	/// Moves the part menu's selection, or the map, one step (wrapping): a swipe to the left shows
	/// the next one.
	/// </summary>
	private void Step(int direction) {
		if (factoryState == FactoryState.ChooseRobot && chooseRobotState > ChooseRobotState.Undefined
			&& buyState == BuyState.Undefined && !EquipPane.Instance.IsDisplay) {
			int count = GetPartCount(selectScript, chooseRobotState);
			curSelectionId = (curSelectionId + direction + count) % count;
			Display();
		} else if (factoryState == FactoryState.ChooseMap && !ItemmallBuyPane.Instance.IsDisplay) {
			int count = (int)ChooseMapType.None;
			ShowMap((ChooseMapType)(((int)GetMapType() + direction + count) % count));
		}
	}

	private void ShowMap(ChooseMapType type) {
		selectScript.SetMapType(type);
		(GameObject.Find("EarthIcon").GetComponent("EarthIcon") as EarthIcon).SetEarthTexture(type);
		(GameObject.Find("EarthPoint").GetComponent("EarthPoint") as EarthPoint).SetPos(type);
	}

	public FactoryState GetFactoryState() {
		return factoryState;
	}

	public void SetFactoryState(FactoryState state) {
		factoryState = state;
		chooseRobotState = ChooseRobotState.MainMenu;
		buyState = BuyState.Undefined;
		if (state == FactoryState.ChooseMap) {
			ShowMap(GetMapType());
		}
	}

	public ChooseRobotState GetChooseRobotState() {
		return chooseRobotState;
	}

	/// <summary>
	/// A part menu opens on the equipped part, or on the first one when that slot is empty.
	/// </summary>
	public void SetChooseRobotState(ChooseRobotState state) {
		chooseRobotState = state;
		buyState = BuyState.Undefined;
		if (state > ChooseRobotState.Undefined) {
			curSelectionId = Mathf.Max(GetRobotSelectionCurId(), 0);
		}
		Display();
	}

	public BuyState GetBuyState() {
		return buyState;
	}

	/// <summary>
	/// An item-mall part that is not owned is bought through the item-mall pane instead.
	/// </summary>
	public void SetBuyState(BuyState state) {
		int itemMallId = GetPart(selectScript, chooseRobotState, curSelectionId).itemMallId;
		if (state == BuyState.BuyConfirm && itemMallId >= 0 && !IsEnabled(curSelectionId)) {
			ItemmallConfirmPane.Instance.buyConfirm(selectScript.itemmallArray[itemMallId].requestProductIdentifier);
			return;
		}
		buyState = state;
	}

	public int GetCurSelectionId() {
		return curSelectionId;
	}

	/// <summary>
	/// The equipped part of the current part menu; -1 on the main menu.
	/// </summary>
	public int GetRobotSelectionCurId() {
		return selectScript.GetSelectionId(chooseRobotState);
	}

	public bool IsDifferentSelection() {
		return curSelectionId != GetRobotSelectionCurId();
	}

	public bool IsEnabled(int id) {
		return getItemLevel(id) >= 1;
	}

	public int getItemLevel(int id) {
		return GetPart(selectScript, chooseRobotState, id).level;
	}

	public int getBuyItemLevel(int id) {
		return getItemLevel(id) + 1;
	}

	public bool isItemHasNextLevel(int id) {
		return GetLevelUpAttr(id, getBuyItemLevel(id)) != null;
	}

	/// <summary>
	/// The part's achievement id, or -1 when it is not an achievement part.
	/// </summary>
	public int IsAchItem(int id) {
		int achievementId = GetPart(selectScript, chooseRobotState, id).achievementId;
		return achievementId >= 0 ? achievementId : -1;
	}

	/// <summary>
	/// Whether the browsed part can be bought at all: not owned, not an achievement part, and with
	/// a first level. Unless checkOnly, its first level must also be affordable.
	/// </summary>
	public bool CanBuy(bool checkOnly) {
		RobotSelection.LevelUpAttr attr = GetLevelUpAttr(curSelectionId, 1);
		if (IsEnabled(curSelectionId) || IsAchItem(curSelectionId) >= 0 || attr == null) {
			return false;
		}
		return checkOnly || (IronSlaysMain.money >= attr.reqMoney && IronSlaysMain.enegy >= attr.reqEnegy);
	}

	/// <summary>
	/// The level the browsed part would be bought or raised to; -1 when there is none (an
	/// unreached achievement part or the top level), -2 when money and energy are short, -3 when
	/// money is short, -4 when energy is short. checkOnly leaves the costs out.
	/// </summary>
	public int CanBuyOrUpgrade(bool checkOnly) {
		int level = getBuyItemLevel(curSelectionId);
		RobotSelection.LevelUpAttr attr = GetLevelUpAttr(curSelectionId, level);
		if (attr == null || (IsAchItem(curSelectionId) >= 0 && !IsEnabled(curSelectionId))) {
			return -1;
		}
		bool moneyShort = !checkOnly && IronSlaysMain.money < attr.reqMoney;
		bool enegyShort = !checkOnly && IronSlaysMain.enegy < attr.reqEnegy;
		if (moneyShort && enegyShort) {
			return -2;
		} else if (moneyShort) {
			return -3;
		} else if (enegyShort) {
			return -4;
		}
		return level;
	}

	/// <summary>
	/// Pays for the browsed part's next level and raises it to that level.
	/// </summary>
	public void BuyItem() {
		int level = CanBuyOrUpgrade(false);
		if (level <= 0) {
			return;
		}
		RobotSelection.LevelUpAttr attr = GetLevelUpAttr(curSelectionId, level);
		ironSlaysMain.UpdateMoney(-attr.reqMoney);
		ironSlaysMain.UpdateEnegy(-attr.reqEnegy);
		SetItemLevel(chooseRobotState, curSelectionId, level);
		Display();
	}

	/// <summary>
	/// Puts the saved level of every part, and the saved loadout, into the catalogue.
	/// </summary>
	public static void LoadSavedItems(RobotSelection selectScript, IronSlaysMain ironSlaysMain) {
		for (ChooseRobotState state = ChooseRobotState.Body; state <= ChooseRobotState.Core; state++) {
			for (int id = 0; id < GetPartCount(selectScript, state); id++) {
				selectScript.SetItemEnabled(state, id, ironSlaysMain.GetItemLevel(GetSavedType(state), id, GetPart(selectScript, state, id).level));
			}
		}
		if (ironSlaysMain.HasSavedEquip()) {
			selectScript.LoadSavedEquip(ironSlaysMain.GetEquipId(IronSlaysMain.SavedType.BodyList),
				ironSlaysMain.GetEquipId(IronSlaysMain.SavedType.BoosterList),
				ironSlaysMain.GetEquipId(IronSlaysMain.SavedType.MainWeaponList),
				ironSlaysMain.GetEquipId(IronSlaysMain.SavedType.SubWeaponAList),
				ironSlaysMain.GetEquipId(IronSlaysMain.SavedType.SubWeaponBList),
				ironSlaysMain.GetEquipId(IronSlaysMain.SavedType.CoreList));
		}
	}

	private void SetItemLevel(ChooseRobotState state, int id, int level) {
		selectScript.SetItemEnabled(state, id, level);
		ironSlaysMain.SetItemLevel(GetSavedType(state), id, level);
	}

	/// <summary>
	/// Equips the browsed part and saves the loadout; a booster with fewer slots empties the
	/// slots it cannot hold.
	/// </summary>
	public void SetEquipId() {
		selectScript.SetSelectionId(chooseRobotState, curSelectionId);
		for (ChooseRobotState state = ChooseRobotState.Body; state <= ChooseRobotState.Core; state++) {
			ironSlaysMain.SetEquipId(GetSavedType(state), selectScript.GetSelectionId(state));
		}
		Display();
	}

	/// <summary>
	/// The equipped booster's slots for sub weapons and core.
	/// </summary>
	public int GetSlotCount() {
		RobotSelection.AttrBooster booster = selectScript.GetAttrBooster(selectScript.GetBoosterId());
		return booster != null ? booster.getSlotCount() : 0;
	}

	public bool GetAutoAim() {
		return selectScript.GetAutoAim();
	}

	public void SetAutoAim(bool value) {
		selectScript.SetAutoAim(value);
	}

	public RobotSelection.AchievementProperty GetAchievementProperty(int id) {
		return selectScript.GetAchievement(id);
	}

	/// <summary>
	/// Item-mall achievements count purchases, map achievements a cleared map (any map for Any).
	/// Kill counts are not recorded by the battle, so those are never reached.
	/// </summary>
	public bool GetAchieved(int id) {
		RobotSelection.AchievementProperty property = GetAchievementProperty(id);
		if (property == null) {
			return false;
		}
		if (property.type == RobotSelection.AchType.PurchaseItemMall) {
			return ironSlaysMain.GetItemmallCount() >= property.counter;
		}
		if (property.type == RobotSelection.AchType.GameOver) {
			if (property.map != RobotSelection.AchMapType.Any) {
				return ironSlaysMain.IsGameFinished(property.map);
			}
			return ironSlaysMain.IsGameFinished(RobotSelection.AchMapType.Jungle)
				|| ironSlaysMain.IsGameFinished(RobotSelection.AchMapType.SeaBase)
				|| ironSlaysMain.IsGameFinished(RobotSelection.AchMapType.FrontLine);
		}
		return false;
	}

	/// <summary>
	/// Leaving a part menu with a bought part that is not the equipped one asks to equip it.
	/// </summary>
	public bool canPopupEquipPane() {
		return IsEnabled(curSelectionId) && IsDifferentSelection();
	}

	/// <summary>
	/// Redraws what depends on the browsed part: an achievement part not yet reached shows its
	/// achievement as its price. On the main menu nothing is browsed.
	/// </summary>
	public void Display() {
		int achievementId = IsAchItem(curSelectionId);
		if (chooseRobotState > ChooseRobotState.Undefined && achievementId >= 0 && !IsEnabled(curSelectionId)) {
			RobotSelection.AchievementProperty property = GetAchievementProperty(achievementId);
			achievementCost.UpdateAch(property.icon, property.desc);
		} else {
			achievementCost.DisableIcon();
		}
	}

	public ChooseMapType GetMapType() {
		return selectScript.GetMapType();
	}

	public bool IsGameLevelUnlocked() {
		return (int)GetMapType() <= ironSlaysMain.UnlockedStage;
	}

	/// <summary>
	/// The unlock product opens the first map after the free one; the maps after it open by play.
	/// </summary>
	public bool canGameLevelUnlockByEnergy() {
		return ironSlaysMain.UnlockedStage == 0 && GetMapType() == ChooseMapType.SeaBase;
	}

	public int GetMapSavedStage() {
		return ironSlaysMain.GetMapStage(GetMapType());
	}

	public void requestPurchase(string productIdentifier) {
		ItemMallManager.Instance().MsgRequestPurchase(productIdentifier);
	}

	/// <summary>
	/// A bought item-mall part is given at its first level.
	/// </summary>
	private void MsgProductPurchased(string productIdAndQty) {
		string productIdentifier = productIdAndQty.Split(',')[0];
		foreach (RobotSelection.SpecialItem item in selectScript.GetMallItemList()) {
			ChooseRobotState state = selectScript.GetRobotState(item.state);
			if (selectScript.itemmallArray[item.id].requestProductIdentifier == productIdentifier && GetPart(selectScript, state, item.itemId).level < 1) {
				SetItemLevel(state, item.itemId, 1);
				ironSlaysMain.UpdateItemmallCount();
				Display();
			}
		}
	}

	private RobotSelection.LevelUpAttr GetLevelUpAttr(int id, int level) {
		return GetPart(selectScript, chooseRobotState, id).getLevelUpAttr(level);
	}

	/// <summary>
	/// The level row of the part equipped in the slot, at its level; null for an empty slot.
	/// </summary>
	public static RobotSelection.LevelUpAttr GetEquippedLevelUpAttr(RobotSelection selectScript, ChooseRobotState state) {
		Part part = GetPart(selectScript, state, selectScript.GetSelectionId(state));
		return part.getLevelUpAttr(part.level);
	}

	private static int GetPartCount(RobotSelection selectScript, ChooseRobotState state) {
		switch (state) {
		case ChooseRobotState.Body: return selectScript.attrBodyArray.Length;
		case ChooseRobotState.Booster: return selectScript.attrBoosterArray.Length;
		case ChooseRobotState.MainWeapon: return selectScript.attrMainWeaponArray.Length;
		case ChooseRobotState.SubWeaponA: return selectScript.attrSubWeaponAArray.Length;
		case ChooseRobotState.SubWeaponB: return selectScript.attrSubWeaponBArray.Length;
		case ChooseRobotState.Core: return selectScript.attrCoreArray.Length;
		}
		return 0;
	}

	/// <summary>
	/// The fields every part class has, and its own level lookup. A missing part has level 0, no
	/// ids and no levels.
	/// </summary>
	private struct Part {
		public int level;
		public int achievementId;
		public int itemMallId;
		public System.Func<int, RobotSelection.LevelUpAttr> getLevelUpAttr;

		public Part(int level, int achievementId, int itemMallId, System.Func<int, RobotSelection.LevelUpAttr> getLevelUpAttr) {
			this.level = level;
			this.achievementId = achievementId;
			this.itemMallId = itemMallId;
			this.getLevelUpAttr = getLevelUpAttr;
		}
	}

	private static Part GetPart(RobotSelection selectScript, ChooseRobotState state, int id) {
		switch (state) {
		case ChooseRobotState.Body:
			RobotSelection.AttrBody body = selectScript.GetAttrBody(id);
			if (body != null) return new Part(body.enabledLevel, body.achievementId, body.itemMallId, body.getLevelUpAttr);
			break;
		case ChooseRobotState.Booster:
			RobotSelection.AttrBooster booster = selectScript.GetAttrBooster(id);
			if (booster != null) return new Part(booster.enabledLevel, booster.achievementId, booster.itemMallId, booster.getLevelUpAttr);
			break;
		case ChooseRobotState.MainWeapon:
			RobotSelection.AttrMainWeapon mainWeapon = selectScript.GetAttrMainWeapon(id);
			if (mainWeapon != null) return new Part(mainWeapon.enabledLevel, mainWeapon.achievementId, mainWeapon.itemMallId, mainWeapon.getLevelUpAttr);
			break;
		case ChooseRobotState.SubWeaponA:
			RobotSelection.AttrSubWeaponA subWeaponA = selectScript.GetAttrSubWeaponA(id);
			if (subWeaponA != null) return new Part(subWeaponA.enabledLevel, subWeaponA.achievementId, subWeaponA.itemMallId, subWeaponA.getLevelUpAttr);
			break;
		case ChooseRobotState.SubWeaponB:
			RobotSelection.AttrSubWeaponB subWeaponB = selectScript.GetAttrSubWeaponB(id);
			if (subWeaponB != null) return new Part(subWeaponB.enabledLevel, subWeaponB.achievementId, subWeaponB.itemMallId, subWeaponB.getLevelUpAttr);
			break;
		case ChooseRobotState.Core:
			RobotSelection.AttrCore core = selectScript.GetAttrCore(id);
			if (core != null) return new Part(core.enabledLevel, core.achievementId, core.itemMallId, core.getLevelUpAttr);
			break;
		}
		return new Part(0, -1, -1, level => null);
	}

	private static IronSlaysMain.SavedType GetSavedType(ChooseRobotState state) {
		return (IronSlaysMain.SavedType)(state - ChooseRobotState.Body);
	}
}
