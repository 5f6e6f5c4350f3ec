/*
 * Equip button for the part and weapon sub-menus. When the current selection differs from the
 * equipped one and IsEnabled passes for it, the button can be tapped. If instead IsAchItem is
 * non-negative, the button shows equippedTexture without taking input; otherwise it hides. When
 * the selection is already equipped it also shows equippedTexture. A tap calls SetEquipId unless
 * EquipPane is showing.
 */
using UnityEngine;

public class EquipButton : CustomButtonTextures {
	
	public Texture equippedTexture;
	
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
			&& factoryScript.GetChooseRobotState() != StartFactory.ChooseRobotState.MainMenu) {
			// IsDifferentSelection gates all touch handling; a selection that is already equipped
			// only shows equippedTexture.
			if (factoryScript.IsDifferentSelection()) {
				Touched(false);
				if (factoryScript.IsEnabled(factoryScript.GetCurSelectionId())) {
					ButtonEnabled(true);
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
							// Touches that miss the button clear its pressed look.
							Touched(false);
						}
					}
				}
				else if (factoryScript.IsAchItem(factoryScript.GetCurSelectionId()) >= 0) {
					ButtonEnabled(true);
					guiTexture.texture = equippedTexture;
				}
				else {
					ButtonEnabled(false);
					Touched(false);
				}
			}
			else {
				ButtonEnabled(true);
				guiTexture.texture = equippedTexture;
			}
		}
		else {
			ButtonEnabled(false);
			Touched(false);
		}
	}
		
	void OnMouseDown () {
		// A mouse press acts only on a different selection; PerformAction then checks the state
		// and IsEnabled again.
		if (factoryScript.IsDifferentSelection()) {
			PerformAction();
		}
		else {
			Debug.Log("no action");
		}
	}
		
	void PerformAction()
	{
		// While EquipPane.Instance.IsDisplay is true, taps are dropped before any sound plays.
		if (EquipPane.Instance.IsDisplay) {
			return;
		}
		
		if (factoryScript.GetFactoryState() == StartFactory.FactoryState.ChooseRobot 
			&& factoryScript.GetChooseRobotState() != StartFactory.ChooseRobotState.MainMenu
			&& factoryScript.IsEnabled(factoryScript.GetCurSelectionId())) {
				PlaySound();
				factoryScript.SetEquipId();
		}
	}
}
