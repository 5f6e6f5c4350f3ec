/*
 * Keeps one persistent receiver named after its class and maps its string messages to static
 * events: the existence flag becomes a bool, and purchase success, failure and cancellation pass
 * their text through.
 */
using UnityEngine;
public class PlasmaPluginMsgManager : MonoBehaviour
{
   private static PlasmaPluginMsgManager _instance;
   public static event OnCheckPlasmaExistDelegate checkPlasmaExistEvent;		//Plasma存在标记
   public static event OnPurchaseCancelledDelegate payCancelledEvent;			//购买中止	
   public static event OnPurchaseFailedDelegate payFailedEvent;					//购买失败
   public static event OnPurchaseSuccessfulDelegate paySuccessfulEvent;			//购买成功
   public delegate void OnCheckPlasmaExistDelegate (bool result);
   public delegate void OnPurchaseCancelledDelegate (string param);
   public delegate void OnPurchaseFailedDelegate (string param);
   public delegate void OnPurchaseSuccessfulDelegate (string productIdentifier);
	
   private void Awake ()
   {
      if (_instance != null)    
      {   
         Destroy (gameObject);   
         return;  
      }   
      gameObject.name = this.GetType ().ToString (); 
      DontDestroyOnLoad (this);   
      _instance = this;
   }
   private void OnDestroy ()
   {	   
      // Only the registered instance clears the static slot, so destroying a duplicate leaves the
      // live receiver in place.
      if (_instance == this)   
      {   
         _instance = null;  
      }
   }
   private void isPlasmaExist (string param)
   {
		if (checkPlasmaExistEvent != null)
		{
			// Anything but the exact text "0" counts as present, so "1", "yes" and null all give
			// true, the reverse of the strict "1" test in KPayPluginMsgManager.
			checkPlasmaExistEvent(param != "0");
		}
	}
	
	private void OnPurchaseSuccessful (string param)
	{
		if (paySuccessfulEvent != null) 
		{
			paySuccessfulEvent (param);
		}
	}
	
	private void OnPurchaseFailed (string param)
	{
		if (payFailedEvent != null) 
		{
			payFailedEvent (param);
		}
	}
	
	private void OnPurchaseCancelled (string param)
	{
		if (payCancelledEvent != null) 
		{
			payCancelledEvent (param);
		}
	}
	
}
