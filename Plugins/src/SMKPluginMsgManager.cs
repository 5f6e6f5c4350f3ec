/*
 * Keeps one persistent receiver named after its class and converts its string messages into typed
 * static events. A pay status message is decoded by SMKPlugin.jsonToFrontPayResult and split into
 * success or failure, while paid-count and validation messages are JSON objects whose fields are
 * unpacked into typed arguments. Each handler raises its event only when someone has subscribed.
 */
using UnityEngine;
public class SMKPluginMsgManager : MonoBehaviour
{
   private static SMKPluginMsgManager instance = null;
   public delegate void ParamCheckSMKExistDelegate(bool param);
   public delegate void ParamDuplicatePaidDelegate(string productIdentifier);
   public delegate void ParamGetPaidCountDelegate(string productIdentifier, int paidCount);
   public delegate void ParamInitDelegate(bool param);
   public delegate void ParamPayFailedDelegate (string param);
   public delegate void ParamPaySucceededDelegate(SMKPlugin.FrontPayResult frontPayResult);
   public delegate void ParamValidatePaidDelegate(string productIdentifier, string orderNo, string transNo, int validate);
   public static event ParamCheckSMKExistDelegate checkSMKExistDelegateEvent;
   public static event ParamPayFailedDelegate payFailedDelegateEvent;
   public static event ParamPaySucceededDelegate paySucceededDelegateEvent;
   public static event ParamGetPaidCountDelegate getPaidCountDelegateEvent;
   public static event ParamValidatePaidDelegate validatePaidDelegateEvent;
   public static event ParamDuplicatePaidDelegate duplicatePaidDelegateEvent;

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
   private void OnCheckSMKExist (string param)
   {
		if (checkSMKExistDelegateEvent != null) 
		{
            checkSMKExistDelegateEvent(param == "1");
		}
	}
	
   private void OnPayStatus (string param)
   {
        SMKPlugin.FrontPayResult frontPayResult = SMKPlugin.jsonToFrontPayResult(param);
        // A status of "ERROR" is reported to failure listeners with the fixed text "CANCELED"; any
        // status other than "ERROR" or "OK" raises no event at all.
        if (frontPayResult.status == "ERROR")
        {
            OnPayFailed ("CANCELED");
        }
        else if (frontPayResult.status == "OK")
        {
            // Only PAY_SUCCESS reaches success listeners, which receive the whole result; any
            // other transStatus is reported as a failure carrying its ToString text.
            if (frontPayResult.transStatus == SMKPlugin.TransStatus.PAY_SUCCESS)
            {
                OnPaySucceeded(frontPayResult);
            }
            else
            {
                OnPayFailed(frontPayResult.transStatus.ToString());
            }
        }
    }
	
   private void OnPaySucceeded (SMKPlugin.FrontPayResult frontPayResult)
   {
		if (paySucceededDelegateEvent != null) 
		{
            paySucceededDelegateEvent(frontPayResult);
		}
   }
	
   private void OnDuplicatePaid (string param)
   {
		// The raw message text is passed on as the product identifier.
		if (duplicatePaidDelegateEvent != null) 
		{
			duplicatePaidDelegateEvent (param);
		}
   }
	
   private void OnPayFailed (string param)
   {
		if (payFailedDelegateEvent != null) 
		{
			payFailedDelegateEvent (param);
		}
   }
	
   private void OnGetPaidCountResult (string param)
   {
        JSONObject jsonObj = new JSONObject(param);
        JSONObject productIdentifierObj = jsonObj.GetField("productIdentifier");
        JSONObject paidCountObj = jsonObj.GetField("paidCount");
        // The event fires only when both fields are present; a message missing either is dropped
        // without notice. The paidCount text goes through int.Parse, so "3" gives 3 and
        // non-integer text throws FormatException.
        if (productIdentifierObj != null && paidCountObj != null && getPaidCountDelegateEvent != null)
        {            
            getPaidCountDelegateEvent(productIdentifierObj.str, int.Parse(paidCountObj.str));
        }

	}
   private void OnValidatePaid (string param)
   {
        JSONObject jsonObj = new JSONObject(param);
        JSONObject productIdentifierObj = jsonObj.GetField("productIdentifier");
        JSONObject orderNoObj = jsonObj.GetField("orderNo");
        JSONObject transNoObj = jsonObj.GetField("transNo");
        JSONObject validateObj = jsonObj.GetField("validate");
        // All four fields must be present or the message is ignored; validate is parsed with
        // int.Parse like paidCount, while the other three are passed on as their str text.
        if (productIdentifierObj != null && 
            orderNoObj != null && 
            transNoObj != null && 
            validateObj != null && 
            validatePaidDelegateEvent != null)
        {            
            validatePaidDelegateEvent(productIdentifierObj.str, orderNoObj.str, transNoObj.str, int.Parse(validateObj.str));
        }
	}
}
