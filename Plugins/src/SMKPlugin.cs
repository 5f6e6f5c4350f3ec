/*
 * Bridges to a singleton Java object and decodes its payment replies. init fetches and caches the
 * object, then sends a game name, a merchant sender id and the SMKPluginMsgManager name. The other
 * calls forward to it, return nothing and do nothing before init. jsonToFrontPayResult turns a
 * JSON reply into a FrontPayResult, reading error fields or the nested result object depending on
 * status.
 */
using System;
using UnityEngine;

public class SMKPlugin
{
	/// <summary>
	/// These values must match the integers parsed from the transStatus JSON field, because
	/// convertTransStatus casts the parsed number straight to this enum.
	/// </summary>
	public enum TransStatus : int          //交易状态
	{
		WAIT_PAY_MONEY	 = 0,              //待支付
		PAY_SUCCESS      = 1,              //支付成功
		PAY_FAILED		 = 2,              //支付失败
		PAY_EXPIRED      = 3,              //支付超时
		PAY_CANCEL       = 4,              //支付取消
		
		REFUND			 = 5,              //退款处理中
		REFUND_SUCCESS   = 6,              //退款成功
		REFUND_FAILED    = 7,              //退款失败
		REFUND_PARTIAL_SUCCESS = 8,        //退款部分处理成功
	}

	/// <summary>
	/// Fields stay null when the JSON lacks them. transStatus then keeps its default,
	/// WAIT_PAY_MONEY (0).
	/// </summary>
	public class FrontPayResult
	{
		public string productIdentifier;		// 客户端传过来的购买物品名称，可能为null
		public string status;
		public string senderId;					// 商户号 必填
		public string orderNo;					// 商户订单号 必填
		public string orderAmount;				// 订单金额 			
		public string transNo;					// 交易流水号
		public string transType;				// 交易类型
		public TransStatus transStatus;			// 交易状态
		public string code;						// 可能为null
		public string msg;						// 可能为null
	}

	#region MainThread
	protected static AndroidJavaObject	_pluginObject = null;		//相关CS实例
	#endregion //MainThread
	
	#region MainThread
	public static void init(string gameName , string senderId)
	{
		if(null == _pluginObject)
		{
			using(AndroidJavaClass pluginClass = new AndroidJavaClass("com.albelix.unitysmk.UnitySMKPlugin"))
			{
				_pluginObject = pluginClass.CallStatic<AndroidJavaObject>("instance");
			}			
		}		
		
		if(null!=_pluginObject)
		{
			_pluginObject.Call("init", new object[]{gameName, senderId,"SMKPluginMsgManager"});
		}
	}
	
	public static void checkSMKExist()
	{
		if(null!=_pluginObject)
		{
			_pluginObject.Call("checkSMKExist");
		}
	}
	
	/// <summary>
	/// These calls return nothing, so the sample reads their outcomes from SMKPluginMsgManager
	/// events instead.
	/// </summary>
	public static void pay(string productIdentifier)
	{
		if(null!=_pluginObject)
		{
			_pluginObject.Call("pay", productIdentifier);
		}
	}
	
	public static void query(string orderNo, string transNo)
	{
		if(null!=_pluginObject)
		{
			_pluginObject.Call("query", orderNo, transNo);
		}
	}
	
	public static void getPaidCount(string productIdentifier)
	{
		if(null!=_pluginObject)
		{
			_pluginObject.Call("getPaidCount", productIdentifier);
		}
	}
	
	public static void validatePaid(string orderNo, string transNo , string productIdentifier)
	{
		if(null!=_pluginObject)
		{
			_pluginObject.Call("validatePaid", orderNo, transNo, productIdentifier);
		}
	}

	/// <summary>
	/// Parses the JSON once and fills fields selectively: code and msg only when status is "ERROR",
	/// and the result sub-object only when status is "OK". Any other status yields just
	/// productIdentifier and status.
	/// </summary>
	public static FrontPayResult jsonToFrontPayResult(string jsonString)
	{
		JSONObject json = new JSONObject(jsonString);
		FrontPayResult frontPayResult = new FrontPayResult();

		JSONObject jsonObject = json.GetField("productIdentifier");
		if(jsonObject != null)  frontPayResult.productIdentifier = jsonObject.str;
		
		jsonObject = json.GetField("status");
		if(jsonObject != null)  frontPayResult.status = jsonObject.str;

		if(frontPayResult.status == "ERROR")
		{
			jsonObject = json.GetField("code");
			if(jsonObject != null)  frontPayResult.code = jsonObject.str;

			jsonObject = json.GetField("msg");
			if(jsonObject != null)  frontPayResult.msg = jsonObject.str;
		}

		JSONObject jsonObjectResult = json.GetField("result");
		// For example, {"status":"OK","result":{"orderNo":"A1","transStatus":"1"}} yields orderNo
		// A1 and PAY_SUCCESS. With status ERROR, the result object is skipped.
		if (jsonObjectResult != null  &&  frontPayResult.status == "OK")
		{
			jsonObject = jsonObjectResult.GetField("senderId");
			if(jsonObject != null)  frontPayResult.senderId = jsonObject.str;
			
			jsonObject = jsonObjectResult.GetField("orderNo");
			if(jsonObject != null)  frontPayResult.orderNo = jsonObject.str;

			jsonObject = jsonObjectResult.GetField("orderAmount");
			if(jsonObject != null)  frontPayResult.orderAmount = jsonObject.str;

			jsonObject = jsonObjectResult.GetField("transNo");
			if(jsonObject != null)  frontPayResult.transNo = jsonObject.str;

			jsonObject = jsonObjectResult.GetField("transStatus");
			if(jsonObject != null)  frontPayResult.transStatus = convertTransStatus(jsonObject.str);

			jsonObject = jsonObjectResult.GetField("transType");
			if(jsonObject != null)  frontPayResult.transType = jsonObject.str;
		}

		return frontPayResult;
	}

	/// <summary>
	/// Non-numeric text maps to PAY_FAILED. A number outside 0–8 is still cast, so "9" becomes
	/// (TransStatus)9, which has no named member.
	/// </summary>
	private static TransStatus convertTransStatus (string status)
	{
		int transStatus;

		if(Int32.TryParse(status, out transStatus))
		{
			return (TransStatus)transStatus;
		}
		else
		{
			return TransStatus.PAY_FAILED;
		}
	}

	#endregion //MainThread
	
}
