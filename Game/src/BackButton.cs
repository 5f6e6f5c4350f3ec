/*
 * Back button for the garage menus, shown in the ChooseRobot, ChooseMap and ChooseAutoAim states.
 * A tap, a mouse click or the Escape key triggers it. Each press records the state it started in
 * (touchState), and PerformAction acts only if the state is still the same, so a press begun on
 * one screen cannot fire on the next. Going back steps ChooseAutoAim to ChooseMap, ChooseMap to
 * ChooseRobot, and ChooseRobot to Open, except when a robot choice state is set.
 */
using UnityEngine;

public class BackButton : CustomButtonTextures {
	StartFactory factoryScript;
	GUITexture gui;
	bool touchBegan;
    /// <summary>
    /// Undefined means no press is pending; any other value is the state in which a press began.
    /// </summary>
    StartFactory.FactoryState touchState;

	// Use this for initialization
	void Start () {
		GameObject factory = GameObject.Find("StartFactory");
		factoryScript = factory.GetComponent("StartFactory") as StartFactory;
		gui = GetComponent<GUITexture>();
		touchBegan = false;
	}
	
	// Update is called once per frame
	void Update () {
        // If the state changes before the touch finishes, cancel the touch
        if (touchState != StartFactory.FactoryState.Undefined && touchState != factoryScript.GetFactoryState()) {
            touchBegan = false;
            Touched(false);
            touchState = StartFactory.FactoryState.Undefined;
        }


		if ((factoryScript.GetFactoryState() == StartFactory.FactoryState.ChooseRobot
			|| factoryScript.GetFactoryState() == StartFactory.FactoryState.ChooseMap)|| factoryScript.GetFactoryState() == StartFactory.FactoryState.ChooseAutoAim) {
			ButtonEnabled(true);
			int count = Input.touchCount;
			if (count > 0) {
				for (int i = 0; i < count; i++){
					Touch touch = Input.GetTouch(i);
					if (gui.HitTest(touch.position, Camera.main)){
						switch (touch.phase) {
						case TouchPhase.Began:
							touchBegan = true;
                            touchState = factoryScript.GetFactoryState();
                            Touched(true);
							break;
						case TouchPhase.Moved:
						case TouchPhase.Stationary:
                            if (touchBegan)
                                Touched(true);
							break;
						case TouchPhase.Ended:
							if (touchBegan)
								PerformAction();
							touchBegan = false;
                            Touched(false);
							break;
						default:
							touchBegan = false;
                            Touched(false);
							break;
						}
						break;
                    } else Touched(false);
				}
            } else if (Input.GetKeyDown(KeyCode.Escape)) {
                touchState = factoryScript.GetFactoryState();
                PerformAction();
            }
		} else {
            ButtonEnabled(false);
            // When back from Robot selection, make sure that touchBegan is false so that Back() is not called repeatedly
            Touched(false);
            touchBegan = false;
        }
	}
	
	void OnMouseDown() {
        touchState = factoryScript.GetFactoryState();
		PerformAction();
	}
	
	private void PerformAction(){
        // While the equip pane is showing, back does nothing at all, not even the sound.
        if (EquipPane.Instance.IsDisplay)
        {
            return;
        }
        if (touchState == factoryScript.GetFactoryState()) {
            PlaySound();
            if (factoryScript.GetFactoryState() == StartFactory.FactoryState.ChooseRobot) {
                // With a ChooseRobotState above Undefined, back either pops the equip tips or
                // clears that state and redraws, depending on canPopupEquipPane. The tips use
                // robot mode for Body and the other mode otherwise. Only with no such state does
                // back return to Open.
                if (factoryScript.GetChooseRobotState() > StartFactory.ChooseRobotState.Undefined)
                {
                    if (factoryScript.canPopupEquipPane()) {
                        if (factoryScript.GetChooseRobotState() == StartFactory.ChooseRobotState.Body ) {
                            EquipPane.Instance.popupEquipTips(EquipPane.Mode.EQUIP_ROBOT);
                        } else {
                            EquipPane.Instance.popupEquipTips(EquipPane.Mode.EQUIP_OTHER);
                        }
                    } else {
                        factoryScript.SetChooseRobotState(StartFactory.ChooseRobotState.Undefined);
                        factoryScript.Display();
                    }
                }
                else {
                    factoryScript.SetFactoryState(StartFactory.FactoryState.Open);
                }
            } else if (factoryScript.GetFactoryState() == StartFactory.FactoryState.ChooseMap) {
                factoryScript.SetFactoryState(StartFactory.FactoryState.ChooseRobot);
            } else if (factoryScript.GetFactoryState() == StartFactory.FactoryState.ChooseAutoAim) {
                factoryScript.SetFactoryState(StartFactory.FactoryState.ChooseMap);
            }
        }
	}
}
