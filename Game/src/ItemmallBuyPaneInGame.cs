/*
 * Shows an in-stage purchase dialog for one of four requests and carries out the player's answer.
 * A caller picks the request through unlockMapStage, upRobotLevel, reviveBuyEnergy or buyEnergy.
 * That sets buyState, which decides which background and label setDisplay turns on, and Update
 * keeps the dialog shown while buyState is not NONE. Yes asks ItemMallManager for a purchase or
 * ends the stage. No releases the revive pane, ends the stage or restarts it. Both hide the
 * dialog, which resets buyState. Purchase results come back through static ItemMallManager events
 * subscribed in Start, and a completed purchase applies its effect to IronSlaysMain.
 */
using UnityEngine;
using System;

public class ItemmallBuyPaneInGame : CustomLabel
{
	public Texture2D[] labelList;
	public AudioClip[] audioClip;
	
	private StartStage stageScript;
	private GUITexture[] guiLabel;
	
	private GUITexture popLargeBg;
	private GUITexture popLargeBgLabel;
	private GUITexture popMediumBg;
	private GUITexture popMediumBgLabel;
	private GUITexture popSmallBg;
	private GUITextureButton quitYesButton;
	private GUITextureButton quitNoButton;
	
	private bool display;
	
	/// <summary>
	/// Which request the dialog is showing; NONE means hidden, and setDisplay(false) is the only
	/// place that puts it back to NONE.
	/// </summary>
	public enum BuyState
	{
		NONE ,
  		UNLOCK_MAP_STAGE,
		UP_ROBOT_LEVEL,
		REVIVE_BUY_ENERGY,
		BUY_ENERGY,
	};
	
	/// <summary>
	/// True from sending a purchase request until ItemMallManager reports success, failure or
	/// cancellation; read through IsBuying.
	/// </summary>
	private bool isBuying;
	
	//関数追加のためにシングルトン化
	private static ItemmallBuyPaneInGame			_instance;
	GUITexture guiTextureLabel;
	private BuyState buyState;
	
	
	//シングルトン委任
	private void Awake()
	{
		// A second copy destroys its own GameObject so Instance keeps pointing at the first; that
		// copy's OnDestroy then leaves _instance alone because _instance is not that copy.
		if(_instance != null){
			Destroy(gameObject);
			return;
		}
		
		_instance = this;
	}
	
	//シングルトン委任
	private void OnDestroy()
	{
		if(_instance == this){
			// The events are static, so the handlers must be removed here or the events would keep
			// calling into this destroyed component.
			ItemMallManager._msgProductPurchasedEvent -= MsgProductPurchased;
			ItemMallManager._msgProductPurchasFailedEvent -= MsgProductPurchaseFailed;
			ItemMallManager._msgProductPurchasCancelledEvent -= MsgProductPurchaseCancelled;
			ItemMallManager._msgReceiptValidateEvent -= MsgReceiptValidate;

			_instance = null;
		}
	}
	
	//シングルトン委任
	public static ItemmallBuyPaneInGame Instance
	{
		get{ return _instance; }
	}
	
	// Use this for initialization
	void Start () 
	{
		GameObject stageObject = GameObject.Find("StartStage");
		stageScript = stageObject.GetComponent("StartStage") as StartStage;

		guiLabel = GetComponentsInChildren<GUITexture>();
		guiTextureLabel = transform.Find("Label").gameObject.GetComponent<GUITexture>();
		
		// Each named child must exist, or reading gameObject from the null that transform.Find
		// returns throws.
		popLargeBg = transform.Find("PopLargeBg").gameObject.GetComponent<GUITexture>();
		popLargeBgLabel = transform.Find("PopLargeBgLabel").gameObject.GetComponent<GUITexture>();
		popMediumBg = transform.Find("PopMediumBg").gameObject.GetComponent<GUITexture>();
		popMediumBgLabel = transform.Find("PopMediumBgLabel").gameObject.GetComponent<GUITexture>();
		popSmallBg = transform.Find("PopSmallBg").gameObject.GetComponent<GUITexture>();
		quitYesButton = transform.Find("YesButton").gameObject.GetComponent<GUITextureButton>();
		quitNoButton = transform.Find("NoButton").gameObject.GetComponent<GUITextureButton>();
		
		quitYesButton.buttonEventHandler += OnButtonClick;
		quitNoButton.buttonEventHandler += OnButtonClick;
		//MessageCenterDelegate
		ItemMallManager._msgProductPurchasedEvent += MsgProductPurchased;
		ItemMallManager._msgProductPurchasFailedEvent += MsgProductPurchaseFailed;
		ItemMallManager._msgProductPurchasCancelledEvent += MsgProductPurchaseCancelled;
		ItemMallManager._msgReceiptValidateEvent += MsgReceiptValidate;
		// Starts hidden with buyState at NONE.
		setDisplay(false);
	}
	
