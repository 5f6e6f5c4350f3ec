/*
 * Second sub-weapon button on the robot main menu, shown there but usable only when GetSlotCount()
 * is at least 2. The Touched look marks that it is unlocked. A completed single-finger tap plays a
 * sound and switches to the SubWeaponB sub-state.
 */
using UnityEngine;

public class ChooseSubWeaponBButton : CustomButtonTextures {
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
						
			// For example, 1 slot leaves this button locked while SubWeaponA is open; 2 slots
			// unlock both, and Core still needs 3.
			if(factoryScript.GetSlotCount() >= 2) {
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
		// Checked again because OnMouseDown calls this method directly.
		if(factoryScript.GetSlotCount() >= 2) {
			PlaySound();
			factoryScript.SetChooseRobotState(StartFactory.ChooseRobotState.SubWeaponB);
		}
	}
}
