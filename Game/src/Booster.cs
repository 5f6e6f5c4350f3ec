/*
 * A booster prefab; it knows the character that wears it.
 */
using UnityEngine;

public class Booster : MonoBehaviour {
	public enum BoosterType {Normal, Jet};

	private GameObject owner;

	public void SetOwner(GameObject owner) {
		this.owner = owner;
	}
}
