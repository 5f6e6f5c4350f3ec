/*
 * Exit button, kept only when ItemMallManager's Android pay method is UNICOM_VAC, CM or
 * MMPAY_UNICOM_VAC; otherwise Start deactivates it. In the Open state a completed tap plays a
 * sound and leaves the game. With the CM method it calls CMPlugin.exitGame, and with the other two
 * it calls Application.Quit.
 */
using UnityEngine;

public class ExitButton : CustomButtonTextures {
	private GUITexture gui;
	private StartFactory factoryScript;
	private bool touchBegan;
	
	// Use this for initialization
	void Start () {
		GameObject factory = GameObject.Find("StartFactory");
		factoryScript = factory.GetComponent("StartFactory") as StartFactory;
		gui = GetComponent<GUITexture>();
		touchBegan = false;
		
		ItemMallManager itemMallManager = ItemMallManager.Instance();
		// A null instance or any other pay method deactivates the object, so its Update never
		// runs.
		if(itemMallManager == null || 
			((itemMallManager.androidPayMethod != ItemMallManager.AndroidPayMethod.UNICOM_VAC) 
			&& (itemMallManager.androidPayMethod != ItemMallManager.AndroidPayMethod.CM) 
			&& (itemMallManager.androidPayMethod != ItemMallManager.AndroidPayMethod.MMPAY_UNICOM_VAC))){
			gameObject.active = false;
		}
		
		
	}
	
	// Update is called once per frame
	void Update () {
		if (factoryScript.GetFactoryState() == StartFactory.FactoryState.Open) {
			ButtonEnabled(true);
			// Every finger is scanned, and the first touch over the button is handled before the
			// loop stops.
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
			 				// A touch that slid onto the button gets the pressed look only if it
			 				// began here.
			 				if (touchBegan) {
								Touched(true);
							}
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
				// Reached only by touches that miss the button, which clears the pressed look.
				Touched(false);
			}
		}
		else {
			ButtonEnabled (false);
			Touched(false);
			// Cleared outside the Open state so that a touch begun earlier cannot fire after the
			// menu returns.
			touchBegan = false;
		}

    }
	
	void OnMouseDown () {
		PerformAction();
	}
	
	void PerformAction()
	{
		if (factoryScript.GetFactoryState() == StartFactory.FactoryState.Open) {
			PlaySound();
			
			ItemMallManager itemMallManager = ItemMallManager.Instance();
			// Only the CM method goes through CMPlugin.exitGame; UNICOM_VAC and MMPAY_UNICOM_VAC
			// fall through to Application.Quit.
			if(itemMallManager != null && itemMallManager.androidPayMethod == ItemMallManager.AndroidPayMethod.CM){
				CMPlugin.exitGame();
					
			}
			else{
				Application.Quit();
			}
			
		}
	}
}
