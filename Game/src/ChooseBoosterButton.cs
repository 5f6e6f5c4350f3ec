/*
 * Booster button, shown only while the factory is in ChooseRobot with the MainMenu sub-state.
 * Input is read only while one finger is down, and the tap fires on Ended only if it began on the
 * button. The tap plays a sound and sets the sub-state to Booster, which hides the main-menu
 * buttons from the next frame.
 */
using UnityEngine;

public class ChooseBoosterButton : CustomButtonTextures {
	private GUITexture gui;
	private bool touchBegan;
	
	private StartFactory factoryScript;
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
			&& factoryScript.GetChooseRobotState() == StartFactory.ChooseRobotState.MainMenu) {
			ButtonEnabled(true);
						
			if (Input.touchCount == 1) {
    			for(int i = 0; i < Input.touchCount; i++) {
					// The break after the first touch over the button stops the scan.
					if(gui.HitTest(Input.GetTouch(i).position, Camera.main)) {
						Touch t = Input.GetTouch(i);
						switch (t.phase) {
							case TouchPhase.Began:
								touchBegan = true;
			 					Touched(true);
								break;
			 				case TouchPhase.Moved:
			 				case TouchPhase.Stationary:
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
				}
			}
		}
		else {
			ButtonEnabled(false);
		}
	}
	
	void OnMouseDown () {
		PerformAction();
	}
	
	void PerformAction()
	{
		PlaySound();
		factoryScript.SetChooseRobotState(StartFactory.ChooseRobotState.Booster);
	}
}
