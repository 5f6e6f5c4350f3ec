/*
 * Test screen for the KPay bridge. Buttons call init, the existence check and a purchase, and show
 * each synchronous true/false result. Handlers subscribed to KPayPluginMsgManager events overwrite
 * the same message with callback results and log them.
 */
using UnityEngine;

public class gui : MonoBehaviour
{
	string _msg;
	void Start()
	{
		// These are paired with the removals in OnDestroy, so the static events drop this
		// component when it is destroyed.
		KPayPluginMsgManager.checkKPayExistEvent += checkKPayExist;
		KPayPluginMsgManager.paySuccessfulEvent += paySuccessful;
		KPayPluginMsgManager.payFailedEvent += payFailed;
	}

	void OnDestroy()
	{
		KPayPluginMsgManager.checkKPayExistEvent -= checkKPayExist;
		KPayPluginMsgManager.paySuccessfulEvent -= paySuccessful;
		KPayPluginMsgManager.payFailedEvent -= payFailed;
	}

	void OnGUI()
	{
		if(GUI.Button(new Rect(0, 0, 100, 50), "init"))
		{
			KPayPlugin.init();
		}
		
		if(GUI.Button(new Rect(110, 0, 100, 50), "isKPayExist"))
		{
			_msg = KPayPlugin.isKPayExist() ? "true" : "false";
		}

		if(GUI.Button(new Rect(210, 0, 100, 50), "pay"))
		{
			_msg = KPayPlugin.pay("com.albelix.armorslays.buymoney150000") ? "true" : "false";
		}

		if(null != _msg)
		{
			GUI.Label(new Rect(0, 100, 200, 50), _msg);
		}

	}

	private void checkKPayExist(bool result)
	{
		_msg = "checkKPayExist: " + (result ? "true" : "false");
		Debug.Log(_msg);
	}
	
	private void paySuccessful(string productIdentifier)
	{
		_msg = "paySuccessful: " + productIdentifier;
		Debug.Log(_msg);
	}

	private void payFailed(string error)
	{
		_msg = "payFailed: " + error;
		Debug.Log(_msg);
	}


}
