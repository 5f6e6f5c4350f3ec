/*
 * Attaches an instance of the gun prefab to the robot's right hand on Start or SetGun, then passes
 * it to MobRobotShooting if that component is present, so shots use the new gun's properties and
 * muzzle flash.
 */
using UnityEngine;

public class MobRobotEquipGun : MonoBehaviour {
	
	public GameObject gun;
	
	private Transform handPos;
	
	private GameObject curGun;
	private GameObject player;
	
	void Awake () {
		// Awake runs before Start, so the hand bone is found before the first DisplayGun.
		player = gameObject;
		handPos = player.transform.Find("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm/Bip001 R Hand");
	}
	
	// Use this for initialization
	void Start () {
		DisplayGun();
	}
	
	public void SetGun(GameObject newGun) {
		if (curGun) {
			GameObject.Destroy(curGun);
			curGun = null;
		}
		gun = newGun;
		DisplayGun();
	}
	
	private void DisplayGun() {
		if (handPos) {
			Transform gunPosTransform = player.transform.Find("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm/Bip001 R Hand/GunTip01");
			// Position comes from the hand bone and rotation from the GunTip01 node.
			curGun = Instantiate(gun, handPos.position, gunPosTransform.rotation) as GameObject;
			curGun.transform.parent = handPos;
			MobRobotShooting mobShooting = gameObject.GetComponent<MobRobotShooting>();
			if (mobShooting) {
				mobShooting.ChangeGun(curGun);
			}
		}
		else {
			Debug.Log ("Error: Right hand not found");
		}
	}
	
	public GameObject GetCurGun() {
		return curGun;
	}
}
