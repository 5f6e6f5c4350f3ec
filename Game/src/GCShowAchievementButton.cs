/*
 * Start keeps the button only on iPhone outside the lite edition, caching the StartFactory script
 * and its own GUITexture; otherwise it destroys the object. Each frame, Update enables the button
 * in the Achievement or Open factory states and tracks a single touch over the texture.
 * PerformAction fires when a touch that began on the button ends there.
 */
using UnityEngine;

public class GCShowAchievementButton : CustomButtonTextures {
	GUITexture gui;
	StartFactory factoryScript;
	bool touchBegan;
	
	void Start() {
		if(Application.platform == RuntimePlatform.IPhonePlayer && !IronSlaysMain.isLite) {
			GameObject startFactory = GameObject.Find("StartFactory");
			factoryScript = startFactory.GetComponent("StartFactory") as StartFactory;
			gui = GetComponent<GUITexture>();
			touchBegan = false;
		} else {
			Destroy(gameObject);
			enabled = false;
		}
	}
	
	void Update() {		
		if((factoryScript.GetFactoryState() == StartFactory.FactoryState.Achievement) || (factoryScript.GetFactoryState() == StartFactory.FactoryState.Open)) {
			ButtonEnabled(true);
			
			int fingerCount = Input.touchCount;
			if(fingerCount == 1) {
				for(int i = 0; i < fingerCount; i++) {
					Touch touch = Input.GetTouch(i);
					if(gui.HitTest(touch.position, Camera.main)) {
						switch(touch.phase) {
						case TouchPhase.Began:
							touchBegan = true;
							Touched(true);
							break;
						case TouchPhase.Stationary:
						case TouchPhase.Moved:
							Touched(true);
							break;
						case TouchPhase.Ended:
							// A touch that began elsewhere and slid onto the button ends without
							// acting, because touchBegan was never set.
							if(touchBegan) {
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
					} else {
						Touched(false);
					}
				}
			}
		} else {
			ButtonEnabled(false);
			Touched(false);
		}
	}
	
	void OnMouseDown() {
		PerformAction();
	}
	
	void PerformAction() {
		PlaySound();
		if(!IronSlaysMain.isLite) {
			// An unauthenticated player is only signed in, so a second press is needed to see the
			// achievements.
			if(GameCenterBinding.isPlayerAuthenticated()) {
				GameCenterBinding.showAchievements();
			} else {
				GameCenterBinding.authenticateLocalPlayer();
			}
		}
	}
}
