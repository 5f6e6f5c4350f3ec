/*
 * Attaches an instance of the booster prefab to the robot's spine bone on Start, and replaces it
 * on SetBooster by destroying the previous instance first.
 */
using UnityEngine;

public class MobRobotEquipBooster : MonoBehaviour {
	
	public GameObject booster;
	
	private Transform spinePos;
	
	private GameObject curBooster;
	
	void Awake () {
		spinePos = gameObject.transform.Find("Bip001/Bip001 Pelvis/Bip001 Spine");
	}
	
	// Use this for initialization
	void Start () {
		DisplayBooster();
	}
	
	public void SetBooster(GameObject newBooster) {
		if (curBooster) {
			GameObject.Destroy(curBooster);
			curBooster = null;
		}
		booster = newBooster;
		DisplayBooster();
	}
	
	private void DisplayBooster() {
		if (spinePos) {
			// The instance takes the pose of the Booster node but is parented to the spine, so it
			// follows the spine's movement.
			Transform boosterPosTransform = gameObject.transform.Find("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Z Booster");
			curBooster = Instantiate(booster, boosterPosTransform.position, boosterPosTransform.rotation) as GameObject;
			curBooster.transform.parent = spinePos;
		}
		else {
			Debug.Log ("Error: Spine not found");
		}
	}
	
	public GameObject GetCurBooster() {
		return curBooster;
	}
}
