/*
 * Cancel button for a purchase. It shows only in the ChooseRobot state, outside the MainMenu
 * sub-state, while the buy state is BuyConfirm. A completed tap plays a sound and sets the buy
 * state back to Undefined, so on the next frame this button and BuyYesButton both hide, because
 * both test for BuyConfirm.
 */
using UnityEngine;

public class BuyNoButton : CustomButtonTextures {
	private StartFactory factoryScript;
	private GUITexture gui;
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
		if (factoryScript.GetFactoryState() == StartFactory.FactoryState.ChooseRobot 
			&& factoryScript.GetChooseRobotState() != StartFactory.ChooseRobotState.MainMenu
			&& factoryScript.GetBuyState() == StartFactory.BuyState.BuyConfirm) {
			ButtonEnabled (true);
			// Input is read only while exactly one finger is down, so a second finger makes the
			// button ignore touches.
			if (Input.touchCount == 1) {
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
								// These phases show the pressed look even when the touch began off
								// the button, but only Ended with touchBegan set fires.
								Touched(true);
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
					Touched(false);
				}			
			}
		}
		else {
			ButtonEnabled (false);
			Touched(false);
		}
    }
	
	void OnMouseDown () {
		PerformAction();
	}
	
	void PerformAction()
	{
		PlaySound();
		factoryScript.SetBuyState(StartFactory.BuyState.Undefined);
	}
}
