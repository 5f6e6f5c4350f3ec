/*
 * Result screen at the end of a stage. Update shows it once the stage is in GameOver or
 * GameFinished and ItemmallBuyPaneInGame has no dialog up or purchase pending, and hides it again
 * when that no longer holds. On a cleared stage it first waits two seconds of real time and may
 * open the stage-unlock dialog instead, which keeps the screen back until that dialog and its
 * purchase are done. Its buttons quit, restart, go on or buy energy, and setDisplay picks which
 * ones show from the stage state.
 */
using UnityEngine;

public class ResultPane : MonoBehaviour {
	
	private StartStage stageScript;
	private GUITexture[] guiLabel;
	private GameObject stageClear;
	private GameObject stageFail;
	private GameObject tips;

	private GameObject originalMoneyObject;
	private GameObject earnMoneyObject;
	private GameObject finalMoneyObject;
	
	private DisplayNumbers originalMoneyScript;
	private DisplayNumbers earnMoneyScript;
	private DisplayNumbers finalMoneyScript;
	
	private GUITextureButton nextButton;
	private GUITextureButton restartButton;
	private GUITextureButton quitButton;
	
	private DisplayNumbers stageProgressNum;
	
	private bool display;
	/// <summary>
	/// Set the first time GameFinished is seen, with delayTime holding realtimeSinceStartup at that
	/// moment.
	/// </summary>
	private bool delayDisplay;
	private float delayTime;
	
	// Use this for initialization
	void Start () 
	{
		GameObject stageObject = GameObject.Find("StartStage");
		stageScript = stageObject.GetComponent("StartStage") as StartStage;
		guiLabel = GetComponentsInChildren<GUITexture>();
		stageClear = transform.Find("StageClear").gameObject;
		stageFail = transform.Find("StageFail").gameObject;
		tips = transform.Find("tips").gameObject;
		
		originalMoneyObject = transform.Find("original Money").gameObject;
		earnMoneyObject = transform.Find("earn Money").gameObject;
		finalMoneyObject = transform.Find("final Money").gameObject;
		
		originalMoneyScript = originalMoneyObject.GetComponent<DisplayNumbers>();
		earnMoneyScript = earnMoneyObject.GetComponent<DisplayNumbers>();
		finalMoneyScript = finalMoneyObject.GetComponent<DisplayNumbers>();
		
		restartButton = transform.Find("RestartButton").gameObject.GetComponent<GUITextureButton>();
		nextButton = transform.Find("NextButton").gameObject.GetComponent<GUITextureButton>();
		quitButton = transform.Find("QuitButton").gameObject.GetComponent<GUITextureButton>();
		
		restartButton.buttonEventHandler += OnButtonClick;
		nextButton.buttonEventHandler += OnButtonClick;
		quitButton.buttonEventHandler += OnButtonClick;
		transform.Find("EnergyButton").gameObject.GetComponent<GUITextureButton>().buttonEventHandler += OnButtonClick;
		
		stageProgressNum = transform.Find("StageNum").gameObject.GetComponent<DisplayNumbers>();
		
		setDisplay(false);
	}
	
