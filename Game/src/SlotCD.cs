/*
 * A shoulder gun's HUD slot: the gun's icons, placed for its side, and its cooldown gauge. The
 * icon follows the cooldown mode (one texture per mode, in CoolDownMode's order).
 */
using UnityEngine;

public class SlotCD : MonoBehaviour {
	public ShoulderGunShooting.CoolDownMode mode;
	public float coolDown;

	private Texture[] iconTextures;

	public void SetIconTextures(Texture[] textures, Vector2 pos) {
		iconTextures = textures;
		Rect inset = guiTexture.pixelInset;
		guiTexture.pixelInset = new Rect(pos.x, pos.y, inset.width, inset.height);
		SetStatus(mode, coolDown);
	}

	public void SetStatus(ShoulderGunShooting.CoolDownMode mode, float coolDown) {
		this.mode = mode;
		this.coolDown = coolDown;
		if (iconTextures != null && iconTextures.Length > (int)mode) {
			guiTexture.texture = iconTextures[(int)mode];
		}
	}
}
