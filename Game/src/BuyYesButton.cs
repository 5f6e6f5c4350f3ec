/*
 * Confirm button for a purchase. It shows under the same conditions as BuyNoButton and also needs
 * CanBuy(false) to return true. A completed tap plays a sound, calls BuyItem, and then resets the
 * buy state to Undefined.
 */
using UnityEngine;

public class BuyYesButton : CustomButtonTextures {
	private StartFactory factoryScript;
	private GUITexture gui;
	private bool touchBegan;
	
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
			&& factoryScript.GetChooseRobotState() != StartFactory.ChooseRobotState.MainMenu
			&& factoryScript.GetBuyState() == StartFactory.BuyState.BuyConfirm
			&& factoryScript.CanBuy(false)) {
			ButtonEnabled (true);
			if (Input.touchCount == 1) {
    			for(int i = 0; i < Input.touchCount; i++) {
					if(gui.HitTest(Input.GetTouch(i).position, Camera.main)) {
						Touch t = Input.GetTouch(i);
						switch (t.phase) {
							case TouchPhase.Began:
								touchBegan = true;
								Touched(true);
								break;
			 				case TouchPhase.Moved:
			 				case TouchPhase.Stationary:
								Touched(true);
								break;
			  				case TouchPhase.Ended:
								if (touchBegan) {
									PerformAction();
								}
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
					Touched(false);
				}			
			}
		}
		else {
			ButtonEnabled (false);
			Touched(false);
		}
    }
	
	void OnMouseDown () {
		PerformAction();
	}
	
	void PerformAction()
	{
		PlaySound();
		factoryScript.BuyItem();
		
		// Runs after BuyItem, so the purchase happens while the state is still BuyConfirm; from
		// the next frame both confirmation buttons hide.
		factoryScript.SetBuyState(StartFactory.BuyState.Undefined);
	}
}
