/*
 * One of a pair of auto-aim choice buttons, where the on field says which setting this button
 * stands for. While StartFactory is in ChooseAutoAim the button is shown, drawn bright if the
 * current setting matches on and dim otherwise. A tap or click stores on as the new setting.
 */
using UnityEngine;

public class AutoAimButton : CustomButtonTextures {
    public bool on;
	StartFactory factoryScript;
	GUITexture gui;
	bool touchBegan;
	/// <summary>
	/// Both values are set on a 0 to 255 scale. Start divides them by 255 into the 0 to 1 range
	/// that Color uses, so 128 becomes about 0.5.
	/// </summary>
	public float dimColor = 0;
	public float brightColor = 128;

	// Use this for initialization
	void Start () {
		GameObject factory = GameObject.Find("StartFactory");
		factoryScript = factory.GetComponent("StartFactory") as StartFactory;
		gui = GetComponent<GUITexture>();
		touchBegan = false;

		dimColor = dimColor/255;
		brightColor = brightColor/255;
	}

	// Update is called once per frame
	void Update () {
		if (factoryScript.GetFactoryState() == StartFactory.FactoryState.ChooseAutoAim) {
			ButtonEnabled(true);
			if (factoryScript.GetAutoAim() == on)
            {
                Touched(true);
				// Compared first so the color is written only when it differs.
				if (guiTexture.color != new Color(brightColor,brightColor,brightColor,brightColor)) {
					guiTexture.color = new Color(brightColor,brightColor,brightColor,brightColor);
				}
            }
			else {
                Touched(false);
				if (guiTexture.color != new Color(dimColor,dimColor,dimColor,brightColor)) {
					guiTexture.color = new Color(dimColor,dimColor,dimColor,40f/255f);
				}
			}
			int count = Input.touchCount;
			if (count > 0) {
				for (int i = 0; i < count; i++){
					Touch touch = Input.GetTouch(i);
					if (gui.HitTest(touch.position, Camera.main)){
						switch (touch.phase) {
						case TouchPhase.Began:
							touchBegan = true;
							break;
						case TouchPhase.Moved:
						case TouchPhase.Stationary:
							break;
						case TouchPhase.Ended:
							if (touchBegan)
								PerformAction();
							touchBegan = false;
							break;
						default:
							touchBegan = false;
							break;
						}
						break;
					} 
				}
			}
		} else {
            ButtonEnabled(false);
        }
	}

	void OnMouseDown() {
		PerformAction();
	}
	
	private void PerformAction(){
		if (factoryScript.GetFactoryState() == StartFactory.FactoryState.ChooseAutoAim) {
			// The sound plays only when the choice actually changes; tapping the option already
			// selected stores the same value without a sound.
			if (on != factoryScript.GetAutoAim())
                PlaySound();
			if (on) {
				factoryScript.SetAutoAim(true);
			}
			else {
				factoryScript.SetAutoAim(false);
			}
		}
	}
}
