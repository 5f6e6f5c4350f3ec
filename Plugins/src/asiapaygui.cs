/*
 * Test screen for AsiaPayPlugin. Buttons call init and pay with fixed identifiers, and the label
 * shows pay's immediate result or the latest purchase event. Those events are subscribed in Start
 * and removed in OnDestroy.
 */
using UnityEngine;

public class asiapaygui : MonoBehaviour {
	
	private string _msg;
	
	void Start()
	{
		AsiaPayPluginMsgManager.purchaseSuccessfulEvent += purchaseSuccessful;
		AsiaPayPluginMsgManager.purchaseFailedEvent += purchaseFailed;
		AsiaPayPluginMsgManager.purchaseCancelledEvent += purchaseCancel;
	}

	void OnDestroy()
	{
		AsiaPayPluginMsgManager.purchaseSuccessfulEvent -= purchaseSuccessful;
		AsiaPayPluginMsgManager.purchaseFailedEvent -= purchaseFailed;
		AsiaPayPluginMsgManager.purchaseCancelledEvent -= purchaseCancel;
	}

	void OnGUI()
	{
		if(GUI.Button(new Rect(0, 0, 100, 50), "init"))
		{
			AsiaPayPlugin.init("com.albelix.armorslays");
		}
		if(GUI.Button(new Rect(110, 0, 100, 50), "pay equip0"))
		{
			// The bool from pay is shown at once, and a later purchase event overwrites it.
			_msg = AsiaPayPlugin.pay("com.albelix.armorslays.equip0") ? "true" : "false";
		}
		if(GUI.Button(new Rect(220, 0, 200, 50), "pay money150000"))
		{
			_msg = AsiaPayPlugin.pay("com.albelix.armorslays.buymoney150000") ? "true" : "false";
		}
		
		// _msg stays null until a button or event sets it, so no label is drawn at first.
		if(_msg != null)
		{
			GUI.Label(new Rect(0, 100, 200, 50), _msg);
		}
	}
	
	private void purchaseSuccessful(string productIdentifier)
	{
		_msg = "purchaseSuccessful: " + productIdentifier;
		Debug.Log(_msg);
	}
	private void purchaseFailed(string error)
	{
		_msg = "purchaseFailed: " + error;
		Debug.Log(_msg);
	}
	private void purchaseCancel(string productIdentifier)
	{
		_msg = "purchaseCancel: " + productIdentifier;
		Debug.Log(_msg);
	}
}
