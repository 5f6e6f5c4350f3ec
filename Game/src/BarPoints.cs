/*
 * Stat bar made of child GUI textures. Start places each point relative to startingPos, scaled by
 * the screen ratio from AdjustScreen. While StartFactory is in ChooseRobot, Update shows the first
 * magnitude points and hides the rest; in any other state all points are hidden. SetMagnitude
 * changes how many points are lit.
 */
using UnityEngine;

public class BarPoints : MonoBehaviour {
    public Vector2 startingPos;
    public GUITexture[] barPoints;
    int magnitude = 9; // Default magnitude

	StartFactory factoryScript;

    // Use this for initialization
    void Start () {
		GameObject factory = GameObject.Find("StartFactory");
		factoryScript = factory.GetComponent("StartFactory") as StartFactory;

	    // Replaces any array set in the inspector with the child GUI textures, in hierarchy order,
	    // which decides which points count as first.
	    barPoints = gameObject.GetComponentsInChildren<GUITexture>();
	    
	    float ratio = AdjustScreen.GetGUIRatio();
	    Rect windowRect = AdjustScreen.getGUIRect();
	    
	    for (int i = 0; i < barPoints.Length; i++) {
	        CustomGUITexture customTexture = barPoints[i].GetComponent("CustomGUITexture") as CustomGUITexture;
	        
	        Rect pixelPos = customTexture.GetDefaultInset();
	        pixelPos.x = windowRect.x + (startingPos.x + pixelPos.x) * ratio;
	        // Converts the downward design y to the inset axis. For example, ratio 1, window y 0,
	        // startingPos.y 10, inset y 5 and height 4 give -(10+5+4) - 4 = -23.
	        pixelPos.y = -windowRect.y + (startingPos.y + pixelPos.y + pixelPos.height) * ratio * -1f - pixelPos.height * ratio;
	        pixelPos.width *= ratio;
	        pixelPos.height *= ratio;
	        barPoints[i].pixelInset = pixelPos;
	    }
	}

    // Update is called once per frame
    void Update () {
        if (factoryScript.GetFactoryState() == StartFactory.FactoryState.ChooseRobot) {
            for (int i = 0; i < barPoints.Length; i++) {
                // Indices below magnitude are lit, so magnitude 3 lights points 0, 1 and 2, and
                // any value past the array length lights them all.
                if (i < magnitude) {
                    if (!barPoints[i].guiTexture.enabled)
                        barPoints[i].guiTexture.enabled = true;
                } else {
                    if (barPoints[i].guiTexture.enabled)
                        barPoints[i].guiTexture.enabled = false;
                }
            }
        } else {
            foreach (GUITexture barPoint in barPoints) {
                if (barPoint.guiTexture.enabled)
                    barPoint.guiTexture.enabled = false;
                }
        }
    }

    public void SetMagnitude (int value) {
        magnitude = value;
    }
}
