/*
 * Pause button for the stage: a touch that begins and ends on it, or a mouse click, plays its
 * sound and sets the stage to Pause. On frames with no touches, Escape moves a running stage to
 * Quit by way of Pause, and moves a paused stage straight to Quit.
 */
using UnityEngine;

public class PauseButton : CustomButtonTextures {
	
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
		int touchCount = Input.touchCount;
		if(touchCount > 0)
		{
			for(int i=0; i<touchCount; i++)
			{
				Touch touch = Input.GetTouch(i);
				// Only the first touch that hits the button is handled; the break after the switch
				// skips the remaining touches.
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
							// A touch that slid onto the button without beginning there does not
							// trigger it.
							if(touchBegan == true)
							{
								PerformAction();
							}
							touchBegan = false;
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
		}else 
		{
			// Escape is read only on frames with no touches.
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				if(stageScript.GetStageState() == StartStage.StageState.Start)
				{
					//インゲーム中にバックキーで終了処理を行う場合は、念のためにポーズメニューを出しておいて、背景を薄暗くし、
					//誤操作防止を行いつつ終了処理に移行できるように致します。
					stageScript.SetStageState(StartStage.StageState.Pause);
					stageScript.SetStageState(StartStage.StageState.Quit);
				}else if(stageScript.GetStageState() == StartStage.StageState.Pause)
				{
					stageScript.SetStageState(StartStage.StageState.Quit);
				}
			}

		}
	}
	
	
	void OnMouseDown()
    {
		PerformAction();
    }
	
	private void PerformAction()
	{
		audio.Play();
		stageScript.SetStageState(StartStage.StageState.Pause);
	}
}
