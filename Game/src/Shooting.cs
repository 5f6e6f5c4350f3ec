/*
 * Drives the player's main gun from the firing joystick and also triggers both shoulder guns. Each
 * frame of a running stage, a held stick first refreshes auto-aim and tries a melee swing when a
 * target is within sword range; the main gun and shoulder guns fire only if no swing happens.
 * ChangeGun must run before any shot, because FireBullet reads the gun properties and the muzzle
 * flash object it stores. The flash is shown on each shot and hidden by Update 0.1 seconds later.
 */
using UnityEngine;

/// <summary>
/// 射击类，挂在需要射击的对象上，设定射击速度和子弹的prefab，
/// 当FireBullet调用时在当前位置创建一个子弹
/// </summary>
public class Shooting : MonoBehaviour {
  public GameObject firingStick = null;
  private float lastShotTime = 0;
  private GameObject gunFire = null;
  private float lastFireTime = 0;
  private Gun.GunProperty curGunProperty;

  private Wielding wielding;
  private ShoulderGunShooting shoulderGunShooting;
  private ShoulderGunRShooting shoulderGunRShooting;
  private Player playerScript;
  private AutoAim autoAimScript;

  private void Start(){
    lastShotTime = 0;
    wielding = this.gameObject.GetComponent("Wielding") as Wielding;
    shoulderGunShooting = this.gameObject.GetComponent("ShoulderGunShooting") as ShoulderGunShooting;
    shoulderGunRShooting = this.gameObject.GetComponent("ShoulderGunRShooting") as ShoulderGunRShooting;
    autoAimScript = this.gameObject.GetComponent("AutoAim") as AutoAim;
    playerScript = this.gameObject.GetComponent("Player") as Player;
  }

  private void Update(){
    if (StartStage.stageState != StartStage.StageState.Start) {
      return;
    }

    // Hides the muzzle flash once 0.1 s has passed since the shot that showed it.
    if (gunFire != null && gunFire.renderer != null && gunFire.renderer.enabled && lastFireTime+0.1f < Time.time) {
      gunFire.renderer.enabled = false;
    }

      if(GetTouched())
      {
      bool wielded = false;
      if (autoAimScript != null) {
        // 每次晃动摇杆都自动选敌人，因为地图上会有新怪进来
        autoAimScript.FindClosetTarget();

        float autoSwingRange = playerScript.GetSwordAttackRange();
        float sqrDistance = autoAimScript.GetSqrMagnitude(transform.position);
        // The squared distance from GetSqrMagnitude is compared with the squared sword range. A
        // negative distance or a zero range skips the swing.
        if (autoSwingRange > 0 && sqrDistance >= 0 && sqrDistance <= autoSwingRange * autoSwingRange && wielding != null && wielding.enabled) {
          wielding.SetCanWield(true);
          wielded = wielding.ManualWield();
        }
      } else if (wielding != null && wielding.enabled) {
        wielded = wielding.ManualWield();
      }
        // A swing that went through suppresses all gun fire for this frame.
        if(wielded == false && this.enabled)
        {
          FireBullet();
          
          if(shoulderGunShooting != null)
          shoulderGunShooting.FireBullet();

          if(shoulderGunRShooting != null)
          shoulderGunRShooting.FireBullet();
        }
      }
    else{
      // Releasing the stick clears the auto-aim target, so the next press picks one afresh.
      if (autoAimScript != null) {
        autoAimScript.ResetTarget();
      }
    }
  }

  public void ChangeGun(GameObject gun){
    Gun gunScript = gun.GetComponent("Gun") as Gun;
    curGunProperty = gunScript.GetGunProperty();

    gunFire = gun.transform.FindChild("Fire").gameObject;
    if (gunFire.renderer != null) {
      gunFire.renderer.enabled = false;
    }
  }

  private void SpawnBullet(GameObject bulletPrefab, Vector3 position, Quaternion rotation){
    GameObject obj = Spawner.Spawn(bulletPrefab, position, rotation);
    Bullet bullet = obj.GetComponent<Bullet>();//子弹有可能在child节点中，所以如果上面获取不到时，试下GetComponentInChildren
    if (bullet == null) {
      bullet = obj.GetComponentInChildren<Bullet>();
    }
    //创建子弹后给子弹设置对应的player，这样子弹碰到障碍物消失时能够通知player
    //子弹射中敌人时，敌人掉血是从player中获取的，子弹自己不知道自己的攻击伤害值是多少
    bullet.SetPlayer(this.gameObject);
    // Damage is (gun power + player power) times the fire-power buff value, for example (10 + 5) *
    // 2 = 30.
    int power = curGunProperty.power + playerScript.GetPower();
    power *= playerScript.GetFirePowerBuffValue();

    bullet.SetPower(power);
  }

  private void FireBullet(){
    // This is the minimum time between shots; a freq of 4 gives 0.25 s.
    float interval = 1/ curGunProperty.freq;
    if (Time.time > lastShotTime + interval){
      //如果在播放攻击动画中，则不发射子弹
      if (gameObject.animation.IsPlaying(Player.attack_anim)) {
        // Returning before lastShotTime is set lets the shot go out on the first frame after the
        // attack animation ends.
        return;
      }
      if (gunFire != null && gunFire.renderer != null) {
        gunFire.renderer.enabled = true;
        lastFireTime = Time.time;
      }

      Transform gunTip = this.gameObject.transform.Find("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm/Bip001 R Hand/GunTip01");
      GameObject bulletPrefab;
      if (playerScript.GetBuff() == StartStage.BuffType.FirePower) {
        bulletPrefab = curGunProperty.bullet_super;
      } else {
        bulletPrefab = curGunProperty.bullet;
      }
      // For a spread shot, bullets fan out evenly in yaw across angle degrees around the GunTip01
      // rotation; for example, 3 bullets over 30 degrees get offsets of -15, 0 and 15.
      if (curGunProperty.bulletNum > 1) {
        for (int i = 0; i < curGunProperty.bulletNum; i++) {
          Quaternion rotDelta = Quaternion.identity;
          rotDelta.eulerAngles = new Vector3(0, -0.5f*curGunProperty.angle + curGunProperty.angle/(curGunProperty.bulletNum - 1)*i, 0);
          Quaternion shootRot = rotDelta * gunTip.rotation;
          SpawnBullet(bulletPrefab, gunFire.transform.position, shootRot);
        }
      } else if (curGunProperty.bulletNum == 1) {
        SpawnBullet(bulletPrefab, gunFire.transform.position, gunTip.rotation);       
      } else {
        // A bulletNum below 1 only logs, yet lastShotTime still advances.
        Debug.Log("No default bulletNum for " + gunFire.transform.parent.gameObject.name);
      }

      lastShotTime = Time.time;
    }
  }
  
  private bool GetTouched(){
    if (firingStick) {
      Joystick firingScript = (Joystick)firingStick.GetComponent("Joystick");
      if (firingScript) {
        return firingScript.IsFingerDown();
      } else {
        return false;
      }
    }
    return false;
  }

  private bool GetTouchedBegan(){
    if (firingStick) {
      Joystick firingScript = (Joystick)firingStick.GetComponent("Joystick");
      if (firingScript) {
        return firingScript.GetTouchedBegan();
      } else {
        return false;
      }
    }
    return false;
  }

  public void SetFiringStick(GameObject fStick){
    // A null stick is ignored and the current one is kept.
    if (fStick) {
      firingStick = fStick;
    }
  }
}
