// Stand-in for the SMK payment service's Java side: answers come back as JSON texts. A payment is
// recorded as failed (transStatus 2) unless the tests' switch says paid (1); queries, paid counts
// and validations answer from what was recorded.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace com.albelix.unitysmk
{
	public class UnitySMKPlugin
	{
		static readonly UnitySMKPlugin single = new UnitySMKPlugin();
		// Every order paid for so far: order number -> (product, transaction number, trans status).
		readonly Dictionary<string, string[]> orders = new Dictionary<string, string[]>();
		string gameName, senderId, receiver;

		public static UnitySMKPlugin instance() { return single; }

		public void init(string gameName, string senderId, string receiver)
		{
			this.gameName = gameName;
			this.senderId = senderId;
			this.receiver = receiver;
		}

		public void checkSMKExist() { PaymentStandIn.Answer(receiver, "OnCheckSMKExist", "1"); }

		public void pay(string product)
		{
			string orderNo = gameName + "-" + PaymentStandIn.NextNumber();
			orders[orderNo] = new[] { product, PaymentStandIn.NextNumber(), PaymentStandIn.answerPaid ? "1" : "2" };
			PaymentStandIn.Answer(receiver, "OnPayStatus", PayStatus(orderNo, orders[orderNo][1]));
		}

		public void query(string orderNo, string transNo)
		{
			PaymentStandIn.Answer(receiver, "OnPayStatus", PayStatus(orderNo, transNo));
		}

		public void getPaidCount(string product)
		{
			int count = orders.Values.Count(o => o[0] == product && o[2] == "1");
			PaymentStandIn.Answer(receiver, "OnGetPaidCountResult", Json(new { productIdentifier = product, paidCount = count.ToString() }));
		}

		public void validatePaid(string orderNo, string transNo, string product)
		{
			bool valid = orders.TryGetValue(orderNo, out string[] o) && o[0] == product && o[1] == transNo && o[2] == "1";
			PaymentStandIn.Answer(receiver, "OnValidatePaid", Json(new { productIdentifier = product, orderNo = orderNo, transNo = transNo, validate = valid ? "1" : "0" }));
		}

		// The status of an order; one that was never placed is still waiting for payment (0).
		string PayStatus(string orderNo, string transNo)
		{
			string[] o;
			orders.TryGetValue(orderNo, out o);
			return Json(new
			{
				productIdentifier = o == null ? "" : o[0],
				status = "OK",
				result = new { senderId = senderId, orderNo = orderNo, orderAmount = "0", transNo = transNo, transStatus = o == null ? "0" : o[2], transType = "pay" }
			});
		}

		static string Json(object value) { return JsonSerializer.Serialize(value); }
	}
}
