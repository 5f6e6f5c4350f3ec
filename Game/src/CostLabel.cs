/*
 * Empty component: Start and Update have no body, so it does nothing at run time.
 */
using UnityEngine;

public class CostLabel : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
