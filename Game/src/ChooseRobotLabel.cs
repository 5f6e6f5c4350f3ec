/*
 * Shows its label throughout the ChooseRobot state, whatever the sub-state, and hides it in every
 * other factory state.
 */
using UnityEngine;

public class ChooseRobotLabel : CustomLabel {
	private StartFactory factoryScript;

	// Use this for initialization
	void Start () {
		GameObject factory = GameObject.Find("StartFactory");
		factoryScript = factory.GetComponent("StartFactory") as StartFactory;
	}
	
	// Update is called once per frame
	void Update () {
		if (factoryScript.GetFactoryState() == StartFactory.FactoryState.ChooseRobot) {
			LabelEnabled(true);
		}
		else {
			LabelEnabled(false);
		}
	}
}
