/*
 * Shows a confirmation pane for buying or upgrading the robot part selected in the factory, and
 * polls the StartFactory state every frame to decide when. When the factory is choosing a robot
 * part, a part category is set and the buy state is BuyConfirm, Update opens the pane once. It
 * lays the pane out with setBuyState when CanBuy(true) holds and with setUpgradeState otherwise,
 * and any other state closes it. Attribute values come from RobotSelection's per-level tables for
 * the selected id. The OK and Back paths of OnButtonClick both end by hiding the pane and setting
 * the buy state back to Undefined, so Update waits for the factory to ask again.
 */
using UnityEngine;

public class NewBuyPane : MonoBehaviour
{
	/// <summary>
	/// Label images paired with the value each one titles, as the layout methods assign them: 0
	/// with armor, 1 with power, 2 with speed, 3 with slot, 4 with sword level and 5 with the level
	/// number.
	/// </summary>
	public Texture[] labelTexture;
	/// <summary>
	/// Index 0 plays on OK and index 1 on Back, so at least two clips must be assigned.
	/// </summary>
	public AudioClip[] audioClip;
	
	private StartFactory factoryScript;
	private RobotSelection selectScript;
	
	private GUITextureButton buyButton;
	private GUITextureButton backButton;
	
	private GUITexture labelSlot1;
	private GUITexture labelSlot2;
	private GUITexture labelSlot3;
	
	private GUITexture levelUp1;
	private GUITexture levelUp2;
	private GUITexture levelUp3;
	
	private GUITexture slotTip;
	
	/// <summary>
	/// Named by row then column. Column 1 holds the purchase or current stats. Column 2 holds the
	/// stats after the upgrade and is used only by the upgrade layout.
	/// </summary>
	DisplayNumbers attrNum1_1;
	DisplayNumbers attrNum1_2;
	DisplayNumbers attrNum2_1;
	DisplayNumbers attrNum2_2;
	DisplayNumbers attrNum3_1;
	DisplayNumbers attrNum3_2;
	
	//cost
	private DisplayNumbers moneyCost;
	private DisplayNumbers enegyCost;

	private GameObject buyConfirmLabel;
	private GameObject upgradeConfirmLabel;
	private GameObject levelAttrLabel;
	
	/// <summary>
	/// Mirrors whether the pane is open, so Update lays it out only on the frame it opens and
	/// closes it only once.
	/// </summary>
	private bool display = false;

	// Use this for initialization
	void Start ()
	{
		GameObject obj = GameObject.Find("StartFactory");
		factoryScript = obj.GetComponent("StartFactory") as StartFactory;
		selectScript = GameObject.Find("RobotSelection").GetComponent<RobotSelection>();
		
		buyButton = transform.Find("OKButton").gameObject.GetComponent<GUITextureButton>();
		backButton = transform.Find("BackButton").gameObject.GetComponent<GUITextureButton>();
		// Both buttons share one handler, which tells them apart by the name string it receives.
		buyButton.buttonEventHandler += OnButtonClick;
		backButton.buttonEventHandler += OnButtonClick;
		
		labelSlot1 = transform.Find("LabelSlot1").GetComponent<GUITexture>();
		labelSlot2 = transform.Find("LabelSlot2").GetComponent<GUITexture>();
		labelSlot3 = transform.Find("LabelSlot3").GetComponent<GUITexture>();
		
		levelUp1 = transform.Find("LevelUp1").GetComponent<GUITexture>();
		levelUp2 = transform.Find("LevelUp2").GetComponent<GUITexture>();
		levelUp3 = transform.Find("LevelUp3").GetComponent<GUITexture>();

		slotTip = transform.Find("SlotTip").GetComponent<GUITexture>();
	
		attrNum1_1 = transform.Find("attrNum1-1").GetComponent<DisplayNumbers>();
		attrNum1_2 = transform.Find("attrNum1-2").GetComponent<DisplayNumbers>();
		attrNum2_1 = transform.Find("attrNum2-1").GetComponent<DisplayNumbers>();
		attrNum2_2 = transform.Find("attrNum2-2").GetComponent<DisplayNumbers>();
		attrNum3_1 = transform.Find("attrNum3-1").GetComponent<DisplayNumbers>();
		attrNum3_2 = transform.Find("attrNum3-2").GetComponent<DisplayNumbers>();

		moneyCost = transform.Find("MoneyCost").GetComponent<DisplayNumbers>();
		enegyCost = transform.Find("EnegyCost").GetComponent<DisplayNumbers>();

		buyConfirmLabel = transform.Find("BuyConfirmLabel").gameObject;
		upgradeConfirmLabel = transform.Find("UpgradeConfirmLabel").gameObject;
		levelAttrLabel = transform.Find("LevelAttrLabel").gameObject;
		// Starts hidden; setDisplay keeps the root active, so this Update keeps polling.
		setDisplay(false);
	}
	
