/*
 * Base of the screen buttons: ButtonEnabled shows or hides the button, Touched swaps between its
 * normal and touched textures, and PlaySound plays its audio.
 */
using UnityEngine;

public class CustomButtonTextures : MonoBehaviour {
	public Texture normalTexture;
	public Texture touchedTexture;

	public void ButtonEnabled(bool flag) {
		guiTexture.enabled = flag;
	}

	public void Touched(bool flag) {
		guiTexture.texture = flag ? touchedTexture : normalTexture;
	}

	public void PlaySound() {
		if (audio != null) {
			audio.Play();
		}
	}
}
