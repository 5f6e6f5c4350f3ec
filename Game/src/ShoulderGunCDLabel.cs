/*
 * Declares a shoulder-gun cooldown value and mode but has no methods.
 */
using UnityEngine;

public class ShoulderGunCDLabel : MonoBehaviour {
  private float shoulderGunCoolDown;
  private ShoulderGunShooting.CoolDownMode shoulderGunCoolDownMode;
}
