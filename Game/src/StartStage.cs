/*
 * The battle stage controller on the "StartStage" object. At start it mounts the saved loadout on
 * the player (tagged "Player") and begins the stage saved for the chosen map. It holds the stage's
 * state: pause and a pending revive stop time; quitting or ending goes back to the garage; the end
 * of a game adds the score to the money, and a cleared stage saves the next one. A map's last
 * stage is the last one SceneWaveData has waves for.
 */
using UnityEngine;

public class StartStage : MonoBehaviour {
	public enum StageState {Undefined, Selected, Start, Pause, Quit, Restart, PendingRevive, GameOver, GameFinished, End};
	public enum BuffType {None, FirePower};

	static public StageState stageState = StageState.Undefined;

	/// <summary>
	/// The stage being played on the map, from 1.
	/// </summary>
	public int stage;

	private IronSlaysMain ironSlaysMain;
	private RobotSelection selectScript;
	private SceneWaveData waveData;
	private StartFactory.ChooseMapType map;

	void Start () {
		ironSlaysMain = GameObject.FindWithTag("IronSlaysMain").GetComponent<IronSlaysMain>();
		selectScript = GameObject.Find("RobotSelection").GetComponent<RobotSelection>();
		waveData = GetComponent<SceneWaveData>();
		StartFactory.LoadSavedItems(selectScript, ironSlaysMain);
		map = ironSlaysMain.selectedMap;
		stage = ironSlaysMain.GetMapStage(map);
		UpdateEnergyNumber(IronSlaysMain.enegy);

		GameObject player = GameObject.FindWithTag("Player");
		RobotSelection.AttrMainWeapon mainWeapon = selectScript.GetAttrMainWeapon(selectScript.GetMainWeaponId());
		(player.GetComponent("EquipGun") as EquipGun).SetGun(mainWeapon.gun);
		(player.GetComponent("EquipSword") as EquipSword).SetSword(mainWeapon.getSwordProperty().sword);
		(player.GetComponent("EquipBooster") as EquipBooster).SetBooster(selectScript.GetAttrBooster(selectScript.GetBoosterId()).booster);
		RobotSelection.AttrSubWeaponA subWeaponA = selectScript.GetAttrSubWeaponA(selectScript.GetSubWeaponAId());
		RobotSelection.AttrSubWeaponB subWeaponB = selectScript.GetAttrSubWeaponB(selectScript.GetSubWeaponBId());
		(player.GetComponent("EquipShoulderGun") as EquipShoulderGun).SetShoulderGun(subWeaponA != null ? subWeaponA.subWeapon : null,
			subWeaponB != null ? subWeaponB.subWeapon : null);
		(player.GetComponent("AutoAim") as AutoAim).enabled = ironSlaysMain.autoAim;

		Player.score = 0;
		Time.timeScale = 1;
		SetStageState(StageState.Selected);
	}

	void Update () {
		switch (stageState) {
		case StageState.Selected:
			SetStageState(StageState.Start);
			break;
		case StageState.Quit:
		case StageState.End:
			Application.LoadLevel("garage");
			break;
		case StageState.Restart:
			Restart();
			break;
		}
	}

	public StageState GetStageState() {
		return stageState;
	}

	public void SetStageState(StageState state) {
		stageState = state;
		switch (state) {
		case StageState.Pause:
		case StageState.PendingRevive:
			Time.timeScale = 0;
			break;
		case StageState.GameOver:
			ironSlaysMain.UpdateMoney(Player.score);
			break;
		case StageState.GameFinished:
			ironSlaysMain.UpdateMoney(Player.score);
			if (!IsLastStage()) {
				ironSlaysMain.SetMapStage(map, stage + 1);
			} else {
				ironSlaysMain.UpdateGameFinished((RobotSelection.AchMapType)((int)map + 1), true);
				// Clearing a paid map opens the next one; the free map's next one is bought.
				if (map != StartFactory.ChooseMapType.Jungle && ironSlaysMain.UnlockedStage < (int)map + 1) {
					ironSlaysMain.UnlockedStage = (int)map + 1;
				}
			}
			break;
		default:
			Time.timeScale = 1;
			break;
		}
	}

	/// <summary>
	/// Plays the saved stage of the map: the same one again, or the next one after a clear.
	/// </summary>
	public void Restart() {
		Time.timeScale = 1;
		Application.LoadLevel("stage");
	}

	public void ResumeGame() {
		Time.timeScale = 1;
	}

	public void UpdateEnergyNumber(int energy) {
		(GameObject.Find("EnergyNum").GetComponent("TextureNum") as TextureNum).setValue(energy);
	}

	/// <summary>
	/// The free map's last stage is cleared while no other map is open, so the next map must be
	/// bought.
	/// </summary>
	public bool needUnlockStage() {
		return map == StartFactory.ChooseMapType.Jungle && IsLastStage() && ironSlaysMain.UnlockedStage == 0;
	}

	private bool IsLastStage() {
		return waveData.getStageWaveData(stage + 1) == null;
	}

	public IronSlaysMain getIronSlaysMain() {
		return ironSlaysMain;
	}
}
