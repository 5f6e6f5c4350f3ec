/*
 * Mounts up to two shoulder guns, left and right, on this character's spine, and either side may
 * be absent. SetShoulderGun clears whatever is mounted and records the new prefabs.
 * DisplayShoulderGun then instantiates each gun at its ShouldergunL or ShouldergunR marker and
 * parents it to the spine. It also reports each gun to the matching shooting component on the
 * scene object named "Shooting".
 */
using UnityEngine;

public class EquipShoulderGun : MonoBehaviour {
    public GameObject shoulderGun;	// Left
    public GameObject shoulderGun_R;	// Right
    private GameObject curShoulderGun;	//Left shoulder
    private GameObject curShoulderGun_R;	//Right shoulder
    
    
    // Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        
	}

    /// <summary>
    /// A null argument leaves a side empty only if something was mounted there before. If nothing
    /// was mounted, the previous prefab field is kept and spawned again.
    /// </summary>
    public void SetShoulderGun(GameObject newShoulderGun, GameObject newShoulderGun_R)
    {
        if (curShoulderGun)
        {
            Destroy(curShoulderGun);
            curShoulderGun = null;
    		shoulderGun = null;
        }
        if (curShoulderGun_R)
        {
            Destroy(curShoulderGun_R);
            curShoulderGun_R = null;
            shoulderGun_R = null;
        }
        if (newShoulderGun) {
            this.shoulderGun = newShoulderGun;
        }
        if (newShoulderGun_R) {
            this.shoulderGun_R = newShoulderGun_R;
        }
        DisplayShoulderGun();
    }
    
    private void DisplayShoulderGun()
    {
        // The spine is the parent for both guns; if it is missing, nothing is spawned and nothing
        // is logged.
        Transform spine = gameObject.transform.Find("Bip001/Bip001 Pelvis/Bip001 Spine");
        if (spine != null)
        {
  			// Left shoulder gun
            Transform bipShoulderL = gameObject.transform.Find("Bip001/Bip001 Pelvis/Bip001 Spine/ShouldergunL");
			// Each side needs both its marker bone and a prefab; a side missing either is skipped
			// without affecting the other.
			if (bipShoulderL && shoulderGun) {
				curShoulderGun = Instantiate(shoulderGun, bipShoulderL.position, bipShoulderL.rotation) as GameObject;
				curShoulderGun.transform.parent = spine;
	
				GameObject shootingObject = GameObject.Find("Shooting");
				ShoulderGunShooting shootingScript = shootingObject.GetComponent("ShoulderGunShooting") as ShoulderGunShooting;
				shootingScript.ChangeShoulderGun(curShoulderGun);
			}
			// Right shoulder gun
			Transform bipShoulderR = gameObject.transform.Find("Bip001/Bip001 Pelvis/Bip001 Spine/ShouldergunR");
			if (bipShoulderR && shoulderGun_R) {
				curShoulderGun_R = Instantiate(shoulderGun_R, bipShoulderR.position, bipShoulderR.rotation) as GameObject;
				curShoulderGun_R.transform.parent = spine;
	
				GameObject shootingObject = GameObject.Find("Shooting");
				ShoulderGunRShooting shootingScript = shootingObject.GetComponent("ShoulderGunRShooting") as ShoulderGunRShooting;
				shootingScript.ChangeShoulderGun(curShoulderGun_R);
			}
        }
    }
	
	// Return Left shoulder
	public GameObject GetCurShoulderGun () {
		return curShoulderGun;
	}
	
	// Return Right shoulder
	public GameObject GetCurShoulderGun_R () {
		return curShoulderGun_R;
	}
}