	// Update is called once per frame
	void Update ()
	{
		// If the factory is not choosing a robot part or no category is set, an open pane is
		// closed exactly as if Back were pressed, Back sound included.
		if(factoryScript.GetFactoryState() == StartFactory.FactoryState.ChooseRobot
		   && (factoryScript.GetChooseRobotState() != StartFactory.ChooseRobotState.Undefined))
		{
			if(factoryScript.GetBuyState() == StartFactory.BuyState.BuyConfirm
				&& factoryScript.CanBuy(true))
			{ 
				// The layout is filled only on opening; a change of selection while the pane is
				// open is not read until it closes and reopens.
				if(!display)
				{
					setDisplay(true);
					setBuyState();
				}
			}
			else if(factoryScript.GetBuyState() == StartFactory.BuyState.BuyConfirm)
			{
				if(!display)
				{
					setDisplay(true);
					setUpgradeState();
				}
			}
			else
			{
				if(display)
					OnButtonClick("Back");
			}
		}
		else
		{
			if(display)
				OnButtonClick("Back");
		}
	}
	
	void OnButtonClick(string buttonName)
	{
		if(buttonName == "OK") 
		{
			audio.clip = audioClip[0];
			audio.Play();
			// A positive result buys. Otherwise, -2 sets both shortage flags, -3 sets only the
			// money flag and -4 sets only the energy flag, and each of these opens the item mall
			// for what is lacking. Any other non-positive result just closes the pane.
			int buyid = factoryScript.CanBuyOrUpgrade(false);
			if(buyid > 0)
			{
				factoryScript.BuyItem();
				setDisplay(false);
				// Resetting to Undefined stops Update from reopening the pane for the same
				// confirmation.
				factoryScript.SetBuyState(StartFactory.BuyState.Undefined);
			}
			else
			{
				if(buyid == -2 || buyid == -3 || buyid == -4)
				{
					bool isNotEnoughMoney = (buyid == -2 || buyid == -3);
					bool isNotEnoughEnegy = (buyid == -2 || buyid == -4);
					ItemmallBuyPane.Instance.buyMoneyOrEnergy(isNotEnoughMoney, isNotEnoughEnegy);
				}
				setDisplay(false);
				factoryScript.SetBuyState(StartFactory.BuyState.Undefined);
			}
		}
		else if(buttonName == "Back") 
		{
			audio.clip = audioClip[1];
			audio.Play();
			setDisplay(false);
			factoryScript.SetBuyState(StartFactory.BuyState.Undefined);
		}
	}
	
	/// <summary>
	/// SetActiveRecursively switches the whole subtree, then the root is turned back on, because
	/// Unity does not run Update on an inactive object. Showing re-enables every child, so the
	/// layout methods must hide unused widgets afterwards.
	/// </summary>
	private void setDisplay(bool display)
	{
		gameObject.SetActiveRecursively(display);
		gameObject.active = true;
		this.display = display;
	}
	
