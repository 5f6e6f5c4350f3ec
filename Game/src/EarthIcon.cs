/*
 * Map-screen label, shown only in the ChooseMap state. SetEarthTexture picks the entry of
 * earthTextures at the numeric value of the ChooseMapType, so the array order must match that
 * enum.
 */
using UnityEngine;

public class EarthIcon : CustomLabel {

	public Texture[] earthTextures;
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
	
	public void SetEarthTexture(StartFactory.ChooseMapType type) {
		// A type whose numeric value is at or past earthTextures.Length throws an index exception.
		guiTexture.texture = earthTextures[ (int) type ];
	}
}
