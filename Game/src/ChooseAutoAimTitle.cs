/*
 * Shows its label only while StartFactory reports the ChooseAutoAim state and hides it in every
 * other state, checking again each frame.
 */
using UnityEngine;

public class ChooseAutoAimTitle : CustomLabel {
	private StartFactory factoryScript;
	// Use this for initialization
	void Start () {
		GameObject factory = GameObject.Find("StartFactory");
		factoryScript = factory.GetComponent("StartFactory") as StartFactory;	
	}
	
	// Update is called once per frame
	void Update () {
		if (factoryScript.GetFactoryState() == StartFactory.FactoryState.ChooseAutoAim) {
			LabelEnabled(true);
		}
		else {
			LabelEnabled(false);
		}
	}
}
