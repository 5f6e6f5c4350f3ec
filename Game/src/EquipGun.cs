/*
 * Mounts a gun prefab in the character's right hand, looking up the hand bone once in Awake. Each
 * SetGun call destroys the old instance and spawns the new one at the hand, using the rotation of
 * the GunTip01 child. It parents the gun to the hand and passes it to the Shooting component on
 * the scene object named "Shooting". GetCurGun returns the live instance.
 */
using UnityEngine;

public class EquipGun : MonoBehaviour {
    public GameObject gun;
    private Transform handPos;
    private GameObject curGun;
    private GameObject player;

    void Awake()
    {
        player = gameObject;
        handPos = player.transform.Find("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm/Bip001 R Hand");
    }

    public void SetGun(GameObject newGun)
    {
        if (curGun)
        {
            Destroy(curGun);
            curGun = null;
        }
        this.gun = newGun;
        DisplayGun();
    }

    private void DisplayGun()
    {
        if (handPos != null)
        {
            
            Transform gunTip01 = player.transform.Find("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm/Bip001 R Hand/GunTip01");
            curGun = Instantiate(gun, handPos.position, gunTip01.rotation) as GameObject;
			curGun.transform.parent = handPos;

			GameObject shootingObject = GameObject.Find("Shooting");
			Shooting shootingScript = shootingObject.GetComponent("Shooting") as Shooting;
			shootingScript.ChangeGun(curGun);
        }
		else Debug.Log("Error: Right hand not found");
    }
	
	public GameObject GetCurGun () {
		return curGun;
	}
}
