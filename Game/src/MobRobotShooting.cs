/*
 * Fires the equipped gun for a mob robot: ChangeGun reads the gun's properties and its Fire child,
 * FireBullet spawns bullets aimed at the player at the gun's rate and shows the muzzle flash, and
 * Update hides that flash 0.1 s later while the stage is running.
 */
using UnityEngine;

public class MobRobotShooting : MonoBehaviour
{
	private float lastShotTime;
	
	private GameObject gunFire;
	private float lastFireTime;
	
	private Gun.GunProperty curGunProperty;
	
	private Mob01 _mobScript;

	// Use this for initialization
	void Start () {
		lastShotTime = 0;
		_mobScript = GetComponent<Mob01>();
	}
	
	// Update is called once per frame
	void Update () {
		
		// Outside the Start state the flash is left as it is.
		if (StartStage.stageState != StartStage.StageState.Start) {
			return;
		}
		
		if (gunFire && gunFire.renderer && gunFire.renderer.enabled) {
			if (lastFireTime + 0.1f < Time.time) {
				gunFire.renderer.enabled = false;
			}
		}
	}
	
	public void ChangeGun(GameObject gun) {
		Gun gunscript = gun.GetComponent("Gun") as Gun;
		curGunProperty = gunscript.GetGunProperty();
		
		gunFire = gun.transform.FindChild("Fire").gameObject;
		if (gunFire.renderer) {
			gunFire.renderer.enabled = false;
		}
	}
	
	private void SpawnBullet(GameObject bulletPrefab, Vector3 position, Quaternion rotation) {
        GameObject spawnedBullet = Spawner.Spawn(bulletPrefab, position, rotation);
		if (spawnedBullet != null) {
       		Bullet bullet = spawnedBullet.GetComponent<Bullet>();
       		if (bullet == null)
           		bullet = spawnedBullet.GetComponentInChildren<Bullet>();
       		bullet.SetPlayer(gameObject);
       		// Damage is the gun's power plus the mob's own power.
       		bullet.SetPower(curGunProperty.power + _mobScript.getPower());
       		bullet.SetBulletTargetType(Bullet.BulletTargetType.TARGET_PLAYER);
    	}

	}
	
	public bool FireBullet()
	{		
		// Minimum interval between shots: freq 4 gives 0.25 s, and because lastShotTime starts at
		// 0 the first shot waits until Time.time passes that. A freq of 0 gives an infinite
		// interval, so the gun never fires.
		float curGunFreq = 1.0f / curGunProperty.freq;
		if (Time.time > lastShotTime + curGunFreq) {
			if (gameObject.animation.IsPlaying(Player.attack_anim)) {
				return false;
			}
			if (gunFire && gunFire.renderer) {
				gunFire.renderer.enabled = true;
				lastFireTime = Time.time;
			}
			
			Transform gunTipPosTransform = gameObject.transform.Find("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm/Bip001 R Hand/GunTip01");
			
			GameObject bullet = curGunProperty.bullet;
			
			if (curGunProperty.bulletNum > 1) {
				for (int i = 0; i < curGunProperty.bulletNum; ++i) {
					Quaternion rotDelta = Quaternion.identity;
					// Spreads the bullets evenly across the angle, centred on the tip's aim: angle
					// 30 with 3 bullets gives yaw offsets of -15, 0 and 15.
					rotDelta.eulerAngles = new Vector3(0, -0.5f * curGunProperty.angle
														  + curGunProperty.angle / (curGunProperty.bulletNum - 1) * i, 0);
					Quaternion rot = rotDelta * gunTipPosTransform.rotation;
					SpawnBullet(bullet, gunFire.transform.position, rot);
				}
			}
			else if (curGunProperty.bulletNum == 1) {
				SpawnBullet(bullet, gunFire.transform.position, gunTipPosTransform.rotation);
			} else {				
				Debug.Log ("No default bulletNum for " + gunFire.transform.parent.gameObject.name);
			}
			// The cooldown restarts even when no bullet was spawned.
			lastShotTime = Time.time;
			return true;
		}
		return false;
	}
		
}
