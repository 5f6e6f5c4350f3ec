/*
 * Bridges to an Android Java plugin singleton, which init caches in a static field; pay forwards a
 * product identifier to it.
 */
using UnityEngine;

public class AsiaPayPlugin : MonoBehaviour {
	
	// Android
	protected static AndroidJavaObject _pluginObject;
	
	public static void init(string gameIdentifier)
	{
		if(_pluginObject == null)
		{
			using(AndroidJavaClass pluginClass = new AndroidJavaClass("com.albelix.unityasiapay.UnityAsiaPay"))
			{
				_pluginObject = pluginClass.CallStatic<AndroidJavaObject>("instance");
			}
		}
		if(_pluginObject != null)
		{
			_pluginObject.Call("init", "AsiaPayPluginMsgManager", gameIdentifier);
		}
	}
	
	public static bool pay(string productIdentifier)
	{
		if(_pluginObject != null)
		{
			return _pluginObject.Call<bool>("pay", productIdentifier);
		}
		
		// Returns false when init never obtained the plugin object.
		return false;
	}
}
