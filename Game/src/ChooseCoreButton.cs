/*
 * Core button on the robot main menu, always visible there but usable only once GetSlotCount() is
 * at least 3. Here Touched marks availability rather than a press: it is true when enough slots
 * exist and false otherwise. The touch phases only track touchBegan, and a completed tap opens the
 * Core sub-state.
 */
using UnityEngine;

public class ChooseCoreButton : CustomButtonTextures {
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
			
			// For example, with 2 slots the button still shows but uses the Touched(false) look
			// and ignores touches; with 3 or more it takes the Touched(true) look.
			if(factoryScript.GetSlotCount() >= 3) {
				Touched(true);
				if (Input.touchCount == 1) {
	    			for(int i = 0; i < Input.touchCount; i++) {
						if(gui.HitTest(Input.GetTouch(i).position, Camera.main)) {
							Touch t = Input.GetTouch(i);
							switch (t.phase) {
								case TouchPhase.Began:
									touchBegan = true;
									break;
			 					case TouchPhase.Moved:
			 					case TouchPhase.Stationary:
									break;
			  					case TouchPhase.Ended:
									if (touchBegan) {
										PerformAction();
									}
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
			}
			else {
				Touched(false);
			}
			ButtonEnabled(true);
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
		// Checked again here because OnMouseDown reaches this method without Update's slot gate.
		if(factoryScript.GetSlotCount() >= 3) {
			PlaySound();
			factoryScript.SetChooseRobotState(StartFactory.ChooseRobotState.Core);
		}
	}
}
