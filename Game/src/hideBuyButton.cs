/*
 * In Awake, deactivates this object when the pay method is CM and _hideWhenCM is set, or when it
 * is not CM and _showWhenCM is set; with no ItemMallManager instance, the object is left as it is.
 */
using UnityEngine;

public class hideBuyButton : MonoBehaviour {
	
	public bool _hideWhenCM;
	public bool _showWhenCM;
	
	void Awake()
	{
		ItemMallManager _itemMallManager = ItemMallManager.Instance ();
		
		if (_itemMallManager != null) {
			if (_itemMallManager.androidPayMethod == ItemMallManager.AndroidPayMethod.CM) {
				if (_hideWhenCM) {
					gameObject.active = false;
				}
			} else {
				if (_showWhenCM) {
					gameObject.active = false;
				}
			}
			
		}
	}
}
