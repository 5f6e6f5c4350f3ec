/*
 * Each private handler passes its string to the matching static event, and skips the call when
 * nothing has subscribed. The static events let subscribers reach whichever copy is kept, across
 * scene loads.
 */
using UnityEngine;
/// <summary>
/// The receiver CMPlugin.init names: one persistent copy that re-raises purchase callbacks as
/// static events.
/// </summary>
public class CMPluginMsgManager : MonoBehaviour
{
   private static CMPluginMsgManager instance = null;
   public delegate void ParamPurchaseDelegate(string param);

   public static event ParamPurchaseDelegate	purchaseOKEvent;
   public static event ParamPurchaseDelegate	purchaseFailEvent;
   public static event ParamPurchaseDelegate	purchaseCancelEvent;
	
   /// <summary>
   /// The first copy claims instance and survives scene loads. A later copy destroys its object and
   /// returns before the rename, so only the kept object takes the name CMPluginMsgManager.
   /// </summary>
   private void Awake ()
   {
      if (instance == null)
      {  
         instance = this;
         DontDestroyOnLoad (this);
      }
      else
      {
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
