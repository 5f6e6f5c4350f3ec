/*
 * Fits the screens, drawn for one design size, to the device: GetGUIRatio is the scale that fits
 * the design into the screen, and getGUIRect the design's rectangle on the screen, centred.
 */
using UnityEngine;

public class AdjustScreen {
	public const float DESIGN_WIDTH = 480f;
	public const float DESIGN_HEIGHT = 320f;

	public static float GetGUIRatio() {
		return Mathf.Min(Screen.width / DESIGN_WIDTH, Screen.height / DESIGN_HEIGHT);
	}

	public static Rect getGUIRect() {
		float ratio = GetGUIRatio();
		float width = DESIGN_WIDTH * ratio;
		float height = DESIGN_HEIGHT * ratio;
		return new Rect((Screen.width - width) / 2, (Screen.height - height) / 2, width, height);
	}
}
