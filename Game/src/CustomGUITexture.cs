/*
 * Keeps a GUI texture's design-size inset and scales it to the screen: the scene's inset is the
 * default, and Resize places the texture by AdjustScreen.
 */
using UnityEngine;

public class CustomGUITexture : MonoBehaviour {
	private Rect defaultInset;

	void Awake () {
		defaultInset = guiTexture.pixelInset;
	}

	void Start () {
		Resize();
	}

	public void SetDefaultInset(Rect inset) {
		defaultInset = inset;
	}

	public Rect GetDefaultInset() {
		return defaultInset;
	}

	public void Resize() {
		float ratio = AdjustScreen.GetGUIRatio();
		Rect rect = AdjustScreen.getGUIRect();
		guiTexture.pixelInset = new Rect(rect.x + defaultInset.x * ratio, -rect.y + defaultInset.y * ratio,
			defaultInset.width * ratio, defaultInset.height * ratio);
	}
}
