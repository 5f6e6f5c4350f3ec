/*
 * Shows the purchase confirmation label only while StartFactory is in ChooseRobot with a non-zero
 * robot choice state and a buy state of BuyConfirm, as BuyButton sets it. In every other case the
 * label is hidden.
 */
using UnityEngine;

public class BuyConfirmLabel : CustomLabel {
	StartFactory factoryScript;
	
	// Use this for initialization
	void Start () {
		GameObject factory = GameObject.Find("StartFactory");
		factoryScript = factory.GetComponent("StartFactory") as StartFactory;
		
	}
	
	// Update is called once per frame
	void Update () {
	    if (factoryScript.GetFactoryState() == StartFactory.FactoryState.ChooseRobot && factoryScript.GetChooseRobotState() != StartFactory.ChooseRobotState.MainMenu
		&& factoryScript.GetBuyState() == StartFactory.BuyState.BuyConfirm)
            LabelEnabled(true);
        else
            LabelEnabled(false);
	}
}
