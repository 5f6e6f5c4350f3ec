/*
 * A fired bullet: who fired it, the damage it carries and whom it may hit.
 */
using UnityEngine;

public class Bullet : MonoBehaviour {
	public enum BulletTargetType {TARGET_ENEMY, TARGET_PLAYER};

	public GameObject player;
	public int power;
	public BulletTargetType targetType = BulletTargetType.TARGET_ENEMY;

	public void SetPlayer(GameObject player) {
		this.player = player;
	}

	public void SetPower(int power) {
		this.power = power;
	}

	public void SetBulletTargetType(BulletTargetType type) {
		targetType = type;
	}
}
