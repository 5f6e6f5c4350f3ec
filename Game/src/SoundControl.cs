/*
 * At start, turns this object's audio source off when GameConfig disables music, leaving an
 * already disabled source off.
 */
using UnityEngine;

public class SoundControl : MonoBehaviour {
	
	void Start () 
	{
		if(audio.enabled)
		{
			audio.enabled = GameConfig.IS_ENABLE_MUSIC;
		}
	}
}