	/// <summary>
	/// Keeps visibility in step with buyState: any pending request shows the dialog, and NONE hides
	/// it.
	/// </summary>
	void Update () 
	{
	//状態によってダイアログ表示
 		if(buyState!=BuyState.NONE)
		{
			if(! display)
			{
				setDisplay(true);
			}
			return;
		}
			if(display)
			{
				setDisplay(false);
			}
	}
	
	private void OnButtonClick(string buttonName)
	{
		if(buttonName == "Yes")
		{
			// audioClip[0] is played for Yes and audioClip[1] for No, so the array needs at least
			// two clips.
			audio.clip = audioClip[0];
			audio.Play();
			if(buyState == BuyState.UNLOCK_MAP_STAGE)
			{
				// Hiding first clears buyState to NONE, so when the purchase result arrives later
				// there is no open request.
				setDisplay(false);
				ItemMallManager itemMallManager = ItemMallManager.Instance();
				if(itemMallManager != null){
					// Set before the request so IsBuying stays true while the store flow runs,
					// which holds back ResultPane.
					isBuying = true;
					//課金ID
					itemMallManager.MsgRequestPurchase(ItemMallManager.productPrefix+"unlockstage");
				}
				
			}else if(buyState == BuyState.UP_ROBOT_LEVEL)
			{
				// This choice buys nothing; it only sets the static flag on StartFactory and ends
				// the stage.
				StartFactory._forceChooseRobotBody = true;
				
				stageScript.SetStageState(StartStage.StageState.End);
				setDisplay(false);
			}else if(buyState == BuyState.BUY_ENERGY || buyState == BuyState.REVIVE_BUY_ENERGY)
			{
				ItemMallManager itemMallManager = ItemMallManager.Instance();
				if(itemMallManager != null){
					isBuying = true;
					// The CM pay method requests the 10-energy product and any other method the
					// 15-energy one, matching the two energy branches in ProcessProductEffect.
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
				if(buyState == BuyState.REVIVE_BUY_ENERGY)
				{
					// The revive pane is released right after the request is sent, without waiting
					// for the purchase result.
					RevivePane.Instance.WaitBuyEnergy = false;
				}
				setDisplay(false);
			}
		}else if(buttonName == "No")
		{
			audio.clip = audioClip[1];
			audio.Play();
			// No on a revive request only releases the revive pane. On the unlock request it ends
			// the stage. On the robot-level request it clears the score and restarts the stage.
			if(buyState == BuyState.REVIVE_BUY_ENERGY)
			{
				RevivePane.Instance.WaitBuyEnergy = false;
			}else if(buyState == BuyState.UNLOCK_MAP_STAGE)
			{
				stageScript.SetStageState(StartStage.StageState.End);
			}else if(buyState == BuyState.UP_ROBOT_LEVEL)
			{
				Player.score = 0;
				stageScript.SetStageState(StartStage.StageState.Restart);
				stageScript.Restart();
			}
			// Must come after the buyState checks above, because hiding resets buyState to NONE.
			setDisplay(false);
		}
	}
	
	/// <summary>
	/// Each opener sets buyState before setDisplay because setDisplay picks the background from it;
	/// together the openers need labelList indexes 0 to 2.
	/// </summary>
	public void unlockMapStage()
	{
		buyState = BuyState.UNLOCK_MAP_STAGE;
		popLargeBgLabel.texture = labelList[1];
		setDisplay(true);
	}
	
	public void upRobotLevel()
	{
		buyState = BuyState.UP_ROBOT_LEVEL;
		popMediumBgLabel.texture = labelList[2];
		setDisplay(true);
	}
	
	public void reviveBuyEnergy()
	{
		buyState = BuyState.REVIVE_BUY_ENERGY;
		guiTextureLabel.texture = labelList[0];
		setDisplay(true);
	}
	
	public void buyEnergy()
	{
		buyState = BuyState.BUY_ENERGY;
		guiTextureLabel.texture = labelList[0];
		setDisplay(true);
	}
	
	private void setDisplay(bool display)
	{
		foreach(GUITexture guiTexture in guiLabel)
		{
			guiTexture.enabled = display;
		}
		// These are computed from buyState before it is cleared below. Unlock uses the large
		// background, robot level uses the medium one, and both energy requests use the small one
		// with the shared label.
		popLargeBg.enabled = display && buyState == BuyState.UNLOCK_MAP_STAGE;
		popLargeBgLabel.enabled = display && buyState == BuyState.UNLOCK_MAP_STAGE;
		popMediumBg.enabled = display && buyState == BuyState.UP_ROBOT_LEVEL;
		popMediumBgLabel.enabled = display && buyState == BuyState.UP_ROBOT_LEVEL;
		popSmallBg.enabled = display && (buyState == BuyState.REVIVE_BUY_ENERGY || buyState == BuyState.BUY_ENERGY);
		guiTextureLabel.enabled = display && (buyState == BuyState.REVIVE_BUY_ENERGY || buyState == BuyState.BUY_ENERGY);
		quitYesButton.gameObject.active = display;
		quitNoButton.gameObject.active = display;
		this.display = display;
		if(! this.display)
		{// 非表示状態であるとき購入ステートは無しにする
			buyState = BuyState.NONE;
		}
	}
	public bool IsDisplay
	{
		get{ return display; }
	}
	/// <summary>
	/// True while the dialog is open or a purchase awaits its result; ResultPane uses it to hold
	/// back the result screen and ignore its buttons.
	/// </summary>
	public bool IsBuying
	{
		get{ return display || isBuying; }
	}
	
	public void MsgProductPurchased(string productIdAndQty){
		isBuying = false;
		// Expects "productId,quantity": an id followed by ",1" splits into the id and 1. A string
		// with fewer than two parts is ignored, and a quantity that fails to parse leaves qty at
		// 0.
		char[] delimiterChars = ",".ToCharArray();
		string []strs = productIdAndQty.Split(delimiterChars);
		if(strs.Length >= 2)
		{
			int qty = 0;
			Int32.TryParse(strs[1], out qty);
			ProcessProductEffect(strs[0],qty,false);
		}
	}
	
	public void MsgProductRefunded(string productIdAndQty){
	}
	
	private void ProcessProductEffect(string productIdentifier, int qty, bool isValidateReceipt)
	{
		IronSlaysMain ironMain = stageScript.getIronSlaysMain();
		// The id is compared with productPrefix plus a fixed suffix; an id matching none of the
		// three changes nothing.
		if(productIdentifier == ItemMallManager.productPrefix+"enegy15"){
			ironMain.UpdateEnegy(15);//エネルギーを15補充
			ironMain.UpdateItemmallCount();
			// エネルギー表示更新
			stageScript.UpdateEnergyNumber(IronSlaysMain.enegy);
		}else if(productIdentifier == ItemMallManager.productPrefix+"enegy10"){
			ironMain.UpdateEnegy(10);//エネルギーを10補充
			ironMain.UpdateItemmallCount();
			// エネルギー表示更新
			stageScript.UpdateEnergyNumber(IronSlaysMain.enegy);
		}else if(productIdentifier == ItemMallManager.productPrefix+"unlockstage"){
			ironMain.UpdateMoney(80000);//お金を80,000
			ironMain.UpdateItemmallCount();
			//ｽﾃｰｼﾞｱﾝﾛｯｸ、GameFinishedとかやる
			ironMain.UnlockedStage = 1;//ジャングルクリア
			ironMain.UpdateGameFinished(RobotSelection.AchMapType.Jungle,false);
			// After the unlock is granted, the robot-level dialog opens on the singleton, so the
			// player gets that choice next.
			Instance.upRobotLevel();
		}
	}
	
	public void MsgProductPurchaseFailed(string error){
		isBuying = false;
		// Reuses the No path to close the dialog. The pane was hidden when the request went out,
		// so unless another request opened meanwhile buyState is NONE and this only plays the No
		// sound and keeps it hidden.
		OnButtonClick("No");
	}
	
	public void MsgProductPurchaseCancelled(string error){
		isBuying = false;
		OnButtonClick("No");
	}
	
	public void MsgReceiptValidate(string productIdAndQty){
	}
}
