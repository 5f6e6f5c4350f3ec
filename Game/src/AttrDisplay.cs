/*
 * Shows a small stat panel for the part highlighted on the garage screen. At Start it finds the
 * StartFactory and RobotSelection objects by name. Each frame it checks StartFactory's state:
 * while a robot part is being chosen and getBuyItemLevel for the current selection is above 1, it
 * shows the panel and fills up to three label and number rows from that part's level 1 stats;
 * otherwise it hides the panel. The display flag and the shown id limit the show-and-fill to the
 * hidden-to-shown transition or a change of selection, so the numbers are written once per part
 * shown and always belong to the browsed part.
 */
using UnityEngine;

public class AttrDisplay : MonoBehaviour {
	public Texture[] labelTexture;
	
	private StartFactory factoryScript;
	private RobotSelection selectScript;
	
	private GUITexture labelSlot1;
	private GUITexture labelSlot2;
	private GUITexture labelSlot3;
	private DisplayNumbers attrNum1_1;
	private DisplayNumbers attrNum2_1;
	private DisplayNumbers attrNum3_1;
	
	private bool display;
	private int displayId = -1;
	
	// Use this for initialization
	void Start () {
		GameObject factoryObj = GameObject.Find("StartFactory");
		// Both lookups run once; GameObject.Find returns null if the scene has no object with that
		// name, and the chained GetComponent call then throws.
		factoryScript = factoryObj.GetComponent("StartFactory") as StartFactory;
		
		selectScript = GameObject.Find("RobotSelection").GetComponent<RobotSelection>();
		labelSlot1 = transform.Find("LabelSlot1").GetComponent<GUITexture>();
		labelSlot2 = transform.Find("LabelSlot2").GetComponent<GUITexture>();
		labelSlot3 = transform.Find("LabelSlot3").GetComponent<GUITexture>();
            // English uses the EngAttrNum children and other languages the attrNum children, so
            // both sets of children must exist under this object.
            if(GameConfig.GameLang == GameConfig.GameLanguage.ENGLISH){
			attrNum1_1 = transform.Find("EngAttrNum1-1").GetComponent<DisplayNumbers>();
			attrNum2_1 = transform.Find("EngAttrNum2-1").GetComponent<DisplayNumbers>();
			attrNum3_1 = transform.Find("EngAttrNum3-1").GetComponent<DisplayNumbers>();
		} else {
			attrNum1_1 = transform.Find("attrNum1-1").GetComponent<DisplayNumbers>();
			attrNum2_1 = transform.Find("attrNum2-1").GetComponent<DisplayNumbers>();
			attrNum3_1 = transform.Find("attrNum3-1").GetComponent<DisplayNumbers>();			
		}
		// Starts hidden, so the first frame that qualifies calls setAttr.
		setDisplay(false);
	}
	
	// Update is called once per frame
	void Update () {
		// Browsing to another part hides the panel, so the slot case below fills it for that part.
		if(display && displayId != factoryScript.GetCurSelectionId()){setDisplay(false);}
		// Outside the ChooseRobot state, the panel is hidden whatever slot is selected.
		if(factoryScript.GetFactoryState() == StartFactory.FactoryState.ChooseRobot){
			switch(factoryScript.GetChooseRobotState()){
				case StartFactory.ChooseRobotState.Body:
			        // Every slot case applies the same rule: a buy level above 1 for the current
			        // selection shows and fills the panel once, and anything else hides it.
			        if(factoryScript.getBuyItemLevel(factoryScript.GetCurSelectionId()) > 1){
						if(!display){
							setDisplay(true);
							setAttr();
						}											
					}else{
						if(display){setDisplay(false);}
					}					
					break;
				case StartFactory.ChooseRobotState.Booster:	
					if(factoryScript.getBuyItemLevel(factoryScript.GetCurSelectionId()) > 1){
						if(!display){
							setDisplay(true);
							setAttr();
						}											
					}else{
						if(display){setDisplay(false);}
					}	
					break;
				case StartFactory.ChooseRobotState.MainWeapon:	
					if(factoryScript.getBuyItemLevel(factoryScript.GetCurSelectionId()) > 1){
						if(!display){
							setDisplay(true);
							setAttr();
						}											
					}else{
						if(display){setDisplay(false);}
					}	
					break;
				case StartFactory.ChooseRobotState.SubWeaponA:	
					if(factoryScript.getBuyItemLevel(factoryScript.GetCurSelectionId()) > 1){
						if(!display){
							setDisplay(true);
							setAttr();
						}											
					}else{
						if(display){setDisplay(false);}
					}	
					break;
				case StartFactory.ChooseRobotState.SubWeaponB:	
					if(factoryScript.getBuyItemLevel(factoryScript.GetCurSelectionId()) > 1){
						if(!display){
							setDisplay(true);
							setAttr();
						}											
					}else{
						if(display){setDisplay(false);}
					}	
					break;
				case StartFactory.ChooseRobotState.Core:	
					if(factoryScript.getBuyItemLevel(factoryScript.GetCurSelectionId()) > 1){
						if(!display){
							setDisplay(true);
							setAttr();
						}											
					}else{
						if(display){setDisplay(false);}
					}	
					break;
				default:
					if(display){setDisplay(false);}
					break;
			}
		}else{
			if(display){setDisplay(false);}
		}
			
	}
	
