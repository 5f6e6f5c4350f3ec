/*
 * Attaches a sword prefab to the left forearm and toggles its trails. SetSword destroys the old
 * instance and spawns the new one at the forearm bone, giving its Sword script this character as
 * owner. Update enables every TrailRenderer in the sword only while the attack animation
 * (Player.attack_anim) is playing.
 */
using UnityEngine;

public class EquipSword : MonoBehaviour {
    public GameObject sword;
    private Transform armPos;
    private GameObject curSword;
    private GameObject player;

    void Awake()
    {
        player = gameObject;
        armPos = player.transform.Find("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Neck/Bip001 L Clavicle/Bip001 L UpperArm/Bip001 L Forearm");
    }
		
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (curSword) {
			foreach (TrailRenderer trailRenderer in curSword.GetComponentsInChildren<TrailRenderer>()) {
				// Each trail is set again every frame, so it switches off as soon as the attack
				// animation stops.
				if (curSword && player.animation.IsPlaying(Player.attack_anim)) {
					trailRenderer.enabled = true;
				}
				else {
					trailRenderer.enabled = false;
				}
			}
		}
	}

    public void SetSword(GameObject newSword)
    {
        if (curSword)
        {
            Destroy(curSword);
            curSword = null;
        }
        this.sword = newSword;
        DisplaySword();
    }

    private void DisplaySword()
    {
        if (armPos != null)
        {
            curSword = Instantiate(sword, armPos.position, armPos.rotation) as GameObject;
            curSword.transform.parent = armPos;

            Sword swordScript = curSword.GetComponent("Sword") as Sword;
            swordScript.SetOwner(player);
        }
        else Debug.Log("Error: Left hand not found");
    }
	// Return player's sword
	public GameObject GetSword () {
		return curSword;
	}
}
