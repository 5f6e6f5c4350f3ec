using UnityEngine;

public class PauseLabel : CustomLabel {
	
	private StartStage stageScript;
	
	// Use this for initialization
	void Start () {
		GameObject stageObject = GameObject.Find("StartStage");
		stageScript = stageObject.GetComponent("StartStage") as StartStage;
	}
	
	// Update is called once per frame
	void Update () {
		if(stageScript.GetStageState() == StartStage.StageState.Pause)
		{
			LabelEnabled(true);
		}else
		{
			LabelEnabled(false);
		}
	}
}
