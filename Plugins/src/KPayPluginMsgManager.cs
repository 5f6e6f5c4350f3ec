/*
 * Keeps one persistent KPayPluginMsgManager object alive across scene loads and turns the string
 * messages its private handlers receive into static events, so listeners subscribe without holding
 * a reference to the object. The existence flag becomes a bool, while success and failure pass
 * their text on unchanged.
 */
using UnityEngine;
public class KPayPluginMsgManager : MonoBehaviour
{
   private static KPayPluginMsgManager _instance;
   public static event OnCheckKPayExistDelegate checkKPayExistEvent;		//KPay存在标记
   public static event OnPaySuccessfulDelegate paySuccessfulEvent;			//支付成功		
   public static event OnPayFailedDelegate payFailedEvent;					//支付失败
   public delegate void OnCheckKPayExistDelegate (bool result);
	
   public delegate void OnPaySuccessfulDelegate (string productIdentifier);
   public delegate void OnPayFailedDelegate (string param);
	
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
      if (_instance == this)   
      {   
         _instance = null;  
      }
   }
	
   //KPay存在标记
   private void OnCheckKPayExist(string param)
   {
		// Only the exact text "1" counts as present; "0", "true" or null all raise false.
		if (checkKPayExistEvent != null)
		{
			checkKPayExistEvent(param == "1");
		}
	}
	
   //支付成功	
   private void OnPaySuccessful(string param)
   {
		if (paySuccessfulEvent != null) 
		{
			paySuccessfulEvent (param);
		}
	}
	
   //支付失败
	private void OnPayFailed(string param)
	{
		if (payFailedEvent != null)
		{
			payFailedEvent (param);
		}
	}
}
