/*
 * Swaps the booster on this character. SetBooster destroys the previous instance and spawns the
 * new prefab at the "Bip001 Z Booster" bone. It then parents the booster to the spine so it
 * follows animation, and hands this character to its Booster script as owner.
 */
using UnityEngine;

public class EquipBooster : MonoBehaviour {
    public GameObject booster;
    private GameObject curBooster;

    public void SetBooster(GameObject newBooster)
    {
        if (curBooster)
        {
            Destroy(curBooster);
            curBooster = null;
        }
        this.booster = newBooster;
        DisplayBooster();
    }

    private void DisplayBooster()
    {
        Transform spine = gameObject.transform.Find("Bip001/Bip001 Pelvis/Bip001 Spine");
        if (spine != null)
        {
            Transform boosterBone = gameObject.transform.Find("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Z Booster");
            curBooster = Instantiate(booster, boosterBone.position, boosterBone.rotation) as GameObject;
            curBooster.transform.parent = spine;
            
            // The prefab must carry a Booster component, because SetOwner is called on the result
            // without a check.
            Booster boosterScript = curBooster.GetComponent("Booster") as Booster;
            boosterScript.SetOwner(this.gameObject);
        }
        else Debug.Log("Error: Spine not found");
    }
}
