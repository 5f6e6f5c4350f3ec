/*
 * Review button that survives only on the iPhone player outside the lite build; in every other
 * case Start destroys its game object. It shows in the Achievement or Open factory states. A
 * completed single-finger tap plays a sound and opens the app's user-review page in the store.
 */
using UnityEngine;

public class DicussButton : CustomButtonTextures {
	
	private GUITexture gui;
	private StartFactory factoryScript;
	
	private bool touchBegan;
	// Use this for initialization
	void Start () {
		// The fields are assigned only on this branch; every other platform, and the lite build,
		// destroy the object instead.
		if(Application.platform == RuntimePlatform.IPhonePlayer && !IronSlaysMain.isLite){
			GameObject factory = GameObject.Find("StartFactory");
			factoryScript = factory.GetComponent("StartFactory") as StartFactory;
			
			gui = GetComponent<GUITexture>();
			touchBegan = false;
		}
		else{
			Destroy(gameObject);
			enabled = false;
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if (factoryScript.GetFactoryState() == StartFactory.FactoryState.Achievement || factoryScript.GetFactoryState() == StartFactory.FactoryState.Open) {
			ButtonEnabled (true);
			if (Input.touchCount == 1) {
				for(int i = 0; i < Input.touchCount; i++) {
					// The first touch over the button is handled and the scan stops.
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
					// Reached only by touches that miss the button, which clears the pressed look.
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
		
		Application.OpenURL("itms-apps://ax.itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?type=Purple+Software&id=461712123");
	}
}
