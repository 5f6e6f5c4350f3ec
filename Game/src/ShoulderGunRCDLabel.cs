/*
 * A component class that adds no fields or methods to MonoBehaviour.
 */
using UnityEngine;

public class ShoulderGunRCDLabel : MonoBehaviour {
}
