/*
 * Buy button for the robot selection screen. It shows only in ChooseRobot with a ChooseRobotState
 * above Undefined and the current selection not enabled (IsEnabled false for GetCurSelectionId).
 * If CanBuy(true) allows the purchase, it handles taps; otherwise it shows cantBuyTexture and
 * reads no input. A completed tap or click sets StartFactory's buy state to BuyConfirm, which
 * BuyConfirmLabel waits for.
 */
using UnityEngine;

public class BuyButton : CustomButtonTextures {
	public Texture cantBuyTexture;
	StartFactory factoryScript;
	GUITexture gui;
	bool touchBegan;
	
	// Use this for initialization
	void Start () {
		GameObject factory = GameObject.Find("StartFactory");
		factoryScript = factory.GetComponent("StartFactory") as StartFactory;
		gui = GetComponent<GUITexture>();
        touchBegan = false;
	}
	
	// Update is called once per frame
	void Update () {
        if (factoryScript.GetFactoryState() == StartFactory.FactoryState.ChooseRobot
            && factoryScript.GetChooseRobotState() > StartFactory.ChooseRobotState.Undefined
         && !factoryScript.IsEnabled(factoryScript.GetCurSelectionId()) )
        {
            // Cleared every frame before input is read, so the pressed look lasts only while a
            // finger is actually on the button.
            Touched(false);
            if (factoryScript.CanBuy(true))
            {
                ButtonEnabled(true);
                int count = Input.touchCount;
                // Only a single touch counts; with two or more fingers down, the button ignores
                // input entirely.
                if (count == 1)
                {
                    for (int i = 0; i < count; i++)
                    {
                        Touch touch = Input.GetTouch(i);
                        if (gui.HitTest(touch.position, Camera.main))
                        {
                            switch (touch.phase)
                            {
                            case TouchPhase.Began:
                                touchBegan = true;
                                Touched(true);
                                break;
                            case TouchPhase.Moved:
                            case TouchPhase.Stationary:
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
                        }
                        else Touched(false);
                    }
                }
            }
            else
            {
                ButtonEnabled(true);
                // The button stays visible with this texture, but no touch input is read in this
                // branch.
                guiTexture.texture = cantBuyTexture;
            }
        }
        else
        {
            ButtonEnabled(false);
            Touched(false);
        }
		
	}
	
	void OnMouseDown() {
		if (factoryScript.CanBuy(true)) {
			PerformAction();
		}
		else {
			Debug.Log("no buy action");
		}
	}
	
	private void PerformAction() {
		// Rechecks the screen, the robot choice state and CanBuy, because OnMouseDown calls this
		// without the Update gate.
		if (factoryScript.GetFactoryState() == StartFactory.FactoryState.ChooseRobot && factoryScript.GetChooseRobotState() != StartFactory.ChooseRobotState.MainMenu && factoryScript.CanBuy(true)) {
            PlaySound();
			factoryScript.SetBuyState(StartFactory.BuyState.BuyConfirm);
		}
	}
}