	/// <summary>
	/// Toggles this object and all its children, then turns the root back on so Update keeps
	/// running while only the children are hidden. The flag records whether the panel is visible.
	/// </summary>
	private void setDisplay(bool display){
		this.gameObject.SetActiveRecursively(display);	
		this.gameObject.active = true;
		this.display = display;
	}
	
	/// <summary>
	/// Resets the panel to one row, then fills rows from the current part's stats with level fixed
	/// at 1. Pairs of label index and value: body uses 0/armor, 1/power, 2/speed; booster 2/speed,
	/// 3/slot; main weapon 1/power, 4/sword level; each sub weapon 1/power, 5/the level number;
	/// core 0/armor, 1/power.
	/// </summary>
	private void setAttr(){
		int power = -1;
		int armor = -1;
		int speed = -1;
		int slot = -1;
		int swordLevel = -1;
		RobotSelection.LevelUpAttr attr = null;
		
		// Rows 2 and 3 start hidden, and each case turns on only the rows it fills.
		labelSlot2.gameObject.active = false;
		labelSlot3.gameObject.active = false;
		attrNum2_1.hide();
		attrNum3_1.hide();
		
		int id = factoryScript.GetCurSelectionId();
		displayId = id;
		int level = 1;
		switch(factoryScript.GetChooseRobotState())
		{
		case StartFactory.ChooseRobotState.Body:
			// An id past the end skips the fill, leaving only row 1 visible with its earlier
			// number and label.
			if(selectScript.attrBodyArray.Length > id){
				attr = selectScript.GetAttrBody(id).getLevelUpAttr(level);
				power = attr.power;
				armor = attr.armor;
				speed = attr.speed;	
				attrNum2_1.show();
				attrNum3_1.show();
			
				attrNum1_1.UpdateNumber(armor);
				attrNum2_1.UpdateNumber(power);
				attrNum3_1.UpdateNumber(speed);
				
				labelSlot1.texture = labelTexture[0];
				labelSlot2.gameObject.active = true;
				labelSlot2.texture = labelTexture[1];
				labelSlot3.gameObject.active = true;
				labelSlot3.texture = labelTexture[2];
			}			
			break;
		case StartFactory.ChooseRobotState.Booster:
			attr = selectScript.GetAttrBooster(id).getLevelUpAttr(level);
			slot = attr.slot;
			speed = attr.speed;	
			attrNum2_1.show();
			
			attrNum1_1.UpdateNumber(speed);
			attrNum2_1.UpdateNumber(slot);
			
			labelSlot1.texture = labelTexture[2];
			labelSlot2.gameObject.active = true;
			labelSlot2.texture = labelTexture[3];	
			break;
		case StartFactory.ChooseRobotState.MainWeapon:
			if(selectScript.attrMainWeaponArray.Length > id){
				attr = selectScript.GetAttrMainWeapon(id).getLevelUpAttr(level);
				power = attr.power;
				swordLevel = attr.swordLevel;	
				attrNum2_1.show();
			
				attrNum1_1.UpdateNumber(power);
				attrNum2_1.UpdateNumber(swordLevel);
				
				labelSlot1.texture = labelTexture[1];
				labelSlot2.gameObject.active = true;
				labelSlot2.texture = labelTexture[4];
			}			
			break;
		case StartFactory.ChooseRobotState.SubWeaponA:
			if(selectScript.attrSubWeaponAArray.Length > id){
				attr = selectScript.GetAttrSubWeaponA(id).getLevelUpAttr(level);
				power = attr.power;
				attrNum2_1.show();
			
				attrNum1_1.UpdateNumber(power);
				// Row 2 shows the level number, which is always 1 here, rather than a stat.
				attrNum2_1.UpdateNumber(level);
				
				labelSlot1.texture = labelTexture[1];
				labelSlot2.gameObject.active = true;
				labelSlot2.texture = labelTexture[5];
			}			
			break;			
		case StartFactory.ChooseRobotState.SubWeaponB:
			if(selectScript.attrSubWeaponBArray.Length > id){
				attr = selectScript.GetAttrSubWeaponB(id).getLevelUpAttr(level);
				power = attr.power;
				attrNum2_1.show();
			
				attrNum1_1.UpdateNumber(power);
				attrNum2_1.UpdateNumber(level);
				
				labelSlot1.texture = labelTexture[1];
				labelSlot2.gameObject.active = true;
				labelSlot2.texture = labelTexture[5];
			}			
			break;
		case StartFactory.ChooseRobotState.Core:
			if(selectScript.attrCoreArray.Length > id){
				attr = selectScript.GetAttrCore(id).getLevelUpAttr(level);
				power = attr.power;
				armor = attr.armor;
				attrNum2_1.show();
			
				attrNum1_1.UpdateNumber(armor);
				attrNum2_1.UpdateNumber(power);
				
				labelSlot1.texture = labelTexture[0];
				labelSlot2.gameObject.active = true;
				labelSlot2.texture = labelTexture[1];
			}			
			break;
		}		
	}
}
