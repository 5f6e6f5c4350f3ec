/*
 * First sub-weapon button on the robot main menu, visible there and usable once GetSlotCount() is
 * at least 1. Touched shows whether it is unlocked, not whether it is pressed. A single-finger tap
 * that begins and ends on it opens the SubWeaponA sub-state.
 */
using UnityEngine;

public class ChooseSubWeaponAButton : CustomButtonTextures {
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
						
			// With 0 slots the button uses the Touched(false) look and input is ignored; with 1
			// slot it unlocks, while SubWeaponB still needs 2.
			if(factoryScript.GetSlotCount() >= 1) {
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
		// Repeats the slot check so that a mouse press, which bypasses Update, cannot open the
		// sub-menu with 0 slots.
		if(factoryScript.GetSlotCount() >= 1) {
			PlaySound();
			factoryScript.SetChooseRobotState(StartFactory.ChooseRobotState.SubWeaponA);
		}
	}
}
