// Stand-in for the MM payment service's Java side: init finishes at once, and every purchase fails
// unless the tests' switch says paid.
namespace com.albelix.unitymmpay
{
	public class UnityMMPay
	{
		static readonly UnityMMPay single = new UnityMMPay();
		string receiver;

		public static UnityMMPay instance() { return single; }

		public void init(string receiver, int unused, string appId, string appKey)
		{
			this.receiver = receiver;
			PaymentStandIn.Answer(receiver, "OnInitFinish", appId);
		}

		public void purchase(string product)
		{
			PaymentStandIn.Answer(receiver, PaymentStandIn.answerPaid ? "OnPurchaseOK" : "OnPurchaseFail", product);
		}
	}
}