	/// <summary>
	/// Previews the level-1 stats and price of the selected item. Everything except row 1's first
	/// column is hidden first, then the category case re-enables the rows it uses. For example,
	/// Body fills rows 1 to 3 with armor, power and speed, while MainWeapon fills rows 1 and 2 with
	/// power and sword level. In cases guarded by a length check, an out-of-range id fills nothing
	/// and both costs show 0.
	/// </summary>
	private void setBuyState()
	{
		//attr
		int power = -1;
		int armor = -1;
		int speed = -1;
		int swordLevel = -1;
		int slot = -1;
		
		int moneyNum = 0;
		int enegyNum = 0;

		RobotSelection.LevelUpAttr levelAttr = null;

		buyButton.Touched(false);
		backButton.Touched(false);
		levelUp1.gameObject.active = false;
		levelUp2.gameObject.active = false;
		levelUp3.gameObject.active = false;
		labelSlot2.gameObject.active = false;
		labelSlot3.gameObject.active = false;
		attrNum1_2.hide();
		attrNum2_1.hide();
		attrNum2_2.hide();
		attrNum3_1.hide();
		attrNum3_2.hide();
		slotTip.gameObject.active = false;
		
		
		int id = factoryScript.GetCurSelectionId();
		
		// Both the stats and the price shown here are read from this one level's entry.
		const int level = 1;	//购买1级
		
		switch(factoryScript.GetChooseRobotState())
		{
		case StartFactory.ChooseRobotState.Body:
			if(selectScript.attrBodyArray.Length > id)
			{ 
				levelAttr = selectScript.GetAttrBody(id).getLevelUpAttr(level);
				power = levelAttr.power;
				armor = levelAttr.armor;
				speed = levelAttr.speed;
				moneyNum = levelAttr.reqMoney;
				enegyNum = levelAttr.reqEnegy;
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
			levelAttr = selectScript.GetAttrBooster(id).getLevelUpAttr(level);
			moneyNum = levelAttr.reqMoney;
			enegyNum = levelAttr.reqEnegy;
			slot = levelAttr.slot;
			speed = levelAttr.speed;
			attrNum2_1.show();
			attrNum1_1.UpdateNumber(speed);
			attrNum2_1.UpdateNumber(slot); 
			labelSlot1.texture = labelTexture[2];
			labelSlot2.gameObject.active = true;
			labelSlot2.texture = labelTexture[3];
			// Only the Booster layout shows the slot tip.
			slotTip.gameObject.active = true;
			break;
		case StartFactory.ChooseRobotState.MainWeapon:
			if(selectScript.attrMainWeaponArray.Length > id)
			{
				levelAttr = selectScript.GetAttrMainWeapon(id).getLevelUpAttr(level);
				power = levelAttr.power;
				swordLevel = levelAttr.swordLevel;
				moneyNum = levelAttr.reqMoney;
				enegyNum = levelAttr.reqEnegy;
				attrNum2_1.show();
				attrNum1_1.UpdateNumber(power);
				attrNum2_1.UpdateNumber(swordLevel);
				labelSlot1.texture = labelTexture[1];
				labelSlot2.gameObject.active = true;
				labelSlot2.texture = labelTexture[4];
			}
			break;
		case StartFactory.ChooseRobotState.SubWeaponA:
			if(selectScript.attrSubWeaponAArray.Length > id)
			{
				levelAttr = selectScript.GetAttrSubWeaponA(id).getLevelUpAttr(level);
				power = levelAttr.power;
				moneyNum = levelAttr.reqMoney;
				enegyNum = levelAttr.reqEnegy;
				attrNum2_1.show();
				attrNum1_1.UpdateNumber(power);
				// Sub-weapon layouts show the level number itself in row 2, not a table value.
				attrNum2_1.UpdateNumber(level);
				labelSlot1.texture = labelTexture[1];
				labelSlot2.gameObject.active = true;
				labelSlot2.texture = labelTexture[5];
			}
			break;
		case StartFactory.ChooseRobotState.SubWeaponB:
			if(selectScript.attrSubWeaponBArray.Length > id)
			{
				levelAttr = selectScript.GetAttrSubWeaponB(id).getLevelUpAttr(level);
				power = levelAttr.power;
				moneyNum = levelAttr.reqMoney;
				enegyNum = levelAttr.reqEnegy;
				attrNum2_1.show();
				attrNum1_1.UpdateNumber(power);
				attrNum2_1.UpdateNumber(level);
				labelSlot1.texture = labelTexture[1];
				labelSlot2.gameObject.active = true;
				labelSlot2.texture = labelTexture[5];
			}
			break;
		case StartFactory.ChooseRobotState.Core:
			if(selectScript.attrCoreArray.Length > id)
			{
				levelAttr = selectScript.GetAttrCore(id).getLevelUpAttr(level);
				power = levelAttr.power;
				armor = levelAttr.armor;
				moneyNum = levelAttr.reqMoney;
				enegyNum = levelAttr.reqEnegy;
				attrNum2_1.show();
				attrNum1_1.UpdateNumber(armor);
				attrNum2_1.UpdateNumber(power);
				labelSlot1.texture = labelTexture[0];
				labelSlot2.gameObject.active = true;
				labelSlot2.texture = labelTexture[1];
			}
			break;
		default:
			break;
		}
		// Negative costs, or the 0 left when no case ran, are displayed as 0.
		moneyCost.UpdateNumber(moneyNum > 0 ? moneyNum : 0);
		enegyCost.UpdateNumber(enegyNum > 0 ? enegyNum : 0);
		
		// buyConfirmLabel stays on from setDisplay(true); the upgrade prompt and the max-level
		// label are turned off.
		upgradeConfirmLabel.active = false;
		levelAttrLabel.active = false;
	}
	
	/// <summary>
	/// Previews the step from the item's current level to getBuyItemLevel. Each looped level below
	/// buyLevel overwrites column 1 and the labels, and the level equal to buyLevel writes column
	/// 2, the arrows and the price. For example, with curLevel 1, buyLevel 3 and a next level
	/// available, levels 1 and 2 both write column 1, leaving the level-2 stats there, and level 3
	/// fills column 2 and the cost.
	/// </summary>
	private void setUpgradeState()
	{
		//attr
		int power = -1;
		int armor = -1;
		int speed = -1;
		int swordLevel = -1;
		int slot = -1;
		
		int moneyNum = 0;
		int enegyNum = 0;

		RobotSelection.LevelUpAttr levelAttr = null;

		buyButton.Touched(false);
		backButton.Touched(false);
		levelUp2.gameObject.active = false;
		levelUp3.gameObject.active = false;
		labelSlot2.gameObject.active = false;
		labelSlot3.gameObject.active = false;
		// Row 1 is in use in every category, so its displays are not hidden here.
		attrNum2_1.hide();
		attrNum3_1.hide();
		attrNum2_2.hide();
		attrNum3_2.hide();
		slotTip.gameObject.active = false;

		int id = factoryScript.GetCurSelectionId();

		int buyLevel = factoryScript.getBuyItemLevel(id);
		int curLevel = factoryScript.getItemLevel(id);
		bool hasNextLevel = factoryScript.isItemHasNextLevel(id);

		// With no next level, the max-level label replaces the upgrade prompt, and the up arrow,
		// row 1's second column and both costs are hidden.
		levelAttrLabel.active = !hasNextLevel;
		upgradeConfirmLabel.active = hasNextLevel;

		levelUp1.gameObject.active = hasNextLevel;

		if(!hasNextLevel)
		{
			attrNum1_2.hide();
			moneyCost.hide ();
			enegyCost.hide ();
		}

		// With no next level, the loop covers only curLevel, so no higher level's entry is read.
		int lastLevel = hasNextLevel ? buyLevel : curLevel;
		for(int level = curLevel; level <= lastLevel; ++level)
		{ 
			switch(factoryScript.GetChooseRobotState())
			{
			case StartFactory.ChooseRobotState.Body:
				if(selectScript.attrBodyArray.Length > id)
				{
					levelAttr = selectScript.GetAttrBody(id).getLevelUpAttr(level);
					power = levelAttr.power;
					armor = levelAttr.armor;
					speed = levelAttr.speed;
					if(level < buyLevel)
					{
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
					else if(level == buyLevel)
					{
						moneyNum = levelAttr.reqMoney;
						enegyNum = levelAttr.reqEnegy;
						// Body is the only category using three rows, so it alone lights arrows 2
						// and 3; the others light only arrow 2.
						levelUp2.gameObject.active = true;
						levelUp3.gameObject.active = true;
						attrNum2_2.show();
						attrNum3_2.show();
						attrNum1_2.UpdateNumber(armor);
						attrNum2_2.UpdateNumber(power);
						attrNum3_2.UpdateNumber(speed);
					}
				}
				break;
			case StartFactory.ChooseRobotState.Booster:
				levelAttr = selectScript.GetAttrBooster(id).getLevelUpAttr(level);
				speed = levelAttr.speed;
				slot = levelAttr.slot;
				// Booster shows the slot tip whatever the level.
				slotTip.gameObject.active = true;
				if(level < buyLevel)
				{ 
					attrNum2_1.show();
					attrNum1_1.UpdateNumber(speed);
					attrNum2_1.UpdateNumber(slot); 
					labelSlot1.texture = labelTexture[2];
					labelSlot2.gameObject.active = true;
					labelSlot2.texture = labelTexture[3];
				}
				else if(level == buyLevel)
				{
					moneyNum = levelAttr.reqMoney;
					enegyNum = levelAttr.reqEnegy;
					levelUp2.gameObject.active = true;
					attrNum2_2.show();
					attrNum1_2.UpdateNumber(speed);
					attrNum2_2.UpdateNumber(slot); 
				}
				break;
			case StartFactory.ChooseRobotState.MainWeapon:
				if(selectScript.attrMainWeaponArray.Length > id)
				{
					levelAttr = selectScript.GetAttrMainWeapon(id).getLevelUpAttr(level);
					power = levelAttr.power;
					swordLevel = levelAttr.swordLevel;
					if(level < buyLevel)
					{
						attrNum2_1.show();
						attrNum1_1.UpdateNumber(power);
						attrNum2_1.UpdateNumber(swordLevel);
						labelSlot1.texture = labelTexture[1];
						labelSlot2.gameObject.active = true;
						labelSlot2.texture = labelTexture[4];
					}
					else if(level == buyLevel)
					{
						moneyNum = levelAttr.reqMoney;
						enegyNum = levelAttr.reqEnegy;
						levelUp2.gameObject.active = true;
						attrNum2_2.show();
						attrNum1_2.UpdateNumber(power);
						attrNum2_2.UpdateNumber(swordLevel);
					}
				}
				break;
			case StartFactory.ChooseRobotState.SubWeaponA:
				if(selectScript.attrSubWeaponAArray.Length > id)
				{
					levelAttr = selectScript.GetAttrSubWeaponA(id).getLevelUpAttr(level);
					power = levelAttr.power;
					if(level < buyLevel)
					{
						attrNum2_1.show();
						attrNum1_1.UpdateNumber(power);
						attrNum2_1.UpdateNumber(level);
						labelSlot1.texture = labelTexture[1];
						labelSlot2.gameObject.active = true;
						labelSlot2.texture = labelTexture[5];
					}
					else if(level == buyLevel)
					{
						moneyNum = levelAttr.reqMoney;
						enegyNum = levelAttr.reqEnegy;
						levelUp2.gameObject.active = true;
						attrNum2_2.show();
						attrNum1_2.UpdateNumber(power);
						attrNum2_2.UpdateNumber(level);
					}
				}
				break;
			case StartFactory.ChooseRobotState.SubWeaponB:
				if(selectScript.attrSubWeaponBArray.Length > id)
				{
					levelAttr = selectScript.GetAttrSubWeaponB(id).getLevelUpAttr(level);
					power = levelAttr.power;
					if(level < buyLevel)
					{
						attrNum2_1.show();
						attrNum1_1.UpdateNumber(power);
						attrNum2_1.UpdateNumber(level);
						labelSlot1.texture = labelTexture[1];
						labelSlot2.gameObject.active = true;
						labelSlot2.texture = labelTexture[5];
					}
					else if(level == buyLevel)
					{
						moneyNum = levelAttr.reqMoney;
						enegyNum = levelAttr.reqEnegy;
						levelUp2.gameObject.active = true;
						attrNum2_2.show();
						attrNum1_2.UpdateNumber(power);
						attrNum2_2.UpdateNumber(level);
					}
				}
				break;
			case StartFactory.ChooseRobotState.Core:
				if(selectScript.attrCoreArray.Length > id)
				{
					levelAttr = selectScript.GetAttrCore(id).getLevelUpAttr(level);
					power = levelAttr.power;
					armor = levelAttr.armor;
					if(level < buyLevel)
					{
						attrNum2_1.show();
						attrNum1_1.UpdateNumber(armor);
						attrNum2_1.UpdateNumber(power);
						labelSlot1.texture = labelTexture[0];
						labelSlot2.gameObject.active = true;
						labelSlot2.texture = labelTexture[1];
					}
					else if(level == buyLevel)
					{
						moneyNum = levelAttr.reqMoney;
						enegyNum = levelAttr.reqEnegy;
						levelUp2.gameObject.active = true;
						attrNum2_2.show();
						attrNum1_2.UpdateNumber(armor);
						attrNum2_2.UpdateNumber(power);
					}
				}
				break;
			default:
				break;
			}
		}
		// If no looped level equals buyLevel, both costs stay 0.
		moneyCost.UpdateNumber(moneyNum > 0 ? moneyNum : 0);
		enegyCost.UpdateNumber(enegyNum > 0 ? enegyNum : 0);
		
		// The upgrade and max-level labels were set above; only the buy label is turned off here.
		buyConfirmLabel.active = false;

	}
}
