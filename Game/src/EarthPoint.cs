/*
 * Map marker, shown only in the ChooseMap state. SetPos moves it to the position stored in pos for
 * a map type by writing a new default inset to the CustomGUITexture component and resizing it.
 */
using UnityEngine;

public class EarthPoint : CustomLabel {
	
	public Vector2[] pos;
	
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
	
	public void SetPos(StartFactory.ChooseMapType type) {
		int t = (int) type;
		// A type past the end of pos is ignored, and the marker stays where it was.
		if(t <= pos.Length - 1) {
			
			// Y is negated and then moved down by the texture height; for example, pos (100, 50)
			// with a 32x32 texture gives Rect(100, -82, 32, 32).
			Rect r = new Rect(pos[t].x , pos[t].y * -1 - guiTexture.texture.height, guiTexture.texture.width , guiTexture.texture.height );
			CustomGUITexture customGUITexture = GetComponent("CustomGUITexture") as CustomGUITexture;
			customGUITexture.SetDefaultInset(r);
			customGUITexture.Resize();
		}
	}
}
