using UnityEngine;

public class hideBuyButton : MonoBehaviour {
	
	public bool _hideWhenCM;
	public bool _showWhenCM;
	
	void Awake()
	{
		GameObject go = GameObject.Find ("StartFactory");			//用于访问角色改造内部成员变量的对象句柄
		
		ItemMallManager _itemMallManager = ItemMallManager.Instance ();
		
		// _hideWhenCM hides the object under CM, and _showWhenCM hides it under any other method.
		// With neither set, or with no manager, the object stays active.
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
