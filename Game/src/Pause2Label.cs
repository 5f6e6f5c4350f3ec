/*
 * Shows a label while the stage is in Restart or Quit, swapping its texture and inset to the entry
 * for that state, and hides it in every other state.
 */
using UnityEngine;

public class Pause2Label : CustomLabel 
{
	public Texture[] textures;
	public Rect[] rects;
	
	private StartStage stageScript;
	/// <summary>
	/// Last state applied by SetState, so the texture and inset are rebuilt only when the stage
	/// state changes.
	/// </summary>
	private StartStage.StageState state;
	
	// Use this for initialization
	void Start () {
		GameObject stageObject = GameObject.Find("StartStage");
		stageScript = stageObject.GetComponent("StartStage") as StartStage;
	}
	
	void Update () {
		if(stageScript.GetStageState() == StartStage.StageState.Restart || 
			stageScript.GetStageState() == StartStage.StageState.Quit)
		{
			// Index 0 belongs to Restart and index 1 to Quit; with fewer than two entries the
			// label is still shown but never restyled.
			if(textures.Length >= 2 && rects.Length >= 2 && state != stageScript.GetStageState())
			{
				SetState();
			}
			LabelEnabled(true);
		}else
		{
			LabelEnabled(false);
		}
	}
	
	private void SetState()
	{
		bool doDraw = false;
		Rect rect = new Rect();
		state = stageScript.GetStageState();
		if(state == StartStage.StageState.Restart)
		{
			this.guiTexture.texture = textures[0];
			rect = rects[0];
			doDraw = true;
		}else if(state == StartStage.StageState.Quit)
		{
			this.guiTexture.texture = textures[1];
			rect = rects[1];
			doDraw = true;
		}
		
		if(doDraw)
		{
			CustomGUITexture customGUITexture = GetComponent("CustomGUITexture") as CustomGUITexture;
			customGUITexture.SetDefaultInset(rect);
			customGUITexture.Resize();
		}
	}
}
