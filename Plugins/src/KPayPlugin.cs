/*
 * Wraps a singleton Java object behind static calls. init looks the object up once, caches it and
 * sends it the KPayPluginMsgManager name. The existence check and pay forward to it and return
 * false until init has obtained the object.
 */
using UnityEngine;

public class KPayPlugin : MonoBehaviour
{
	#region MainThread
	protected static AndroidJavaObject	_pluginObject = null;		//相关CS实例
	#endregion //MainThread
	
	#region MainThread
	public static void init()
	{
		// The lookup runs only while the cache is null, so repeated init calls reuse the object
		// but still re-send init.
		if(null == _pluginObject)
		{
			using(AndroidJavaClass pluginClass = new AndroidJavaClass("com.albelix.unitykpay.UnityKPay"))
			{
				_pluginObject = pluginClass.CallStatic<AndroidJavaObject>("instance");
			}			
		}		
		if(null!=_pluginObject)
		{
			_pluginObject.Call("init", new object[]{"KPayPluginMsgManager"});
		}
	}

	public static bool isKPayExist()
	{
		if(null!=_pluginObject)
		{
			return _pluginObject.Call<bool>("isKPayExist");
		}
		return false;
	}

	public static bool pay(string productIdentifier)
	{
		if(null!=_pluginObject)
		{
			return _pluginObject.Call<bool>("pay", new object[]{productIdentifier});
		}
		return false;
	}
	#endregion //MainThread
	
}
