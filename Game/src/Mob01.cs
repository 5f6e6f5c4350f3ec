/*
 * An enemy: its attack power, and, for a mob robot, firing its gun at the player while the stage
 * runs.
 */
using UnityEngine;

public class Mob01 : MonoBehaviour {
	public int power;

	private MobRobotShooting shooting;

	void Start () {
		shooting = GetComponent<MobRobotShooting>();
	}

	void Update () {
		if (shooting != null && StartStage.stageState == StartStage.StageState.Start) {
			shooting.FireBullet();
		}
	}

	public int getPower() {
		return power;
	}
}
