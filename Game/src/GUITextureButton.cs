/*
 * A pane's button: a tap that begins and ends on it, or a mouse press, raises buttonEventHandler
 * with the button name set in the scene ("Yes", "No", "OK", "Back", ...). Its pane shows and hides
 * it.
 */
using UnityEngine;

public class GUITextureButton : CustomButtonTextures {
	public string buttonName;

	public delegate void ButtonEventHandler(string buttonName);
	public event ButtonEventHandler buttonEventHandler;

	private bool touchBegan;

	void Update () {
		for (int i = 0; i < Input.touchCount; i++) {
			Touch touch = Input.GetTouch(i);
			if (guiTexture.HitTest(touch.position, Camera.main)) {
				switch (touch.phase) {
				case TouchPhase.Began:
					touchBegan = true;
					Touched(true);
					break;
				case TouchPhase.Ended:
					Touched(false);
					if (touchBegan) {
						touchBegan = false;
						PerformAction();
					}
					break;
				}
				break;
			}
		}
	}

	void OnMouseDown () {
		PerformAction();
	}

	private void PerformAction() {
		PlaySound();
		if (buttonEventHandler != null) {
			buttonEventHandler(buttonName);
		}
	}
}
