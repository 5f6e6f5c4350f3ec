/*
 * An on-screen stick: a finger that lands on its GUI texture holds it down until that finger
 * lifts, wherever it moves.
 */
using UnityEngine;

public class Joystick : MonoBehaviour {
	private int fingerId = -1;
	private bool touchedBegan;

	void Update () {
		touchedBegan = false;
		for (int i = 0; i < Input.touchCount; i++) {
			Touch touch = Input.GetTouch(i);
			if (touch.phase == TouchPhase.Began && fingerId < 0 && guiTexture.HitTest(touch.position, Camera.main)) {
				fingerId = touch.fingerId;
				touchedBegan = true;
			} else if (touch.fingerId == fingerId && (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)) {
				fingerId = -1;
			}
		}
	}

	public bool IsFingerDown() {
		return fingerId >= 0;
	}

	/// <summary>
	/// True only in the frame the finger landed.
	/// </summary>
	public bool GetTouchedBegan() {
		return touchedBegan;
	}
}
