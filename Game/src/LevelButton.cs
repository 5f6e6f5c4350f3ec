/*
 * Acts as a touch button that is enabled only while a robot is being chosen and the current
 * selection matches the robot selection id; a touch that begins and ends on it, or a mouse press,
 * asks the factory for a buy confirmation.
 */
using UnityEngine;

public class LevelButton : CustomButtonTextures {
	
	private StartFactory factoryScript;
	public Texture cantLevelUpTexture;
	
	private GUITexture gui;
	
	private bool touchBegan;
	
	// Use this for initialization
	void Start () {
		
		GameObject factoryObject = GameObject.Find ("StartFactory");
		factoryScript = factoryObject.GetComponent("StartFactory") as StartFactory;
		
		gui = GetComponent<GUITexture>();
		
		touchBegan = false;
	}
	
	// Update is called once per frame
	void Update () {		
		if (factoryScript.GetFactoryState() == StartFactory.FactoryState.ChooseRobot
			&& factoryScript.GetChooseRobotState() != StartFactory.ChooseRobotState.Off
			&& factoryScript.GetCurSelectionId() == factoryScript.GetRobotSelectionCurId()) {
			// Clears the pressed state each frame, so only a touch over the button sets it again.
			Touched(false);
			ButtonEnabled(true);
			int touchCount = Input.touchCount;
			for (int i = 0; i < touchCount; ++i) {
	       			Touch touch = Input.GetTouch (i);
	       			if (gui.HitTest (touch.position, Camera.main)) {
	       				switch (touch.phase) {
	       				case TouchPhase.Began:
	           				touchBegan = true;
	           				Touched(true);
	           				break;
	       				case TouchPhase.Moved:
	       				case TouchPhase.Stationary:
	       					// Stays pressed only if the touch began on the button, so a finger
	       					// sliding in from outside does not press it.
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
	       				// Only the first touch over the button is handled each frame.
	       				break;
	       			}
	       			else {
	           			Touched(false);
	           		}
       		}
    	}
		else {
			ButtonEnabled(false);
			Touched(false);
			touchBegan = false;
		}
	}
	
	void OnMouseDown(){
		PerformAction();
	}
	
	void PerformAction() {
		// Does nothing while the equip pane is shown.
		if (EquipPane.Instance.IsDisplay) {
			return;
		}
		factoryScript.SetBuyState(StartFactory.BuyState.BuyConfirm);
	}
}
