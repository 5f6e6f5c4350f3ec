/*
 * Shows a revive prompt while the stage is in PendingRevive, and Awake's singleton check keeps
 * only the first instance. Yes spends one energy through IronSlaysMain, refreshes the stage's
 * energy number, resumes the game and puts the stage back to Start. With no energy, Yes hides the
 * prompt, sets waitBuyEnergy and opens the in-game item mall. The prompt stays hidden while that
 * flag is set, even if the stage is still pending. No resumes the game into GameOver.
 */
using UnityEngine;

/// <summary>
/// 继续游戏菜单界面 弹出界面显示计费按钮
/// </summary>
public class RevivePane : MonoBehaviour 
{
	//其他组件
	private StartStage stageScript;		//StageManager
	private IronSlaysMain ironSlaysMain;
	
	private GUITexture[] guiLabel;
	private GUITextureButton yesButton;
	private GUITextureButton noButton;
	
	private bool display = false;
	
	private static RevivePane _instance;		//在其他类中通过访问Instance.obj 获取内部成员
	
	void Awake()
	{
		// A second copy destroys its own GameObject, so Instance keeps pointing at the first one.
		if(_instance != null)
		{
			Destroy (gameObject);
			return;
		}
		_instance = this;
	}
	
	void OnDestroy()
	{
		if(_instance == this)
		{
			_instance = null;
		}
	}
	
	public static RevivePane Instance
	{
		get { return _instance; }
	}
	
	void Start () 
	{
		GameObject stageManager = GameObject.Find("StartStage");
		stageScript = stageManager.GetComponent("StartStage") as StartStage;
		
		// Gathers the GUITextures on this object and its children, which setDisplay toggles as a
		// group.
		guiLabel = GetComponentsInChildren<GUITexture>();
		
		yesButton = transform.Find("RevivePaneYesButton").GetComponent<GUITextureButton>();
		noButton = transform.Find("RevivePaneNoButton").GetComponent<GUITextureButton>();
		
		yesButton.buttonEventHandler += OnButtonClick;
		noButton.buttonEventHandler += OnButtonClick;
		
		setDisplay(false);
		
	}
	
	void Update () 
	{
		
		bool pending = (stageScript.GetStageState() == StartStage.StageState.PendingRevive);
		
		if(!display && pending)
		{
			if(!waitBuyEnergy)
			{
				setDisplay(true);
			}
		}
		else if(display && !pending)
		{
			setDisplay(false);
		}
		
	}
	
	private void setDisplay(bool display)
	{
		foreach(GUITexture t in guiLabel)
		{
			t.enabled = display;
		}
		yesButton.gameObject.active = display;
		noButton.gameObject.active = display;
		this.display = display;
		
	}
	
	void OnButtonClick(string buttonName)
	{
		if(buttonName == "Yes")
		{
			// IronSlaysMain is found by tag on the first Yes and cached; if no object carries the
			// tag, Yes does nothing.
			if (ironSlaysMain == null) {
				GameObject mainObj = GameObject.FindWithTag("IronSlaysMain");
				if (mainObj) {
					ironSlaysMain = mainObj.GetComponent<IronSlaysMain>();
				}
			}
			
			if (ironSlaysMain) {
				if (IronSlaysMain.enegy >= 1) {
					ironSlaysMain.UpdateEnegy (-1);
					stageScript.UpdateEnergyNumber (IronSlaysMain.enegy);
					stageScript.ResumeGame();
					stageScript.SetStageState(StartStage.StageState.Start);
				} else {
					waitBuyEnergy = true;
					setDisplay (false);
					ItemmallBuyPaneInGame.Instance.reviveBuyEnergy();
				}
			}
			
		}
		else if(buttonName == "No")
		{
			stageScript.ResumeGame();
			stageScript.SetStageState(StartStage.StageState.GameOver);
			
			
		}
	}
	
	//用于计费后复活,计费界面关闭后，请求计费点
	bool waitBuyEnergy = false;
	
	/// <summary>
	/// Clearing this from outside lets Update show the prompt again while the stage is still
	/// pending.
	/// </summary>
	public bool WaitBuyEnergy
	{
		get {return waitBuyEnergy;}
		set {waitBuyEnergy = value;}
	}
}
