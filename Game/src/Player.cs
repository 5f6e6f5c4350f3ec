/*
 * The player's robot in battle: the score of the stage, the attack animation's name, the power
 * and sword reach of the equipped loadout, and the buff it holds.
 */
using UnityEngine;

public class Player : MonoBehaviour {
	static public int score = 0;
	static public string attack_anim = "attack";

	public StartStage.BuffType buff = StartStage.BuffType.None;

	private RobotSelection selectScript;

	void Start () {
		selectScript = GameObject.Find("RobotSelection").GetComponent<RobotSelection>();
	}

	/// <summary>
	/// The power of the equipped body, main weapon, both sub weapons and core at their levels.
	/// </summary>
	public int GetPower() {
		int power = 0;
		foreach (StartFactory.ChooseRobotState state in new[] { StartFactory.ChooseRobotState.Body, StartFactory.ChooseRobotState.MainWeapon,
			StartFactory.ChooseRobotState.SubWeaponA, StartFactory.ChooseRobotState.SubWeaponB, StartFactory.ChooseRobotState.Core }) {
			RobotSelection.LevelUpAttr attr = StartFactory.GetEquippedLevelUpAttr(selectScript, state);
			if (attr != null) {
				power += attr.power;
			}
		}
		return power;
	}

	/// <summary>
	/// The equipped main weapon's sword reach at its level; 0 without a main weapon.
	/// </summary>
	public float GetSwordAttackRange() {
		RobotSelection.AttrMainWeapon mainWeapon = selectScript.GetAttrMainWeapon(selectScript.GetMainWeaponId());
		return mainWeapon != null ? mainWeapon.getSwordProperty().attackRange : 0;
	}

	public StartStage.BuffType GetBuff() {
		return buff;
	}

	/// <summary>
	/// What the main gun's damage is multiplied by: 2 under FirePower, else 1.
	/// </summary>
	public int GetFirePowerBuffValue() {
		return buff == StartStage.BuffType.FirePower ? 2 : 1;
	}
}
