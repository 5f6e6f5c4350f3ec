/*
 * Body button on the robot-building main menu, shown only in the ChooseRobot state with the
 * MainMenu sub-state. A completed single-finger tap plays a sound and switches the sub-state to
 * Body. That hides this button and the other main-menu buttons on the next frame.
 */
using UnityEngine;

public class ChooseBodyButton : CustomButtonTextures {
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
					// Only the first touch over the button is handled. A touch that misses does
					// not reset the pressed look here, unlike the buy buttons.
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
			// Outside the main menu the button is hidden, and touchBegan keeps its value.
			ButtonEnabled(false);
		}
	}
	
	void OnMouseDown () {
		PerformAction();
	}
	
	void PerformAction()
	{
		PlaySound();
		factoryScript.SetChooseRobotState(StartFactory.ChooseRobotState.Body);
	}
}
