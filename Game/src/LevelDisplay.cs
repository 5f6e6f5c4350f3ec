/*
 * Shows the level of the current factory selection while a robot is being chosen and that
 * selection is enabled, redrawing the number through DisplayNumbers only when the selected id or
 * its level changes.
 */
using UnityEngine;

public class LevelDisplay : MonoBehaviour {
	
	private StartFactory factoryScript;
	
	private DisplayNumbers levelNum;
	
	private bool display;
	private int displayId = -1;
	private int displayItemLevel = -1;
	
	// Use this for initialization
	void Start () {
		
		GameObject factoryObject = GameObject.Find ("StartFactory");
		factoryScript = factoryObject.GetComponent("StartFactory") as StartFactory;
		
		levelNum = GetComponent<DisplayNumbers>();
		
		setDisplay(false);
	}
	
	// Update is called once per frame
	void Update () {
		if (factoryScript.GetFactoryState() == StartFactory.FactoryState.ChooseRobot
			&& factoryScript.GetChooseRobotState() != StartFactory.ChooseRobotState.Off
			&& factoryScript.IsEnabled(factoryScript.GetCurSelectionId())) {
			if (!display) {
				setDisplay (true);
			}
		}
		else {
			if (display) {
				setDisplay(false);
				// Resetting both to -1 forces a redraw the next time it is shown, even for the
				// same selection.
				displayId = -1;
				displayItemLevel = -1;
			}
		}
		
		if (display) {
			if (displayId != factoryScript.GetCurSelectionId()
				||	displayItemLevel != factoryScript.getItemLevel(displayId)) {
				displayId = factoryScript.GetCurSelectionId();
				displayItemLevel = factoryScript.getItemLevel(displayId);
				UpdateNumber(displayItemLevel);
			}
		}
		
	}
	
	private void setDisplay(bool flag) {
		display = flag;
		gameObject.SetActiveRecursively(flag);
		gameObject.active = true;
	}
	
	private void UpdateNumber(int level) {
		levelNum.UpdateNumber(level);
	}
}
