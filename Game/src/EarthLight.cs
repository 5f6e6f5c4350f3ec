/*
 * Shows its label only while the factory is in the ChooseMap state and hides it otherwise,
 * checking again each frame.
 */
using UnityEngine;

public class EarthLight : CustomLabel {

	private StartFactory factoryScript;
	// Use this for initialization
	void Start () {
		GameObject factory = GameObject.Find("StartFactory");
		factoryScript = factory.GetComponent("StartFactory") as StartFactory;
	}
	
	// Update is called once per frame
	void Update () {
		if (factoryScript.GetFactoryState() == StartFactory.FactoryState.ChooseMap) {
			LabelEnabled(true);
		}
		else {
			LabelEnabled(false);
		}
	}
}
