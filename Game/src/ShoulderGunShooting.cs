/*
 * Fires the left shoulder-mounted gun and owns CoolDownMode, the enum both shoulder guns use for
 * their 0 to 100 cooldown gauge. Each shot triggered by Shooting drains the gauge. Emptying it
 * enters Recovery, which blocks firing until per-frame refills bring the gauge back to 100 and the
 * mode returns to Active. Full, set from outside, holds the gauge at 100 with no drain. Nothing
 * runs until ChangeShoulderGun supplies the gun, its properties and its GunFire flash object, and
 * the SlotCD widget is updated with every gauge change.
 */
using UnityEngine;

public class ShoulderGunShooting : MonoBehaviour {
  private float shoulderGunCoolDown;
  private CoolDownMode shoulderGunCoolDownMode;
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

  // record the cool down mode of shoulderGun
  public enum CoolDownMode{
    Active,
    Recovery,
    Full
  }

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
    // The gauge starts full and the mode starts as Active.
    shoulderGunCoolDown = 100;
    shoulderGunCoolDownMode = CoolDownMode.Active;
  }
  
  // Update is called once per frame
  private void Update () {
    if (curShoulderGun) {
      // If the player object was destroyed, it is looked up again by tag.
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
      // Passes slot position index 1, where the right gun passes 2.
      pos = slotTexturesScript.GetPos(curGunProperty.gunType, curGunProperty.gunDir, 1);
    }

    if (slotScript) {
      Debug.Log("slot : " + pos.ToString());
      slotScript.SetIconTextures(iconTextures, pos);
    }
    
    Transform gunFireTrans = shoulderGun.transform.FindChild("GunFire");
    gunFire = gunFireTrans ? gunFireTrans.gameObject : null;
    if (gunFire && gunFire.renderer) {
      gunFire.renderer.enabled = false;
    }
  }

  private void CoolDownRecover(){
    if (shoulderGunCoolDown < 100) {
      // For example, a coolDownInc of 25 refills an empty gauge in 4 s. The value is clamped to
      // 100, and only then does Recovery go back to Active.
      float inc = Time.deltaTime * curGunProperty.coolDownInc;
      if (shoulderGunCoolDown + inc >= 100) {
        shoulderGunCoolDown = 100;
        if (shoulderGunCoolDownMode == CoolDownMode.Recovery) {
          shoulderGunCoolDownMode = CoolDownMode.Active;
        }
      } else {
        shoulderGunCoolDown += inc;
      }
    }

    if (slotScript) {
      slotScript.SetStatus(shoulderGunCoolDownMode, shoulderGunCoolDown);
    }
  }

  private void CoolDownUse(){
    if (shoulderGunCoolDownMode != CoolDownMode.Full) {
      // With usage 40 the gauge goes 100, 60, 20; then 20 is not above 40, so the gauge drops to 0
      // and Recovery starts.
      if (shoulderGunCoolDown > curGunProperty.coolDownUsage) {
        shoulderGunCoolDown -= curGunProperty.coolDownUsage;
        
        if (slotScript) {
          slotScript.SetStatus(CoolDownMode.Active, shoulderGunCoolDown);
        }

      } else {
        shoulderGunCoolDown = 0;
        shoulderGunCoolDownMode = CoolDownMode.Recovery;
        if (slotScript) {
          slotScript.SetStatus(CoolDownMode.Recovery, shoulderGunCoolDown);
        }
      }
    }
  }

  public void SetCoolDownMode(CoolDownMode mode){
    if (curShoulderGun) {
      shoulderGunCoolDownMode = mode;
      // Only Full resets the gauge. Full then persists, because CoolDownRecover changes only
      // Recovery and CoolDownUse skips Full.
      if (mode == CoolDownMode.Full) {
        shoulderGunCoolDown = 100;
        if (slotScript) {
          slotScript.SetStatus(CoolDownMode.Full, shoulderGunCoolDown);
        }
      }
    }
  }

  private void SpawnBullet(GameObject bulletPrefab, Vector3 position, Quaternion rotation){
    GameObject obj = Spawner.Spawn(bulletPrefab, position, rotation);
    Bullet bullet = obj.GetComponent("Bullet") as Bullet;
    // When the root has no Bullet, the last direct child tagged Bullet is used.
    if (!bullet) {
      for (int i = 0; i < obj.transform.GetChildCount(); i++) {
        if (obj.transform.GetChild(i).tag == "Bullet") {
          bullet = obj.transform.GetChild(i).GetComponent("Bullet") as Bullet;
        }
      }
    }

    bullet.SetPlayer(player);
    // The FirePower buff changes only which prefab is spawned; damage here is not scaled by it.
    bullet.SetPower(curGunProperty.power + playerScript.GetPower());
  }

  public void FireBullet(){
    if (curShoulderGun) {
      float interval = 1/ curGunProperty.freq;
      // Firing needs the 1/freq interval to have passed and the mode not to be Recovery. A playing
      // attack animation also cancels the shot.
      if (Time.time > lastShotTime + interval && shoulderGunCoolDownMode != CoolDownMode.Recovery){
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
            // Fans bulletNum bullets evenly in yaw over angle degrees; 5 bullets over 40 degrees
            // get -20, -10, 0, 10 and 20.
            rotDelta.eulerAngles = new Vector3(0, -0.5f*curGunProperty.angle + curGunProperty.angle/(curGunProperty.bulletNum - 1)*i, 0);
            Quaternion shootRot = rotDelta * gunTipTrans.rotation;
            SpawnBullet(bulletPrefab, (gunFireTrans ? gunFireTrans : gunTipTrans).position, shootRot);
          }
        } else if (curGunProperty.bulletNum == 1) {
          if (gunFireTrans){
            SpawnBullet(bulletPrefab, gunFireTrans.position, gunTipTrans.rotation);
          } else {
            SpawnBullet(bulletPrefab, gunTipTrans.position, gunTipTrans.rotation);
          }
        } else {
          Debug.Log("No default bulletNum for " + curShoulderGun.name);
        }
        // Each accepted trigger drains the gauge once, however many bullets the spread spawned.
        CoolDownUse();
        lastShotTime = Time.time;
      }//end if (Time.time ...
      // While Recovery holds, each trigger call refills the gauge one extra step beyond Update's.
      if (shoulderGunCoolDownMode == CoolDownMode.Recovery) {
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
