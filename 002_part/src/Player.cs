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
	/// The power of the equipped body and core at their levels.
	/// </summary>
	public int GetPower() {
		int power = 0;
		RobotSelection.AttrBody body = selectScript.GetAttrBody(selectScript.GetBodyId());
		if (body != null && body.getLevelUpAttr(body.enabledLevel) != null) {
			power += body.getLevelUpAttr(body.enabledLevel).power;
		}
		RobotSelection.AttrCore core = selectScript.GetAttrCore(selectScript.GetCoreId());
		if (core != null && core.getLevelUpAttr(core.enabledLevel) != null) {
			power += core.getLevelUpAttr(core.enabledLevel).power;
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
