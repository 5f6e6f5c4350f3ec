/*
 * Shows this object's children only while the factory is choosing a robot, the robot chooser is
 * not Off and the current selection id matches the robot selection id.
 */
using UnityEngine;

public class EnegyCost : MonoBehaviour {
	
	private StartFactory factoryScript;
	
	private bool display;
	
	// Use this for initialization
	void Start () {
		GameObject factoryObject = GameObject.Find ("StartFactory");
		factoryScript = factoryObject.GetComponent("StartFactory") as StartFactory;
	}
	
	// Update is called once per frame
	void Update () {
		
		if (factoryScript.GetFactoryState() == StartFactory.FactoryState.ChooseRobot
			&& factoryScript.GetChooseRobotState() != StartFactory.ChooseRobotState.Off
			&& factoryScript.GetCurSelectionId() == factoryScript.GetRobotSelectionCurId()) {
			if (!display) {
				setDisplay(true);
			}
		}
		else {
			if (display) {
				setDisplay(false);
			}
		}
		
	}
	
	private void setDisplay(bool flag) {
		display = flag;
		gameObject.SetActiveRecursively(flag);
		// The root is kept active so that Update keeps running and can show the children again.
		gameObject.active = true;
	}
}
