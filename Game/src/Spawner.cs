/*
 * Creates the battle's objects (bullets) from their prefabs.
 */
using UnityEngine;

public class Spawner {
	public static GameObject Spawn(GameObject prefab, Vector3 position, Quaternion rotation) {
		return Object.Instantiate(prefab, position, rotation) as GameObject;
	}
}
