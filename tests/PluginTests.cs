/*
 * Checks the payment plug-in samples and message managers. Sample scenes are driven by button
 * clicks whose label text lands in the report, while managers receive native answers through
 * Fresh.Answer and raise static events. Payments stay unpaid unless PaymentStandIn.answerPaid is
 * set. The events are static, so each test adds its handlers inside try and removes them in
 * finally; a handler left behind would keep running in later tests.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class PluginTests : SceneTest
{
	[Fact]
	public void KPaySampleShowsReturnedValueThenUnpaidAnswer()
	{
		Host host = Fresh.Scene("kpay");
		// Before init, the existence check gives false.
		Assert.Contains("label: false", host.Run("click isKPayExist"));
		Assert.Contains("label: checkKPayExist: true", host.Run("click init", "click isKPayExist"));
		string report = host.Run("click pay");
		// "label (earlier)" holds pay's return value, shown before the unpaid answer replaces the
		// label.
		Assert.Contains("label (earlier): true", report);
		Assert.Contains("label: payFailed: com.albelix.armorslays.buymoney150000", report);
	}

	[Fact]
	public void PlasmaSampleShowsCancelledPurchase()
	{
		Host host = Fresh.Scene("plasma");
		Assert.Contains("label: checkPlasmaExist: true", host.Run("click init", "click isKPayExist"));
		string report = host.Run("click pay");
		Assert.Contains("label (earlier): true", report);
		// The plasma sample reports a cancel, where the KPay sample reports a failure naming the
		// product.
		Assert.Contains("label: payCancelled", report);
	}

	[Fact]
	public void AsiaPaySampleAnswersThroughItsManagerOnlyAfterInit()
	{
		Host host = Fresh.Scene("asiapay");
		// Pay before init returns false and sends no answer.
		Assert.Contains("label: false", host.Run("click pay equip0"));
		Assert.Contains("label: purchaseFailed: com.albelix.armorslays.equip0", host.Run("click init", "click pay equip0"));
		// Each product name maps to its own product id.
		Assert.Contains("label: purchaseFailed: com.albelix.armorslays.buymoney150000", host.Run("click pay money150000"));
	}

	[Fact]
	public void SmkSampleShowsExistCountAndUnpaidPay()
	{
		Host host = Fresh.Scene("smk");
		string report = host.Run("click SMK Plugin checkSMKExist()");
		// Before init, the SMK check reports the plug-in absent.
		Assert.Contains("label: Plugin SMK Exist: false", report);
		List<string> failures = new List<string>();
		SMKPluginMsgManager.ParamPayFailedDelegate failed = failures.Add;
		SMKPluginMsgManager.payFailedDelegateEvent += failed;
		List<int> validations = new List<int>();
		// Only the validation flag v is kept.
		SMKPluginMsgManager.ParamValidatePaidDelegate validated = (p, o, t, v) => validations.Add(v);
		SMKPluginMsgManager.validatePaidDelegateEvent += validated;
		try
		{
			report = host.Run("click SMK Plugin init()", "click SMK Plugin checkSMKExist()", "click SMK Plugin pay()", "click SMK Plugin query()", "click SMK Plugin getPaidCount()", "click SMK Plugin validate()");
		}
		finally
		{
			SMKPluginMsgManager.payFailedDelegateEvent -= failed;
			SMKPluginMsgManager.validatePaidDelegateEvent -= validated;
		}
		Assert.Contains("label: Plugin SMK Exist: true", report);
		Assert.Contains("label: Plugin Product Paid Count: 0", report);
		// Without a paid answer, no pay result label appears.
		Assert.DoesNotContain("Pay Result", report);
		// Two failures arrive, PAY_FAILED first and then WAIT_PAY_MONEY, and validate reports 0.
		Assert.Equal(new[] { "PAY_FAILED", "WAIT_PAY_MONEY" }, failures);
		Assert.Equal(new[] { 0 }, validations);
	}

	[Fact]
	public void SmkSampleShowsPaidResultAndValidatesIt()
	{
		Host host = Fresh.Scene("smk");
		com.albelix.PaymentStandIn.answerPaid = true;
		List<string> validated = new List<string>();
		SMKPluginMsgManager.ParamValidatePaidDelegate record = (p, o, t, v) => validated.Add(p + " " + o + " " + v);
		SMKPluginMsgManager.validatePaidDelegateEvent += record;
		string report;
		try
		{
			report = host.Run("click SMK Plugin init()", "click SMK Plugin pay()", "click SMK Plugin getPaidCount()", "click SMK Plugin validate()");
		}
		finally
		{
			SMKPluginMsgManager.validatePaidDelegateEvent -= record;
		}
		Assert.Contains("label: Plugin Pay Result: PAID", report);
		// One paid purchase makes the paid count 1.
		Assert.Contains("label: Plugin Product Paid Count: 1", report);
		Assert.Contains("label: senderId: YOUR_SENDER_ID", report);
		Assert.Contains("label: transStatus: PAY_SUCCESS", report);
		// The order line reads "label: orderNo: <value>", so the third part after splitting on ":
		// " is the order number itself.
		string orderNo = report.Split('\n').First(l => l.Contains("orderNo: ")).Split(": ")[2];
		// The validate event gets the test product, that order number and 1.
		Assert.Equal(new[] { "android.test.purchased " + orderNo + " 1" }, validated);
	}

	[Fact]
	public void MMPayAndCMPurchasesAreAnsweredThroughTheirManagers()
	{
		Fresh.Scene("kpay");
		// Receivers for the MM and CM answers are created by hand in the kpay scene.
		new GameObject("mm").AddComponent<MMPayPluginMsgManager>();
		new GameObject("cm").AddComponent<CMPluginMsgManager>();
		List<string> answers = new List<string>();
		MMPayPluginMsgManager.ParamOnInitDelegate init = r => answers.Add("init " + r);
		MMPayPluginMsgManager.ParamPurchaseFailDelegate mmFail = p => answers.Add("mm fail " + p);
		CMPluginMsgManager.ParamPurchaseDelegate cmFail = p => answers.Add("cm fail " + p);
		MMPayPluginMsgManager.initEvent += init;
		MMPayPluginMsgManager.purchaseFailEvent += mmFail;
		CMPluginMsgManager.purchaseFailEvent += cmFail;
		try
		{
			// Purchases made before init produce no answer at all.
			CMPlugin.purchase("before init");
			MMPayPlugin.purchase("before init");
			MMPayPlugin.init("APPID", "APPKEY");
			MMPayPlugin.purchase("p1");
			CMPlugin.init();
			CMPlugin.purchase("p2");
			// One frame delivers the queued answers in the order the calls were made.
			Engine.Frame();
		}
		finally
		{
			MMPayPluginMsgManager.initEvent -= init;
			MMPayPluginMsgManager.purchaseFailEvent -= mmFail;
			CMPluginMsgManager.purchaseFailEvent -= cmFail;
		}
		Assert.Equal(new[] { "init True", "mm fail p1", "cm fail p2" }, answers);
	}

	[Fact]
	public void CmBillingAnswersFlagsMusicAndFailedBilling()
	{
		Fresh.Scene("kpay");
		CmBillingAndroid billing = CmBillingAndroid.Instance;
		billing.InitializeApp();
		// Without an argument the recorded init time is 0; with 30 it is 30.
		Assert.Equal(0, cn.emagsoftware.gamebilling.api.GameInterface.initializedWithTime);
		billing.InitializeApp(30);
		Assert.Equal(30, cn.emagsoftware.gamebilling.api.GameInterface.initializedWithTime);
		// Activate flags are kept per id and start false.
		Assert.False(billing.GetActivateFlag("7"));
		billing.SetActivateFlag("7", true);
		Assert.True(billing.GetActivateFlag("7"));
		Assert.True(billing.IsMusicEnabled());
		// A billing id starts at NONE, and running its view unpaid turns it to FAILED.
		Assert.Equal(CmBillingAndroid.BillingResult.NONE, billing.GetBillingResult("8"));
		billing.RunBillingView(true, false, "8");
		Assert.Equal(CmBillingAndroid.BillingResult.FAILED, billing.GetBillingResult("8"));
		billing.Exit();
		// Exit quits the application.
		Assert.True(Application.quit);
	}

	[Fact]
	public void PayResultParsingReadsFieldsByStatus()
	{
		// With status OK, the result fields are read and code is left null.
		SMKPlugin.FrontPayResult ok = SMKPlugin.jsonToFrontPayResult("{\"productIdentifier\":\"p\",\"status\":\"OK\",\"code\":\"9\",\"result\":{\"senderId\":\"s\",\"orderNo\":\"o\",\"orderAmount\":\"1\",\"transNo\":\"t\",\"transStatus\":\"1\",\"transType\":\"x\"}}");
		Assert.Equal(new[] { "p", "OK", "s", "o", "1", "t", "x", null }, new[] { ok.productIdentifier, ok.status, ok.senderId, ok.orderNo, ok.orderAmount, ok.transNo, ok.transType, ok.code });
		Assert.Equal(SMKPlugin.TransStatus.PAY_SUCCESS, ok.transStatus);

		SMKPlugin.FrontPayResult error = SMKPlugin.jsonToFrontPayResult("{\"status\":\"ERROR\",\"code\":\"42\",\"msg\":\"no\",\"result\":{\"orderNo\":\"o\"}}");
		// With ERROR, code and msg are read and the result object is ignored.
		Assert.Equal(new[] { "42", "no", null }, new[] { error.code, error.msg, error.orderNo });

		SMKPlugin.FrontPayResult other = SMKPlugin.jsonToFrontPayResult("{\"status\":\"WAIT\",\"code\":\"42\",\"result\":{\"orderNo\":\"o\"}}");
		// Any other status reads neither the code nor the result.
		Assert.Equal(new[] { "WAIT", null, null }, new[] { other.status, other.code, other.orderNo });

		SMKPlugin.FrontPayResult text = SMKPlugin.jsonToFrontPayResult("{\"status\":\"OK\",\"result\":{\"transStatus\":\"paid\"}}");
		// A transStatus that is not a number becomes PAY_FAILED.
		Assert.Equal(SMKPlugin.TransStatus.PAY_FAILED, text.transStatus);
	}

	[Fact]
	public void SmkReceiverRaisesOneEventPerPayStatusAndNeedsEveryField()
	{
		Fresh.Scene("kpay");
		new GameObject("smk").AddComponent<SMKPluginMsgManager>();
		List<string> events = new List<string>();
		SMKPluginMsgManager.ParamPayFailedDelegate failed = p => events.Add("failed " + p);
		SMKPluginMsgManager.ParamPaySucceededDelegate succeeded = r => events.Add("paid " + r.orderNo);
		SMKPluginMsgManager.ParamGetPaidCountDelegate count = (p, c) => events.Add("count " + c);
		SMKPluginMsgManager.ParamValidatePaidDelegate validate = (p, o, t, v) => events.Add("valid " + v);
		SMKPluginMsgManager.payFailedDelegateEvent += failed;
		SMKPluginMsgManager.paySucceededDelegateEvent += succeeded;
		SMKPluginMsgManager.getPaidCountDelegateEvent += count;
		SMKPluginMsgManager.validatePaidDelegateEvent += validate;
		try
		{
			// An ERROR without a code is raised as a CANCELED failure.
			Fresh.Answer("SMKPluginMsgManager", "OnPayStatus", "{\"status\":\"ERROR\"}");
			// transStatus 1 raises success with the order number.
			Fresh.Answer("SMKPluginMsgManager", "OnPayStatus", "{\"status\":\"OK\",\"result\":{\"orderNo\":\"o1\",\"transStatus\":\"1\"}}");
			// transStatus 4 raises a PAY_CANCEL failure.
			Fresh.Answer("SMKPluginMsgManager", "OnPayStatus", "{\"status\":\"OK\",\"result\":{\"transStatus\":\"4\"}}");
			// A PENDING status raises nothing.
			Fresh.Answer("SMKPluginMsgManager", "OnPayStatus", "{\"status\":\"PENDING\"}");
			// A count without productIdentifier raises nothing; the full answer raises count 3.
			Fresh.Answer("SMKPluginMsgManager", "OnGetPaidCountResult", "{\"paidCount\":\"3\"}");
			Fresh.Answer("SMKPluginMsgManager", "OnGetPaidCountResult", "{\"productIdentifier\":\"p\",\"paidCount\":\"3\"}");
			// A validation without transNo raises nothing; the full answer raises valid 1.
			Fresh.Answer("SMKPluginMsgManager", "OnValidatePaid", "{\"productIdentifier\":\"p\",\"orderNo\":\"o\",\"validate\":\"1\"}");
			Fresh.Answer("SMKPluginMsgManager", "OnValidatePaid", "{\"productIdentifier\":\"p\",\"orderNo\":\"o\",\"transNo\":\"t\",\"validate\":\"1\"}");
		}
		finally
		{
			SMKPluginMsgManager.payFailedDelegateEvent -= failed;
			SMKPluginMsgManager.paySucceededDelegateEvent -= succeeded;
			SMKPluginMsgManager.getPaidCountDelegateEvent -= count;
			SMKPluginMsgManager.validatePaidDelegateEvent -= validate;
		}
		Assert.Equal(new[] { "failed CANCELED", "paid o1", "failed PAY_CANCEL", "count 3", "valid 1" }, events);
	}

	[Fact]
	public void ExistChecksReadTheirOwnPresenceRule()
	{
		Fresh.Scene("kpay");
		new GameObject("plasma").AddComponent<PlasmaPluginMsgManager>();
		new GameObject("smk").AddComponent<SMKPluginMsgManager>();
		List<string> seen = new List<string>();
		KPayPluginMsgManager.OnCheckKPayExistDelegate kpay = r => seen.Add("kpay " + r);
		PlasmaPluginMsgManager.OnCheckPlasmaExistDelegate plasma = r => seen.Add("plasma " + r);
		SMKPluginMsgManager.ParamCheckSMKExistDelegate smk = r => seen.Add("smk " + r);
		KPayPluginMsgManager.checkKPayExistEvent += kpay;
		PlasmaPluginMsgManager.checkPlasmaExistEvent += plasma;
		SMKPluginMsgManager.checkSMKExistDelegateEvent += smk;
		try
		{
			// Each answer goes to all three receivers before the next answer is sent.
			foreach (string answer in new[] { "1", "0", "2" })
			{
				Fresh.Answer("KPayPluginMsgManager", "OnCheckKPayExist", answer);
				Fresh.Answer("PlasmaPluginMsgManager", "isPlasmaExist", answer);
				Fresh.Answer("SMKPluginMsgManager", "OnCheckSMKExist", answer);
			}
		}
		finally
		{
			KPayPluginMsgManager.checkKPayExistEvent -= kpay;
			PlasmaPluginMsgManager.checkPlasmaExistEvent -= plasma;
			SMKPluginMsgManager.checkSMKExistDelegateEvent -= smk;
		}
		// "1" means present and "0" absent for all three; for "2" only the plasma receiver reports
		// present.
		Assert.Equal(new[] { "kpay True", "plasma True", "smk True", "kpay False", "plasma False", "smk False", "kpay False", "plasma True", "smk False" }, seen);
	}

	[Fact]
	public void SecondMessageManagerDestroysItselfAndKeepsTheFirst()
	{
		Fresh.Scene("asiapay");
		GameObject first = GameObject.Find("AsiaPayPluginMsgManager");
		GameObject second = new GameObject("Copy");
		second.AddComponent<AsiaPayPluginMsgManager>();
		// Adding a second manager destroys the new GameObject, while the first one, found by name,
		// stays.
		Assert.True(second == null);
		Assert.True(first != null);
		Assert.Null(GameObject.Find("Copy"));
	}
}
