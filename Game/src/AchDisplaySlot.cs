/*
 * Draws one row of the achievement screen. While StartFactory is in the Achievement state, the row
 * is shown and refreshed every frame from the achievement at index id, filling its AchDesc,
 * AchIcon and AchStatus child textures. In any other state the label is hidden. SetAchDisplay
 * points the slot at another achievement and refreshes it at once.
 */
using UnityEngine;

public class AchDisplaySlot : CustomLabel {
    StartFactory factoryScript;
    public Vector2 offset;
    /// <summary>
    /// Index 0 is the status image for an achievement not yet reached, and index 1 the image for
    /// one that is reached.
    /// </summary>
    public Texture[] achieved;
    public int id;

    GUITexture descTexture;
    GUITexture iconTexture;
    GUITexture statusTexture;
	
	// Use this for initialization
	void Start () {
        GameObject factory = GameObject.Find("StartFactory");
        factoryScript = factory.GetComponent("StartFactory") as StartFactory;
        descTexture = transform.FindChild("AchDesc").guiTexture;
        iconTexture = transform.FindChild("AchIcon").guiTexture;
        statusTexture = transform.FindChild("AchStatus").guiTexture;
    }

	// Update is called once per frame
	void Update () {
        if (factoryScript.GetFactoryState() == StartFactory.FactoryState.Achievement) {
            LabelEnabled(true);
            UpdateSlot();
        } else {
            LabelEnabled(false);
        }
	}

    public void SetAchDisplay(int newId)
    {
        this.id = newId;
        UpdateSlot();
    }

    private void UpdateSlot()
    {
        RobotSelection.AchievementProperty property = factoryScript.GetAchievementProperty(id);
        // A null property means there is no achievement for this id, so all three textures are
        // hidden instead.
        if (property != null)
        {
            // Each child texture is optional, and a missing one is skipped.
            if (descTexture)
            {
                descTexture.texture = property.descPara;
                descTexture.enabled = true;
            }
            if (iconTexture)
            {
                iconTexture.texture = property.icon;
                iconTexture.enabled = true;
            }
            if (statusTexture)
            {
                if (factoryScript.GetAchieved(id))
                    statusTexture.texture = achieved[1];
                else
                    statusTexture.texture = achieved[0];
                statusTexture.enabled = true;
            }
        }
        else
        {
            if (descTexture)
                descTexture.enabled = false;
            if (iconTexture)
                iconTexture.enabled = false;
            if (statusTexture)
                statusTexture.enabled = false;
        }
    }
}
