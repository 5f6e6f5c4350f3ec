/*
 * Static bridge to a singleton Java object. init fetches and caches it once, then sends an item
 * group id, an item count and the PlasmaPluginMsgManager name. The existence check and purchase
 * forward to it and return false until init succeeds.
 */
using UnityEngine;

public class PlasmaPlugin : MonoBehaviour
{
	#region MainThread
	protected static AndroidJavaObject	_pluginObject = null;		//相关CS实例
	#endregion //MainThread
	
	#region MainThread
	public static void init(string itemGroupId, int itemCount)
	{
		if(null == _pluginObject)
		{
			using(AndroidJavaClass pluginClass = new AndroidJavaClass("com.albelix.unityplasma.UnityPlasma"))
			{
				_pluginObject = pluginClass.CallStatic<AndroidJavaObject>("instance");
			}			
		}		
		if(null!=_pluginObject)
		{
			_pluginObject.Call("init", new object[]{itemGroupId, itemCount, 0, 0 , "PlasmaPluginMsgManager"});
		}
	}

	public static bool isPlasmaExist()
	{
		if(null!=_pluginObject)
		{
			return _pluginObject.Call<bool>("isPlasmaExist");
		}
		return false;
	}

	public static bool pay(string productIdentifier)
	{
		if(null!=_pluginObject)
		{
			// pay is forwarded to the Java method named purchaseItem, not pay.
			return _pluginObject.Call<bool>("purchaseItem", new object[]{productIdentifier});
		}
		return false;
	}
	#endregion //MainThread
	
}
