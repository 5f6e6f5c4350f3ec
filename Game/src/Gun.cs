/*
 * A gun prefab's data: how it fires (power, rate, bullets, spread, shoulder-gun cooldown) and how
 * the HUD shows it.
 */
using UnityEngine;

public class Gun : MonoBehaviour {
	public enum GunType {MachineGun, ShotGun, Missile, Laser};
	public enum GunDir {Front, Back};

	[System.Serializable]
	public class GunProperty {
		public int power;
		/// <summary>
		/// Shots per second.
		/// </summary>
		public float freq = 1;
		public GameObject bullet;
		/// <summary>
		/// Fired instead of bullet under the FirePower buff.
		/// </summary>
		public GameObject bullet_super;
		public int bulletNum = 1;
		/// <summary>
		/// The spread, in degrees, that bulletNum bullets fan out over.
		/// </summary>
		public float angle;
		/// <summary>
		/// A shoulder gun's gauge refill per second and drain per shot, on a 0 to 100 gauge.
		/// </summary>
		public float coolDownInc;
		public float coolDownUsage;
		public GunType gunType;
		public GunDir gunDir;
	}

	public GunProperty gunProperty;

	public GunProperty GetGunProperty() {
		return gunProperty;
	}
}
