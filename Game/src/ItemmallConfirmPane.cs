/*
 * Singleton yes/no dialog that confirms a store purchase on the factory screen. buyConfirm stores
 * the product identifier and shows the dialog. Yes passes that identifier to
 * StartFactory.requestPurchase, either button hides it, and Update closes it whenever the factory
 * leaves the ChooseRobot state.
 */
using UnityEngine;

public class ItemmallConfirmPane : CustomLabel {

	private StartFactory factoryScript;
	private GUITexture[] guiLabel;
	private GUITexture titleLabel;
	private GUITextureButton quitYesButton;
	private GUITextureButton quitNoButton;
	
	private bool display;
	
	//関数追加のためにシングルトン化
	private static ItemmallConfirmPane			_instance;
    /// <summary>
    /// Set by buyConfirm and read on Yes; it stays after hiding until the next buyConfirm replaces
    /// it.
    /// </summary>
    private string productIdentifier;
	
	//シングルトン委任
	private void Awake()
	{
		// Extra copies destroy themselves so Instance stays on the first one.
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
			_instance = null;
		}
	}
	
	//シングルトン委任
	public static ItemmallConfirmPane Instance
	{
		get{ return _instance; }
	}
	
	// Use this for initialization
	void Start () 
	{
		GameObject factoryObject = GameObject.Find("StartFactory");
		factoryScript = factoryObject.GetComponent("StartFactory") as StartFactory;
		guiLabel = GetComponentsInChildren<GUITexture>();
		titleLabel = transform.Find("Label").gameObject.GetComponent<GUITexture>();
		quitYesButton = transform.Find("QuitYesButton").gameObject.GetComponent<GUITextureButton>();
		quitNoButton = transform.Find("QuitNoButton").gameObject.GetComponent<GUITextureButton>();
		
		quitYesButton.buttonEventHandler += OnButtonClick;
		quitNoButton.buttonEventHandler += OnButtonClick;

		setDisplay(false);
	}
	
	void Update () 
	{
		// Because of this check, buyConfirm called while the factory is in any state other than
		// ChooseRobot is hidden again on the next frame.
		if(display && factoryScript.GetFactoryState() != StartFactory.FactoryState.ChooseRobot)
		{
			setDisplay(false);
		}
	}
	
	private void OnButtonClick(string buttonName)
	{
        if (buttonName == "Yes")
        {
            factoryScript.requestPurchase(productIdentifier);
            setDisplay(false);
        }
        else if (buttonName == "No")
        {
            setDisplay(false);
        }
	}
	
	private void setDisplay(bool display)
	{
		foreach(GUITexture guiTexture in guiLabel)
		{
			guiTexture.enabled = display;
		}
		quitYesButton.gameObject.active = display;
		quitNoButton.gameObject.active = display;
		titleLabel.enabled = display;
		this.display = display;
	}
	public bool IsDisplay
	{
		get{ return display; }
	}
	
	public void buyConfirm(string productIdentifier)
	{
		this.productIdentifier = productIdentifier;
		
		setDisplay(true);
	}

}
