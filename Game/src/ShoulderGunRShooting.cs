/*
 * Fires the right shoulder-mounted gun and manages its cooldown gauge, which runs from 0 to 100
 * and is mirrored to a SlotCD widget. Shooting calls FireBullet while the fire stick is held. Each
 * shot drains the gauge by the gun's usage, and draining it empty switches to Recovery, which
 * blocks firing until the gauge refills to 100. Update and FireBullet do nothing until
 * ChangeShoulderGun assigns a gun. Full mode, set from outside, pins the gauge at 100 and stops
 * the drain.
 */
using UnityEngine;

public class ShoulderGunRShooting : MonoBehaviour {
  private float shoulderGunRCoolDown;
  private ShoulderGunShooting.CoolDownMode shoulderGunRCoolDownMode;
  public GameObject slotCD = null;

  private float lastShotTime = 0;
  private GameObject gunFire = null;
  private float lastFireTime = 0;
  private GameObject player;
  private GameObject slotTextures;
  private GameObject curShoulderGun = null;
  private Gun.GunProperty curGunProperty;//当前装备的gun的property
  private SlotCD slotScript;
  private Player playerScript;

  private void Awake() {
    player = GameObject.FindGameObjectWithTag("Player");
    playerScript = player.GetComponent("Player") as Player;
    slotTextures = GameObject.Find("SlotTextures");

    if (slotCD) {
      slotScript = slotCD.GetComponent("SlotCD") as SlotCD;
    }
  }

  // Use this for initialization
  private void Start () {
    lastShotTime = 0;
    // The gauge starts full and firing is allowed.
    shoulderGunRCoolDown = 100;
    shoulderGunRCoolDownMode = ShoulderGunShooting.CoolDownMode.Active;
  }
  
  // Update is called once per frame
  private void Update () {
    if (curShoulderGun) {
      // Re-finds the tagged player if the cached object has been destroyed.
      if (!player) {
        player = GameObject.FindGameObjectWithTag("Player");
        playerScript = player.GetComponent("Player") as Player;
      }
      if (gunFire != null && gunFire.renderer != null && gunFire.renderer.enabled && lastFireTime+0.1f < Time.time) {
        gunFire.renderer.enabled = false;
      }
      CoolDownRecover();
    }
  }

  public void ChangeShoulderGun(GameObject shoulderGun){
    curShoulderGun = shoulderGun;

    Gun gunScript = shoulderGun.GetComponent("Gun") as Gun;
    curGunProperty = gunScript.GetGunProperty();
    SlotTextures slotTexturesScript = slotTextures.GetComponent("SlotTextures") as SlotTextures;
    Texture[] iconTextures = null;
    Vector2 pos = new Vector2();

    if (slotTexturesScript) {
      iconTextures = slotTexturesScript.GetTextures(curGunProperty.gunType, curGunProperty.gunDir);

      // Passes slot position index 2, where ShoulderGunShooting passes 1.
      pos = slotTexturesScript.GetPos(curGunProperty.gunType, curGunProperty.gunDir, 2);
    }

    if (slotScript) {
      slotScript.SetIconTextures(iconTextures, pos);
    }
    
    // The GunFire child's renderer serves as the muzzle flash; it is shown on each shot and hidden
    // 0.1 s later by Update.
    Transform gunFireTrans = shoulderGun.transform.FindChild("GunFire");
    gunFire = gunFireTrans ? gunFireTrans.gameObject : null;
    if (gunFire && gunFire.renderer) {
      gunFire.renderer.enabled = false;
    }
  }

  private void CoolDownRecover(){
    if (shoulderGunRCoolDown < 100) {
      // The refill rate is coolDownInc per second, so at 20 an empty gauge takes 5 s. Recovery
      // turns back to Active only when the gauge reaches 100.
      float inc = Time.deltaTime * curGunProperty.coolDownInc;
      if (shoulderGunRCoolDown + inc >= 100) {
        shoulderGunRCoolDown = 100;
        if (shoulderGunRCoolDownMode == ShoulderGunShooting.CoolDownMode.Recovery) {
          shoulderGunRCoolDownMode = ShoulderGunShooting.CoolDownMode.Active;
        }
      } else {
        shoulderGunRCoolDown += inc;
      }
    }

    if (slotScript) {
      slotScript.SetStatus(shoulderGunRCoolDownMode, shoulderGunRCoolDown);
    }
  }

