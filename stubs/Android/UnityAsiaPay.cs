// Stand-in for the AsiaPay payment service's Java side: every purchase fails unless the tests'
// switch says paid.
namespace com.albelix.unityasiapay
{
	public class UnityAsiaPay
	{
		static readonly UnityAsiaPay single = new UnityAsiaPay();
		string receiver;

		public static UnityAsiaPay instance() { return single; }

		public void init(string receiver, string gameIdentifier) { this.receiver = receiver; }

		public bool pay(string product)
		{
			PaymentStandIn.Answer(receiver, PaymentStandIn.answerPaid ? "OnPurchaseSuccessful" : "OnPurchaseFailed", product);
			return true;
		}
	}
}
