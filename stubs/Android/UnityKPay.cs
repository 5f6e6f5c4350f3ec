// Stand-in for the KPay payment service's Java side: present, and every payment fails unless the
// tests' switch says paid.
namespace com.albelix.unitykpay
{
	public class UnityKPay
	{
		static readonly UnityKPay single = new UnityKPay();
		string receiver;

		public static UnityKPay instance() { return single; }

		public void init(string receiver) { this.receiver = receiver; }

		public bool isKPayExist()
		{
			PaymentStandIn.Answer(receiver, "OnCheckKPayExist", "1");
			return true;
		}

		public bool pay(string product)
		{
			PaymentStandIn.Answer(receiver, PaymentStandIn.answerPaid ? "OnPaySuccessful" : "OnPayFailed", product);
			return true;
		}
	}
}
