/*
 * The HUD's shoulder-gun icons and their places, for each kind of gun.
 */
using UnityEngine;

public class SlotTextures : MonoBehaviour {
	[System.Serializable]
	public class SlotTexture {
		public Gun.GunType gunType;
		public Gun.GunDir gunDir;
		public Texture[] textures;
		/// <summary>
		/// The icon's place for slot 1 (left) and slot 2 (right).
		/// </summary>
		public Vector2[] pos;
	}

	public SlotTexture[] slotTextures;

	public Texture[] GetTextures(Gun.GunType type, Gun.GunDir dir) {
		SlotTexture slot = Find(type, dir);
		return slot != null ? slot.textures : null;
	}

	public Vector2 GetPos(Gun.GunType type, Gun.GunDir dir, int index) {
		SlotTexture slot = Find(type, dir);
		return slot != null ? slot.pos[index - 1] : Vector2.zero;
	}

	private SlotTexture Find(Gun.GunType type, Gun.GunDir dir) {
		foreach (SlotTexture slot in slotTextures) {
			if (slot.gunType == type && slot.gunDir == dir) {
				return slot;
			}
		}
		return null;
	}
}
