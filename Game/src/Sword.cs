/*
 * A sword prefab; it knows the character that wields it.
 */
using UnityEngine;

public class Sword : MonoBehaviour {
	private GameObject owner;

	public void SetOwner(GameObject owner) {
		this.owner = owner;
	}
}
