/*
 * Shows this button's GUITexture and CustomGUITexture only while the stage state is Selected or
 * later, polling StartStage each frame and switching both components together.
 */
using UnityEngine;

public class ButtonChangeGun : MonoBehaviour {
	
	private StartStage stageScript;
	private GUITexture gTexture;
	CustomGUITexture customGuiTexture;
	
	private bool display;

	// Use this for initialization
	void Start () {
		
		GameObject startStageObject = GameObject.Find ("StartStage");
		stageScript = startStageObject.GetComponent("StartStage") as StartStage;
		
		gTexture = GetComponent<GUITexture>();
		customGuiTexture = GetComponent<CustomGUITexture>();
		
		setDisplay(false);
	}
	
	// Update is called once per frame
	void Update () {
		
		// Compares by the enum's declared order, so states after Selected also enable the button.
		bool enabled = stageScript.GetStageState() >= StartStage.StageState.Selected;
		
		if (!display && enabled) {
			setDisplay(true);
		}
		else if (display && !enabled) {
			setDisplay(false);
		}
		
	}
	
	private void setDisplay(bool flag) {
		gTexture.enabled = flag;
		customGuiTexture.enabled = flag;
		display = flag;
	}
}