  private void CoolDownUse(){
    // Full mode never drains the gauge.
    if (shoulderGunRCoolDownMode != ShoulderGunShooting.CoolDownMode.Full) {
      // The strict greater-than matters: with usage 30 a full gauge goes 100, 70, 40, 10, and the
      // next shot empties it and enters Recovery.
      if (shoulderGunRCoolDown > curGunProperty.coolDownUsage) {
        shoulderGunRCoolDown -= curGunProperty.coolDownUsage;
        
        if (slotScript) {
          slotScript.SetStatus(ShoulderGunShooting.CoolDownMode.Active, shoulderGunRCoolDown);
        }

      } else {
        shoulderGunRCoolDown = 0;
        shoulderGunRCoolDownMode = ShoulderGunShooting.CoolDownMode.Recovery;
        if (slotScript) {
          slotScript.SetStatus(ShoulderGunShooting.CoolDownMode.Recovery, shoulderGunRCoolDown);
        }
      }
    }
  }

  public void SetCoolDownMode(ShoulderGunShooting.CoolDownMode mode){
    if (curShoulderGun) {
      shoulderGunRCoolDownMode = mode;
      // Other modes only change the mode and leave the gauge as it is; Full also refills it. Full
      // stays until another SetCoolDownMode call, because CoolDownRecover only leaves Recovery.
      if (mode == ShoulderGunShooting.CoolDownMode.Full) {
        shoulderGunRCoolDown = 100;
        if (slotScript) {
          slotScript.SetStatus(ShoulderGunShooting.CoolDownMode.Full, shoulderGunRCoolDown);
        }
      }
    }
  }

  private void SpawnBullet(GameObject bulletPrefab, Vector3 position, Quaternion rotation){
    GameObject obj = Spawner.Spawn(bulletPrefab, position, rotation);
    Bullet bullet = obj.GetComponent("Bullet") as Bullet;
    if (!bullet) {
      // When the root has no Bullet, direct children tagged Bullet are searched and the last match
      // wins.
      for (int i = 0; i < obj.transform.GetChildCount(); i++) {
        if (obj.transform.GetChild(i).tag == "Bullet") {
          bullet = obj.transform.GetChild(i).GetComponent("Bullet") as Bullet;
        }
      }
    }

    bullet.SetPlayer(player);
    // Unlike the main gun, power is gun plus player power with no buff multiplier; the FirePower
    // buff only swaps the prefab.
    bullet.SetPower(curGunProperty.power + playerScript.GetPower());
  }

  public void FireBullet(){
    if (curShoulderGun) {
      float interval = 1/ curGunProperty.freq;
      // A shot needs the 1/freq interval to have passed and a mode other than Recovery.
      if (Time.time > lastShotTime + interval && shoulderGunRCoolDownMode != ShoulderGunShooting.CoolDownMode.Recovery){
        //如果在播放攻击动画中，则不发射子弹
        if (player.animation.IsPlaying(Player.attack_anim)) {
          return;
        }
        if (gunFire != null && gunFire.renderer != null) {
          gunFire.renderer.enabled = true;
          lastFireTime = Time.time;
        }

        Transform gunFireTrans = curShoulderGun.transform.FindChild("GunFire");
        Transform gunTipTrans = curShoulderGun.transform.FindChild("GunTip");

        GameObject bulletPrefab;
        if (playerScript.GetBuff() == StartStage.BuffType.FirePower) {
          bulletPrefab = curGunProperty.bullet_super;
        } else {
          bulletPrefab = curGunProperty.bullet;
        }
        if (curGunProperty.bulletNum > 1) {
          for (int i = 0; i < curGunProperty.bulletNum; i++) {
            Quaternion rotDelta = Quaternion.identity;
            // This is the same even yaw fan as the main gun, spawned at GunFire and oriented from
            // GunTip.
            rotDelta.eulerAngles = new Vector3(0, -0.5f*curGunProperty.angle + curGunProperty.angle/(curGunProperty.bulletNum - 1)*i, 0);
            Quaternion shootRot = rotDelta * gunTipTrans.rotation;
            SpawnBullet(bulletPrefab, (gunFireTrans ? gunFireTrans : gunTipTrans).position, shootRot);
          }
        } else if (curGunProperty.bulletNum == 1) {
          // A single bullet spawns at GunTip instead when GunFire is absent.
          if (gunFireTrans){
            SpawnBullet(bulletPrefab, gunFireTrans.position, gunTipTrans.rotation);
          } else {
            SpawnBullet(bulletPrefab, gunTipTrans.position, gunTipTrans.rotation);
          }
        } else {
          Debug.Log("No default bulletNum for " + curShoulderGun.name);
        }
        CoolDownUse();
        lastShotTime = Time.time;
      }//end if (Time.time ...
      // Holding the trigger during Recovery adds a refill step here on top of the one in Update.
      if (shoulderGunRCoolDownMode == ShoulderGunShooting.CoolDownMode.Recovery) {
        CoolDownRecover();
      }
    }
  }

  //暂时使用，应该没啥用
  public void SetSlot(GameObject slot){
    if (slot) {
      slotCD = slot;
      slotScript = slot.GetComponent("SlotCD") as SlotCD;
    }
  }
}
