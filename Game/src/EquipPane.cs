/*
 * Asks whether to equip the part bought in a part menu when the menu is left without equipping
 * it. Yes equips it; either answer leaves the part menu.
 */
using UnityEngine;

public class EquipPane : CustomLabel {
	public enum Mode {EQUIP_ROBOT, EQUIP_OTHER};

	/// <summary>
	/// The question for each mode, in Mode's order.
	/// </summary>
	public Texture[] labelTexture;

	private StartFactory factoryScript;
	private GUITexture[] guiLabel;
	private GUITexture titleLabel;
	private GUITextureButton yesButton;
	private GUITextureButton noButton;

	private bool display;

	private static EquipPane _instance;

	private void Awake() {
		if (_instance != null) {
			Destroy(gameObject);
			return;
		}
		_instance = this;
	}

	private void OnDestroy() {
		if (_instance == this) {
			_instance = null;
		}
	}

	public static EquipPane Instance {
		get { return _instance; }
	}

	void Start () {
		factoryScript = GameObject.Find("StartFactory").GetComponent("StartFactory") as StartFactory;
		guiLabel = GetComponentsInChildren<GUITexture>();
		titleLabel = transform.Find("Label").gameObject.GetComponent<GUITexture>();
		yesButton = transform.Find("YesButton").gameObject.GetComponent<GUITextureButton>();
		noButton = transform.Find("NoButton").gameObject.GetComponent<GUITextureButton>();

		yesButton.buttonEventHandler += OnButtonClick;
		noButton.buttonEventHandler += OnButtonClick;

		setDisplay(false);
	}

	private void OnButtonClick(string buttonName) {
		if (buttonName == "Yes") {
			factoryScript.SetEquipId();
		}
		setDisplay(false);
		factoryScript.SetChooseRobotState(StartFactory.ChooseRobotState.Undefined);
		factoryScript.Display();
	}

	public void popupEquipTips(Mode mode) {
		titleLabel.texture = labelTexture[(int)mode];
		setDisplay(true);
	}

	private void setDisplay(bool display) {
		foreach (GUITexture guiTexture in guiLabel) {
			guiTexture.enabled = display;
		}
		yesButton.gameObject.active = display;
		noButton.gameObject.active = display;
		this.display = display;
	}

	public bool IsDisplay {
		get { return display; }
	}
}
