/*
 * The garage's forward button, the counterpart of BackButton: Open goes to the robot menu, the
 * robot main menu to the map, an unlocked map to auto aim, and auto aim starts the stage with the
 * chosen map and auto aim. A tap, a mouse click or nothing else triggers it.
 */
using UnityEngine;

public class StartButton : CustomButtonTextures {
	StartFactory factoryScript;
	GUITexture gui;
	bool touchBegan;

	void Start () {
		GameObject factory = GameObject.Find("StartFactory");
		factoryScript = factory.GetComponent("StartFactory") as StartFactory;
		gui = GetComponent<GUITexture>();
		touchBegan = false;
	}

	void Update () {
		if (IsShown()) {
			ButtonEnabled(true);
			for (int i = 0; i < Input.touchCount; i++) {
				Touch touch = Input.GetTouch(i);
				if (gui.HitTest(touch.position, Camera.main)) {
					switch (touch.phase) {
					case TouchPhase.Began:
						touchBegan = true;
						Touched(true);
						break;
					case TouchPhase.Ended:
						if (touchBegan)
							PerformAction();
						touchBegan = false;
						Touched(false);
						break;
					}
					break;
				}
			}
		} else {
			ButtonEnabled(false);
			Touched(false);
			touchBegan = false;
		}
	}

	void OnMouseDown() {
		if (IsShown()) {
			PerformAction();
		}
	}

	private bool IsShown() {
		switch (factoryScript.GetFactoryState()) {
		case StartFactory.FactoryState.Open:
		case StartFactory.FactoryState.ChooseAutoAim:
			return true;
		case StartFactory.FactoryState.ChooseRobot:
			return factoryScript.GetChooseRobotState() == StartFactory.ChooseRobotState.MainMenu;
		case StartFactory.FactoryState.ChooseMap:
			return factoryScript.IsGameLevelUnlocked();
		}
		return false;
	}

	private void PerformAction() {
		PlaySound();
		switch (factoryScript.GetFactoryState()) {
		case StartFactory.FactoryState.Open:
			factoryScript.SetFactoryState(StartFactory.FactoryState.ChooseRobot);
			break;
		case StartFactory.FactoryState.ChooseRobot:
			factoryScript.SetFactoryState(StartFactory.FactoryState.ChooseMap);
			break;
		case StartFactory.FactoryState.ChooseMap:
			factoryScript.SetFactoryState(StartFactory.FactoryState.ChooseAutoAim);
			break;
		case StartFactory.FactoryState.ChooseAutoAim:
			IronSlaysMain ironSlaysMain = GameObject.FindWithTag("IronSlaysMain").GetComponent<IronSlaysMain>();
			ironSlaysMain.selectedMap = factoryScript.GetMapType();
			ironSlaysMain.autoAim = factoryScript.GetAutoAim();
			Application.LoadLevel("stage");
			break;
		}
	}
}
