/*
 * Shows the map's saved stage number while the factory is choosing a map and the game level is
 * unlocked, and hides it otherwise.
 */
using UnityEngine;

public class MapStageProgress : MonoBehaviour {

	private StartFactory factoryScript;
	
	private bool display;
	
	private TextureNum stageNum;
	
	/// <summary>
	/// Starts at -1 so the first visible frame always writes the number; after that it is rewritten
	/// only when the value changes.
	/// </summary>
	private int curDisplayNum = -1;
	
	void Start ()
	{
		GameObject factoryObject = GameObject.Find ("StartFactory");
		factoryScript = factoryObject.GetComponent("StartFactory") as StartFactory;
		stageNum = transform.Find("Num").GetComponent<TextureNum>();
		
		setDisplay(false);
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (factoryScript.GetFactoryState() == StartFactory.FactoryState.ChooseMap
			&& factoryScript.IsGameLevelUnlocked()) {
			int curNum = factoryScript.GetMapSavedStage();
			if (curDisplayNum != curNum) {
				curDisplayNum = curNum;
				stageNum.setValue(curNum);
			}
			if (!display) {
				setDisplay(true);
			}
		}
		else {
			if (display) {
				setDisplay(false);
			}
		}
	}
	
	private void setDisplay(bool flag) {
		gameObject.SetActiveRecursively(flag);
		gameObject.active = true;
		display = flag;
	}
}
