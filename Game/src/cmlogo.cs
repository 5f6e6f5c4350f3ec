/*
 * At start, swaps this object's GUITexture image for _t when the ItemMallManager on StartFactory
 * uses the CM pay method.
 */
using UnityEngine;

public class cmlogo : MonoBehaviour {
	
	public Texture2D _t;
	
	void Start () {
		GameObject storeGo = GameObject.Find ("StartFactory");			//用于访问角色改造内部成员变量的对象句柄
		ItemMallManager _itemMallManager = storeGo.GetComponent("ItemMallManager") as ItemMallManager;
		
		if (_itemMallManager != null &&
			_itemMallManager.androidPayMethod == ItemMallManager.AndroidPayMethod.CM) {
			GetComponent<GUITexture>().texture = _t;
		}
	}
}
