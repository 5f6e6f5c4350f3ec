/*
 * Restart button of the pause menu, usable only while the stage is paused. A completed tap on it,
 * or a mouse click, plays its sound and moves the stage to Restart. Outside Pause it is disabled
 * and shown unpressed.
 */
using UnityEngine;

public class RestartButton : CustomButtonTextures {
	
	private StartStage stageScript;
	private GUITexture gui;
	private bool touchBegan;
	
	// Use this for initialization
	void Start () {
		GameObject stageObject = GameObject.Find("StartStage");
		stageScript = stageObject.GetComponent("StartStage") as StartStage;
		gui = GetComponent<GUITexture>();
		touchBegan = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(stageScript.GetStageState() == StartStage.StageState.Pause)
		{
			ButtonEnabled(true);
			int touchCount = Input.touchCount;
			// Frames with more than one finger down are skipped, so a second finger cancels
			// nothing but also triggers nothing.
			if(touchCount == 1)
			{
				for(int i=0; i<touchCount; i++)
				{
					Touch touch = Input.GetTouch(i);
					if (gui.HitTest(touch.position,Camera.main))
					{
						switch (touch.phase)
						{
						case TouchPhase.Began:
							touchBegan = true;
							Touched(true);
							break;
						case TouchPhase.Stationary:
						case TouchPhase.Moved:
							Touched(true);
							break;
						case TouchPhase.Ended:
							// Ended fires the action only if Began was seen on this button, then
							// clears the pressed look.
							if(touchBegan == true)
							{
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
						
					}else
					{
						Touched(false);
					}
				}
			}
		}else
		{
			ButtonEnabled(false);
			Touched(false);
		}
	}
	
	void OnMouseDown()
    {
		PerformAction();
    }
	
	private void PerformAction()
	{
		// Guards OnMouseDown, which does not pass through the Pause check in Update.
		if(stageScript.GetStageState() == StartStage.StageState.Pause)
		{
			audio.Play();
			stageScript.SetStageState(StartStage.StageState.Restart);
		}
	}
}
