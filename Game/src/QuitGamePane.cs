/*
 * Exit confirmation for the factory's opening menu. In the Open state, Escape hands the exit to
 * CMPlugin when ItemMallManager uses the CM pay method, and otherwise shows this pane. While the
 * pane is up, the achievement, start and exit buttons and the logo are hidden. Yes quits the
 * application and No brings the menu back.
 */
using UnityEngine;

public class QuitGamePane : CustomLabel {
	
	private StartFactory factoryScript;
	private GUITexture[] guiLabel;
	private GUITextureButton quitYesButton;
	private GUITextureButton quitNoButton;
	
	private GameObject achievementButton;
	private GameObject startButton;
	private GameObject exitButton;
	private GameObject logo;
	
	private bool display;
	
	// Use this for initialization
	void Start () 
	{
		GameObject factoryObject = GameObject.Find("StartFactory");
		factoryScript = factoryObject.GetComponent("StartFactory") as StartFactory;
		guiLabel = GetComponentsInChildren<GUITexture>();
		quitYesButton = transform.Find("QuitYesButton").gameObject.GetComponent<GUITextureButton>();
		quitNoButton = transform.Find("QuitNoButton").gameObject.GetComponent<GUITextureButton>();
		
		quitYesButton.buttonEventHandler += OnButtonClick;
		quitNoButton.buttonEventHandler += OnButtonClick;
		
		// GameObject.Find returns only active objects, so these menu objects must be active when
		// Start runs; the setDisplay(false) below then leaves them active.
		achievementButton = GameObject.Find("AchievementButton");
		startButton = GameObject.Find("StartButton");
		exitButton = GameObject.Find("ExitButton");
		logo = GameObject.Find("Logo");
		
		setDisplay(false);
	}
	
	void Update () 
	{
		if(factoryScript.GetFactoryState() == StartFactory.FactoryState.Open && Input.GetKeyDown(KeyCode.Escape))
		{
			GameObject factoryObject = GameObject.Find("StartFactory");
			// ItemMallManager is looked up on the StartFactory object on each Escape; if it is
			// missing, the confirmation pane is used.
			ItemMallManager itemMallManager = factoryObject.GetComponent("ItemMallManager") as ItemMallManager;
			if(itemMallManager != null && itemMallManager.androidPayMethod == ItemMallManager.AndroidPayMethod.CM)
			{
				CMPlugin.exitGame();
			}else
			{
				// Escape while the pane is already up leaves it as it is.
				if(!display)
				{
					setDisplay(true);
				}
			}
		}
	}
	
	private void OnButtonClick(string buttonName)
	{
		if(buttonName == "Yes")
		{
			Application.Quit();
		}else if(buttonName == "No")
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
		achievementButton.active = !display;
		startButton.active = !display;
		exitButton.active = !display;
		logo.active = !display;
		this.display = display;
	}
}
