/*
 * Picks the enemy (tagged "Enemy") closest to the player as the target. While disabled, the auto
 * aim chosen off in the garage, it picks none.
 */
using UnityEngine;

public class AutoAim : MonoBehaviour {
	private GameObject target;

	public void FindClosetTarget() {
		target = null;
		if (!enabled) {
			return;
		}
		float closest = float.MaxValue;
		foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy")) {
			float distance = (enemy.transform.position - transform.position).sqrMagnitude;
			if (distance < closest) {
				closest = distance;
				target = enemy;
			}
		}
	}

	/// <summary>
	/// The squared distance from the position to the target, or -1 without one.
	/// </summary>
	public float GetSqrMagnitude(Vector3 position) {
		if (!target) {
			return -1;
		}
		return (target.transform.position - position).sqrMagnitude;
	}

	public void ResetTarget() {
		target = null;
	}
}
