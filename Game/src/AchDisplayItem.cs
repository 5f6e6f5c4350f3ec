/*
 * Shows this label only while the StartFactory object reports the Achievement state, rechecking
 * every frame and hiding it in any other state.
 */
using UnityEngine;

public class AchDisplayItem : CustomLabel {
    StartFactory factoryScript;
	
	// Use this for initialization
	void Start () {
        GameObject factory = GameObject.Find("StartFactory");
        factoryScript = factory.GetComponent("StartFactory") as StartFactory;
    }

	// Update is called once per frame
	void Update () {
        if (factoryScript.GetFactoryState() == StartFactory.FactoryState.Achievement)
            LabelEnabled(true);
        else
            LabelEnabled(false);
	}
}
