/*
 * Robot-menu label, hidden outside the ChooseRobot state. Inside that state, an instance with
 * isTitle set always shows; any other instance shows only in a sub-menu and hides on the MainMenu
 * sub-state.
 */
using UnityEngine;

public class ChooseRobotBg : CustomLabel {
	/// <summary>
	/// Set in the inspector; true keeps the label visible on the main menu too.
	/// </summary>
	public bool isTitle;
	private StartFactory factoryScript;

	// Use this for initialization
	void Start () {
		GameObject factory = GameObject.Find("StartFactory");
		factoryScript = factory.GetComponent("StartFactory") as StartFactory;
	}
	
	// Update is called once per frame
	void Update () {
		if (factoryScript.GetFactoryState() == StartFactory.FactoryState.ChooseRobot) {
			if (isTitle || factoryScript.GetChooseRobotState() != StartFactory.ChooseRobotState.MainMenu) {
				LabelEnabled(true);
			}
			else {
				LabelEnabled(false);
			}
		}
		else {
			LabelEnabled(false);
		}
	}
}
