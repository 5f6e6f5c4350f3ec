/*
 * Shows an achievement's icon and description on the child textures named AchCostIcon and
 * AchCostDesc; DisableIcon hides them. Start collects the children, so both methods rely on Start
 * having run first.
 */
using UnityEngine;

public class AchievementCost : MonoBehaviour {
    private GUITexture[] childGUITextures;

	// Use this for initialization
	void Start () {
        childGUITextures = transform.GetComponentsInChildren<GUITexture>();
	}

    // Update is called once per frame
    void Update () {
	
	}

    public void UpdateAch(Texture icon, Texture desc)
    {
        for (int i = 0; i < childGUITextures.Length; ++i) {
            if (childGUITextures[i].name == "AchCostIcon") {
                childGUITextures[i].texture = icon;
                childGUITextures[i].enabled = true;
            } else if (childGUITextures[i].name == "AchCostDesc") {
                childGUITextures[i].texture = desc;
                childGUITextures[i].enabled = true;
            }
        }
    }
    public void DisableIcon()
    {
        for (int i = 0; i < childGUITextures.Length; ++i) {
            // Hides every collected texture, not only the icon and description.
            childGUITextures[i].enabled = false;
        }
    }
}
