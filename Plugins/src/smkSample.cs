/*
 * Test screen for the SMK bridge. Buttons issue init, existence, pay, query, paid-count and
 * validation calls, none of which return a value. Their outcomes arrive through
 * SMKPluginMsgManager events, whose handlers store results in fields that OnGUI redraws each
 * frame. The last pay result feeds the validate button, so validation normally follows a pay
 * callback.
 */
using UnityEngine;

public class smkSample : MonoBehaviour
{
	bool						_checkSMKExistResult;

	bool						_payResult;

	int							_paidProductCount;

	/// <summary>
	/// Stays null until a pay-success event arrives. It gates the result labels and chooses between
	/// real and fixed validate arguments.
	/// </summary>
	SMKPlugin.FrontPayResult	_frontPayResult;

	void Start()
	{
		SMKPluginMsgManager.checkSMKExistDelegateEvent += checkSMKExistEvent;
		SMKPluginMsgManager.payFailedDelegateEvent += payFailedEvent;
		SMKPluginMsgManager.paySucceededDelegateEvent += paySucceededEvent;
		SMKPluginMsgManager.getPaidCountDelegateEvent += getPaidCountEvent;
		SMKPluginMsgManager.validatePaidDelegateEvent += validatePaidDelegateEvent;
		SMKPluginMsgManager.duplicatePaidDelegateEvent += duplicatePaidDelegateEvent;
	}

	void OnDestroy()
	{
		SMKPluginMsgManager.checkSMKExistDelegateEvent -= checkSMKExistEvent;
		SMKPluginMsgManager.payFailedDelegateEvent -= payFailedEvent;
		SMKPluginMsgManager.paySucceededDelegateEvent -= paySucceededEvent;
		SMKPluginMsgManager.getPaidCountDelegateEvent -= getPaidCountEvent;
		SMKPluginMsgManager.validatePaidDelegateEvent -= validatePaidDelegateEvent;
		SMKPluginMsgManager.duplicatePaidDelegateEvent -= duplicatePaidDelegateEvent;
	}

	void checkSMKExistEvent(bool param)
	{
		_checkSMKExistResult = param;
	}

	void payFailedEvent(string param)
	{
		Debug.Log("Paid Failed: " + param);
	}

	void duplicatePaidDelegateEvent (string productIdentifier)
	{
		Debug.Log("Already Paid:  " + productIdentifier);
	}

	/// <summary>
	/// _payResult is true only when the reported transaction status is PAY_SUCCESS. Any other
	/// status in this event shows NOT PAID.
	/// </summary>
	void paySucceededEvent(SMKPlugin.FrontPayResult frontPayResult)
	{
		_frontPayResult = frontPayResult;
		_payResult = _frontPayResult.transStatus == SMKPlugin.TransStatus.PAY_SUCCESS;
	}

	/// <summary>
	/// The product identifier is ignored, so the label shows the count from whichever getPaidCount
	/// reply came last.
	/// </summary>
	void getPaidCountEvent(string productIdentifier, int paidCount)
	{
		_paidProductCount = paidCount;
	}

	void validatePaidDelegateEvent (string productIdentifier, string orderNo, string transNo, int validate)
	{
		Debug.Log(productIdentifier + " " + orderNo + " " + transNo + " " + validate);
	}

	void OnGUI()
	{
		if(GUI.Button(new Rect(0, 0, 200, 50), "SMK Plugin init()"))
		{
			SMKPlugin.init("Test", "YOUR_SENDER_ID");
		}
		
		if(GUI.Button(new Rect(0, 60, 200, 50), "SMK Plugin checkSMKExist()"))
		{
			SMKPlugin.checkSMKExist();
		}
		
		if(GUI.Button(new Rect(0, 120, 200, 50), "SMK Plugin pay()"))
		{
			SMKPlugin.pay("android.test.purchased");
		}
		
		if(GUI.Button(new Rect(0, 180, 200, 50), "SMK Plugin query()"))
		{
			SMKPlugin.query("12345678", "87654321");
		}
		
		if(GUI.Button(new Rect(0, 240, 200, 50), "SMK Plugin getPaidCount()"))
		{
			SMKPlugin.getPaidCount("android.test.purchased");
		}
		
		if(GUI.Button(new Rect(0, 300, 200, 50), "SMK Plugin validate()"))
		{
			// After a pay callback, the stored order, transaction and product are validated.
			// Before one, fixed sample values are sent.
			if(_frontPayResult != null)
			{
				SMKPlugin.validatePaid(_frontPayResult.orderNo, _frontPayResult.transNo, _frontPayResult.productIdentifier);
			}
			else
			{
				SMKPlugin.validatePaid("Test-1-1", "12345678", "android.test.purchased");
			}
		}

		// Shows false until a checkSMKExist reply sets the flag, because the field starts at its
		// default.
		GUI.Label(new Rect(220, 40, 200, 20), "Plugin SMK Exist: " + (_checkSMKExistResult ? "true" : "false"));

		GUI.Label(new Rect(220, 120, 400, 20), "Plugin Product Paid Count: " + _paidProductCount);

		if(_frontPayResult != null)
		{
			GUI.Label(new Rect(220, 160, 400, 20), "Plugin Pay Result: " + (_payResult ? "PAID" : "NOT PAID"));
			
			GUI.Label(new Rect(260, 180, 400, 20), "status: " + _frontPayResult.status);
			
			// Mirrors jsonToFrontPayResult: only OK results carry order fields and only ERROR
			// results carry code and msg. Any other status shows just the status line.
			if(_frontPayResult.status == "OK")
			{
				GUI.Label(new Rect(260, 200, 400, 20), "senderId: " + _frontPayResult.senderId);
				
				GUI.Label(new Rect(260, 220, 400, 20), "orderNo: " + _frontPayResult.orderNo);
				
				GUI.Label(new Rect(260, 240, 400, 20), "orderAmount: " + _frontPayResult.orderAmount);
				
				GUI.Label(new Rect(260, 260, 400, 20), "transNo: " + _frontPayResult.transNo);
				
				GUI.Label(new Rect(260, 280, 400, 20), "transType: " + _frontPayResult.transType);
				
				GUI.Label(new Rect(260, 300, 400, 20), "transStatus: " + _frontPayResult.transStatus);
			}				
			else if(_frontPayResult.status == "ERROR")
			{
				GUI.Label(new Rect(260, 200, 400, 20), "code: " + _frontPayResult.code);
				
				GUI.Label(new Rect(260, 220, 400, 20), "msg: " + _frontPayResult.msg);
			}
		}
	}
}
