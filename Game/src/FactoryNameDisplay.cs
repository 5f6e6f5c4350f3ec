/*
 * Shows its label only on the robot-building main menu, which is the ChooseRobot state with the
 * MainMenu sub-state. It hides in every sub-menu and every other factory state, checking again
 * each frame.
 */
using UnityEngine;

public class FactoryNameDisplay : CustomLabel {
	private StartFactory factoryScript;
	// Use this for initialization
	void Start () {
		GameObject factory = GameObject.Find("StartFactory");
		factoryScript = factory.GetComponent("StartFactory") as StartFactory;	
	}
	
	// Update is called once per frame
	void Update () {
		if (factoryScript.GetFactoryState() == StartFactory.FactoryState.ChooseRobot 
			&& factoryScript.GetChooseRobotState() == StartFactory.ChooseRobotState.MainMenu) {
			LabelEnabled(true);
		}
		else {
			LabelEnabled(false);
		}
	}
}
