/*
 * Base of the screen labels: LabelEnabled shows or hides this object's GUI texture and those of
 * its active children.
 */
using UnityEngine;

public class CustomLabel : MonoBehaviour {

	public void LabelEnabled(bool flag) {
		foreach (GUITexture label in GetComponentsInChildren<GUITexture>()) {
			label.enabled = flag;
		}
	}
}
