/*
 * Destroys its own game object once every child has gone, checking each frame.
 */
using UnityEngine;

public class DestroyEffect : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        if (this.transform.GetChildCount() == 0)
            Destroy(this.gameObject);
	}
}
