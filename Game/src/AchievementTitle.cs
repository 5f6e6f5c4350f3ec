/*
 * Shows the achievement screen's title label only while StartFactory reports the Achievement
 * state, rechecking every frame.
 */
using UnityEngine;

public class AchievementTitle : CustomLabel {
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
