/*
 * Blinks this object's GUITexture after show() is called: shown for 30 frames, hidden for 30,
 * repeating until a hidden phase starts 3.5 real-time seconds after the call, which stops the
 * blinking.
 */
using UnityEngine;

public class BossLabel : MonoBehaviour
{	
	private bool display;
	private GUITexture label;
	private float lastShowTime;
	private int blinkCount;
	
	// Use this for initialization
	void Start ()
	{
		label = GetComponent<GUITexture>();
		label.enabled = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (display) {
			// Counts 0–29 show it, 30–59 hide it, and 60–89 show it again.
			if(blinkCount / 30 % 2 == 0) {
				if (!label.enabled) {
					label.enabled = true;
				}
			}
			else {
				if (Time.realtimeSinceStartup - 3.5f < lastShowTime) {
					if (label.enabled) {
						label.enabled = false;
					}
				}
				else {
					label.enabled = false;
					display = false;
					blinkCount = 0;
				}
			}
			blinkCount ++;
		}
		
	}
	
	public void show() {
		if (display) {
			return;
		}
		display = true;
		lastShowTime = Time.realtimeSinceStartup;
	}
}
