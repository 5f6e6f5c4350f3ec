/*
 * The player's sword swing: once allowed by SetCanWield, ManualWield plays the attack animation.
 */
using UnityEngine;

public class Wielding : MonoBehaviour {
	private bool canWield;

	public void SetCanWield(bool flag) {
		canWield = flag;
	}

	/// <summary>
	/// Swings when allowed and not already swinging; true when it swung.
	/// </summary>
	public bool ManualWield() {
		if (!canWield || animation.IsPlaying(Player.attack_anim)) {
			return false;
		}
		canWield = false;
		animation.Play(Player.attack_anim);
		return true;
	}
}
