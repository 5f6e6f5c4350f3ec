/*
 * Wraps a cached Android Java plugin singleton. init fetches it and registers a receiver object
 * name; purchase, exitGame and the music query then forward to it, and before that they do
 * nothing.
 */
using UnityEngine;

public class CMPlugin {

	protected static AndroidJavaObject _pluginObject;
	
	public static void init()
	{
		if(_pluginObject == null) {
			using (AndroidJavaClass pluginClass = new AndroidJavaClass("com.albelix.unitycm.UnityCMPlugin")) {
				_pluginObject = pluginClass.CallStatic<AndroidJavaObject>("instance");
			}
		}
		if(_pluginObject != null)
		{
			_pluginObject.Call("init", "CMPluginMsgManager", 0);
		}
	}
	
	public static void purchase(string productIdentifier)
	{
		if(_pluginObject != null)
		{
			_pluginObject.Call("purchase", productIdentifier);
		}
	}
	
	public static void exitGame()
	{
		if(_pluginObject != null)
		{
			_pluginObject.Call("exitGame");
		}
	}
	
	public static bool isBackgroundMusicEnable()
	{
		if(_pluginObject != null)
		{
			return _pluginObject.Call<bool>("isBackgroundMusicEnable");
		}
		
		// Defaults to music enabled when the plugin object was never obtained.
		return true;
	}
}
