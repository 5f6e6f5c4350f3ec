/*
 * Shows this button only while the factory reports the Open state; a touch that begins and ends on
 * it plays a sound and opens the full-version store page. Start finds the StartFactory component,
 * and Update then reads its state every frame. A mouse press skips the touch tracking, but
 * PerformAction checks the Open state again.
 */
using UnityEngine;

public class BuyFullVerButton : CustomButtonTextures {
	private GUITexture gui;
	private StartFactory factoryScript;
	/// <summary>
	/// True only from a Began phase on this button until that touch ends, so a release that started
	/// elsewhere does nothing.
	/// </summary>
	private bool touchBegan;
	
	// Use this for initialization
	void Start () {
		GameObject factory = GameObject.Find("StartFactory");
		factoryScript = factory.GetComponent("StartFactory") as StartFactory;
		gui = GetComponent<GUITexture>();
		touchBegan = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (factoryScript.GetFactoryState() == StartFactory.FactoryState.Open) {
			ButtonEnabled (true);
			// Every finger is scanned, not just a single touch; the first touch over the button is
			// handled and the loop stops there.
			for(int i = 0; i < Input.touchCount; i++) {
				if(gui.HitTest(Input.GetTouch(i).position, Camera.main)) {
					Touch t = Input.GetTouch(i);
					switch (t.phase) {
						case TouchPhase.Began:
							touchBegan = true;
							Touched(true);
							break;
		 			 	case TouchPhase.Moved:
						case TouchPhase.Stationary:
			 				if (touchBegan) {
								Touched(true);
							}
							break;
		  					case TouchPhase.Ended:
							if (touchBegan) {
								PerformAction();
							}
							touchBegan = false;
							Touched(false);
							break;
						default:
							touchBegan = false;
							Touched(false);
							break;							
					}
					break;
				}
				// Reached only by touches that miss the button, which clears the pressed look.
				Touched(false);
			}
		}
		else {
			ButtonEnabled (false);
			Touched(false);
			touchBegan = false;
		}

    }
	
	void OnMouseDown () {
		PerformAction();
	}
	
	void PerformAction()
	{
		if (factoryScript.GetFactoryState() == StartFactory.FactoryState.Open) {
			PlaySound();
			LoadFullVerPage();
		}
	}
	
	void LoadFullVerPage()
	{
		string url = "http://itunes.com/apps/armorslays/";
		// On the iPhone player a scheme that opens the store app replaces the web address.
		if (Application.platform == RuntimePlatform.IPhonePlayer) {
			url = "itms-apps://itunes.com/apps/armorslays/";
		}
		Application.OpenURL(url);
	}
}
