/*
 * Empty behaviour whose start and per-frame hooks both do nothing.
 */
using UnityEngine;

public class DetectTerrain : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