	// Update is called once per frame
	void Update () 
	{
		// ItemmallBuyPaneInGame.Instance is read every frame, so that singleton must exist while
		// this screen runs.
		bool doDisplay = (! ItemmallBuyPaneInGame.Instance.IsBuying) && (stageScript.GetStageState() == StartStage.StageState.GameOver || 
			stageScript.GetStageState() == StartStage.StageState.GameFinished);
		
		if(! display && doDisplay)
		{
			bool isShowResult = false;
			if(stageScript.GetStageState() == StartStage.StageState.GameFinished)
			{//ステージをクリアしたらしばらく表示してから購入してくる
				if(! delayDisplay){
					// realtimeSinceStartup keeps running when Time.timeScale is 0, so the
					// two-second wait still passes if game time is stopped.
					delayTime = Time.realtimeSinceStartup;
					delayDisplay = true;
				}else if(Time.realtimeSinceStartup - delayTime >= 2){
					if(stageScript.needUnlockStage())
					{
						// Opening the unlock dialog makes IsBuying true, so doDisplay is false on
						// the following frames and the result screen stays hidden.
						ItemmallBuyPaneInGame.Instance.unlockMapStage();
					}else{
						isShowResult = true;
					}
				}
			}else{
				isShowResult = true;
			}
			
			if(isShowResult)
			{
				stageProgressNum.UpdateNumber(stageScript.stage);
				//  Update result
				originalMoneyScript.UpdateNumber(IronSlaysMain.money-Player.score);
				earnMoneyScript.UpdateNumber(Player.score);
				finalMoneyScript.UpdateNumber(IronSlaysMain.money);
				setDisplay(true);
			}
		}else if(display && !doDisplay)
		{
			setDisplay(false);
		}
		
	}
	
	private void OnButtonClick(string buttonName)
	{
		// Clicks are ignored while the purchase dialog is open or a purchase is pending.
		if(ItemmallBuyPaneInGame.Instance.IsBuying)
		{//ｱｲﾃﾑﾓｰﾙを表示中​
			return;
		}
		
		if(buttonName == "Quit")
		{
			stageScript.SetStageState(StartStage.StageState.End);
		}else if(buttonName == "Next")
		{
			bool isUnlockDialog= false;
			// When the next stage needs unlocking, Next opens the unlock dialog instead of
			// restarting and leaves the stage state as it is.
			if(stageScript.needUnlockStage())
			{
				ItemmallBuyPaneInGame.Instance.unlockMapStage();
				isUnlockDialog = true;
			}
			
			if(! isUnlockDialog)
			{
				// The score is cleared before Restart so the next run counts from zero.
				Player.score = 0;
				stageScript.SetStageState(StartStage.StageState.Restart);
				stageScript.Restart();
			}
			
		}else if(buttonName == "Restart")
		{
			Player.score = 0;
			stageScript.SetStageState(StartStage.StageState.Restart);
			stageScript.Restart();
		}
		else if(buttonName == "Energy")
		{
			ItemMallManager itemMallManager = ItemMallManager.Instance();
			if(itemMallManager != null){
				// Same product choice as the in-game dialog, 10 energy for the CM pay method and
				// 15 otherwise; the request goes straight to ItemMallManager.
				if(itemMallManager.androidPayMethod == ItemMallManager.AndroidPayMethod.CM)
				{
					//課金ID
					itemMallManager.MsgRequestPurchase(ItemMallManager.productPrefix+"enegy10");
				}
				else
				{//課金ID
					itemMallManager.MsgRequestPurchase(ItemMallManager.productPrefix+"enegy15");
				}
			}
			
		}
	}
	
	private void setDisplay(bool display)
	{
		foreach(GUITexture guiTexture in guiLabel)
		{
			guiTexture.enabled = display;
		}
		
		// GameOver shows tips, the fail banner and Restart. GameFinished shows the clear banner
		// and Next. Any other state shows both Restart and Next and leaves the banners as they
		// were. Quit follows display in every state.
		if(stageScript.GetStageState() == StartStage.StageState.GameOver)
		{
			tips.active = display;
			stageFail.active = display;
			restartButton.gameObject.active = display;
			stageClear.active = false;
			nextButton.gameObject.active = false;
			
		}else if(stageScript.GetStageState() == StartStage.StageState.GameFinished)
		{
			tips.active = false;
			stageFail.active = false;
			restartButton.gameObject.active = false;
			stageClear.active = display;
			nextButton.gameObject.active = display;
		}else
		{
			restartButton.gameObject.active = display;
			nextButton.gameObject.active = display;
		}
		quitButton.gameObject.active = display;
		

		this.display = display;
	}
}
