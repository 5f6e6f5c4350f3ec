/*
 * Holds one persistent receiver whose GameObject takes its class name, the same receiver name
 * MMPayPlugin.init hands to the Java plugin, and relays init and purchase messages to static
 * events.
 */
using UnityEngine;
public class MMPayPluginMsgManager : MonoBehaviour
{
   private static MMPayPluginMsgManager instance = null;
   public delegate void ParamOnInitDelegate(bool result);   
   public delegate void ParamPurchaseOKDelegate(string param);
   public delegate void ParamPurchaseFailDelegate(string param);
   public delegate void ParamPurchaseCancelDelegate(string param);

   public static event ParamOnInitDelegate			initEvent;
   public static event ParamPurchaseOKDelegate		purchaseOKEvent;
   public static event ParamPurchaseFailDelegate	purchaseFailEvent;
   public static event ParamPurchaseCancelDelegate	purchaseCancelEvent;
	
   private void Awake ()
   {
      if (instance == null)
      {  
         instance = this;
         DontDestroyOnLoad (this);
      }
      else
      {
         // Returning before the rename keeps the doomed duplicate, which Destroy only removes at
         // the end of the frame, from also taking the receiver name.
         Destroy (gameObject);
         return;
      }
      gameObject.name = this.GetType ().ToString (); 
   }
   private void OnDestroy ()
   {
      if (instance == this)   
      {   
         instance = null;  
      }
   }
   private void OnInitFinish (string param)
   {
        Debug.Log ("OnInitFinish: " + param);
        // Init is always reported as success; the message text is only logged.
        if (initEvent != null)
        {
			initEvent(true);
		}
   }
	
   private void OnPurchaseOK(string param)
   {
		if (purchaseOKEvent != null) 
		{
				purchaseOKEvent (param);
		}
	}
	
	private void OnPurchaseFail(string param)
	{
		if (purchaseFailEvent != null) 
		{
			purchaseFailEvent (param);
		}
	}
	private void OnPurchaseCancel(string param)
	{
		if (purchaseCancelEvent != null) 
		{
			purchaseCancelEvent (param);
		}
	}
}
