/*
 * The game's save, on the kept object tagged "IronSlaysMain": money and energy, the item-mall
 * purchase count, the unlocked maps, the stage reached and the finish of each map, every part's
 * level and the equipped parts, all in PlayerPrefs. The scene sets the starting purse. It also
 * carries the map and auto-aim chosen in the garage to the stage.
 */
using UnityEngine;

public class IronSlaysMain : MonoBehaviour {
	public enum SavedType {BodyList, BoosterList, MainWeaponList, SubWeaponAList, SubWeaponBList, CoreList};

	static public bool isLite = false;
	static public int money;
	static public int enegy;

	/// <summary>
	/// The purse of a new save.
	/// </summary>
	public int startMoney;
	public int startEnegy;

	/// <summary>
	/// Chosen in the garage for the next stage.
	/// </summary>
	public StartFactory.ChooseMapType selectedMap;
	public bool autoAim = true;

	private static IronSlaysMain _instance;

	void Awake () {
		if (_instance != null) {
			Destroy(gameObject);
			return;
		}
		_instance = this;
		DontDestroyOnLoad(gameObject);
		money = PlayerPrefs.GetInt("Money", startMoney);
		enegy = PlayerPrefs.GetInt("Enegy", startEnegy);
	}

	void OnDestroy () {
		if (_instance == this) {
			_instance = null;
		}
	}

	public void UpdateMoney(int delta) {
		money += delta;
		PlayerPrefs.SetInt("Money", money);
	}

	public void UpdateEnegy(int delta) {
		enegy += delta;
		PlayerPrefs.SetInt("Enegy", enegy);
	}

	public void UpdateItemmallCount() {
		PlayerPrefs.SetInt("ItemmallCount", GetItemmallCount() + 1);
	}

	public int GetItemmallCount() {
		return PlayerPrefs.GetInt("ItemmallCount", 0);
	}

	/// <summary>
	/// How many maps past the first are open: 0 leaves only the jungle.
	/// </summary>
	public int UnlockedStage {
		get { return PlayerPrefs.GetInt("UnlockedStage", 0); }
		set { PlayerPrefs.SetInt("UnlockedStage", value); }
	}

	/// <summary>
	/// Records the map as finished, and a finish is never undone. The flag tells how: true for a
	/// clear of its last stage in play, false for the paid unlock, which counts as the jungle's clear.
	/// </summary>
	public void UpdateGameFinished(RobotSelection.AchMapType map, bool flag) {
		PlayerPrefs.SetInt("GameFinished" + map, 1);
	}

	public bool IsGameFinished(RobotSelection.AchMapType map) {
		return PlayerPrefs.GetInt("GameFinished" + map, 0) == 1;
	}

	/// <summary>
	/// The stage to play next on the map, from 1.
	/// </summary>
	public int GetMapStage(StartFactory.ChooseMapType map) {
		return PlayerPrefs.GetInt("MapStage" + map, 1);
	}

	public void SetMapStage(StartFactory.ChooseMapType map, int stage) {
		PlayerPrefs.SetInt("MapStage" + map, stage);
	}

	/// <summary>
	/// A part's saved level, or defaultLevel when none was saved.
	/// </summary>
	public int GetItemLevel(SavedType type, int id, int defaultLevel) {
		return PlayerPrefs.GetInt("Level" + type + id, defaultLevel);
	}

	public void SetItemLevel(SavedType type, int id, int level) {
		PlayerPrefs.SetInt("Level" + type + id, level);
	}

	public bool HasSavedEquip() {
		return PlayerPrefs.HasKey("Equip" + SavedType.BodyList);
	}

	public int GetEquipId(SavedType type) {
		return PlayerPrefs.GetInt("Equip" + type, -1);
	}

	public void SetEquipId(SavedType type, int id) {
		PlayerPrefs.SetInt("Equip" + type, id);
	}
}
