/*
 * Test screen for the Plasma bridge. Buttons call init, the existence check and a purchase, and
 * show each synchronous true/false result. Handlers subscribed to PlasmaPluginMsgManager events
 * overwrite the same message string with callback results and log them.
 */
using UnityEngine;

public class PlasmaSampleGui : MonoBehaviour
{
	string _msg;
	void Start()
	{
		// These subscriptions are removed in OnDestroy, so the static events keep no reference to
		// a destroyed component.
		PlasmaPluginMsgManager.checkPlasmaExistEvent += checkPlasmaExist;
		PlasmaPluginMsgManager.paySuccessfulEvent += paySuccessful;
		PlasmaPluginMsgManager.payFailedEvent += payFailed;
		PlasmaPluginMsgManager.payCancelledEvent += payCancelled;
	}

	void OnDestroy()
	{
		PlasmaPluginMsgManager.checkPlasmaExistEvent -= checkPlasmaExist;
		PlasmaPluginMsgManager.paySuccessfulEvent -= paySuccessful;
		PlasmaPluginMsgManager.payFailedEvent -= payFailed;
		PlasmaPluginMsgManager.payCancelledEvent -= payCancelled;
	}

	void OnGUI()
	{
		if(GUI.Button(new Rect(0, 0, 100, 50), "init"))
		{
			PlasmaPlugin.init("YOUR_ITEM_GROUP_ID", 2);
		}
		
		if(GUI.Button(new Rect(110, 0, 100, 50), "isKPayExist"))
		{
			_msg = PlasmaPlugin.isPlasmaExist() ? "true" : "false";
		}

		if(GUI.Button(new Rect(210, 0, 100, 50), "pay"))
		{
			_msg = PlasmaPlugin.pay("com.albelix.armorslays2.money150000") ? "true" : "false";
		}

		// Nothing is drawn until a button or a callback has set the message.
		if(null != _msg)
		{
			GUI.Label(new Rect(0, 100, 200, 50), _msg);
		}

	}

	private void checkPlasmaExist(bool result)
	{
		_msg = "checkPlasmaExist: " + (result ? "true" : "false");
		Debug.Log(_msg);
	}
	
	private void paySuccessful(string productIdentifier)
	{
		_msg = "paySuccessful: " + productIdentifier;
		Debug.Log(_msg);
	}

	private void payCancelled(string param)
	{
		_msg = "payCancelled";
		Debug.Log(_msg);
	}

	private void payFailed(string error)
	{
		_msg = "payFailed: " + error;
		Debug.Log(_msg);
	}


}
