// Stand-in for the Plasma payment service's Java side: present, and every purchase is cancelled
// unless the tests' switch says paid.
namespace com.albelix.unityplasma
{
	public class UnityPlasma
	{
		static readonly UnityPlasma single = new UnityPlasma();
		string receiver;

		public static UnityPlasma instance() { return single; }

		public void init(string itemGroupId, int itemCount, int unused1, int unused2, string receiver) { this.receiver = receiver; }

		public bool isPlasmaExist()
		{
			PaymentStandIn.Answer(receiver, "isPlasmaExist", "1");
			return true;
		}

		public bool purchaseItem(string product)
		{
			PaymentStandIn.Answer(receiver, PaymentStandIn.answerPaid ? "OnPurchaseSuccessful" : "OnPurchaseCancelled", product);
			return true;
		}
	}
}
