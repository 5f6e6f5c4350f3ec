using UnityEngine;
/// <summary>
/// Only one copy survives; it re-raises AsiaPay purchase callbacks as static events.
/// </summary>
public class AsiaPayPluginMsgManager : MonoBehaviour
{
   private static AsiaPayPluginMsgManager _instance;
   public static event OnPurchaseDelegate purchaseSuccessfulEvent;		//购买成功
   public static event OnPurchaseDelegate purchaseFailedEvent;			//购买失败
   public static event OnPurchaseDelegate purchaseCancelledEvent;		//购买中止
   public delegate void OnPurchaseDelegate (string param);
	
   private void Awake ()
   {
      // A second copy destroys itself before renaming, so only the first object carries the name
      // that AsiaPayPlugin.init gives the native side.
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
      if (_instance == this)   
      {   
         _instance = null;  
      }
   }
	
   private void OnPurchaseSuccessful (string param)
   {
		if (purchaseSuccessfulEvent != null) 
		{
			purchaseSuccessfulEvent (param);
		}
	}
	
	private void OnPurchaseFailed (string param)
	{
		if (purchaseFailedEvent != null) 
		{
			purchaseFailedEvent (param);
		}
	}
	
	private void OnPurchaseCancelled (string param)
	{
		if (purchaseCancelledEvent != null) 
		{
			purchaseCancelledEvent (param);
		}
	}
}
