/*
 * Wraps a Java plugin object fetched once from its class's static instance method; init registers
 * the MMPayPluginMsgManager receiver name with the app id and key.
 */
using UnityEngine;
public class MMPayPlugin
{
	protected static AndroidJavaObject _pluginObject;

	public static void init (string appId, string appKey)
	{
		if(_pluginObject == null)
		{
			using(AndroidJavaClass pluginClass = new AndroidJavaClass ("com.albelix.unitymmpay.UnityMMPay"))
			{
				_pluginObject = pluginClass.CallStatic<AndroidJavaObject> ("instance");
			}
		}
		
		if (_pluginObject != null)
		{
			_pluginObject.Call ("init", "MMPayPluginMsgManager", 0, appId, appKey);
		}

	}
	
	public static void purchase(string productIdentifier)
	{
		// Without a prior init, purchases are silently dropped.
		if (_pluginObject != null)
		{
			_pluginObject.Call ("purchase", productIdentifier);
		}
	}



}
