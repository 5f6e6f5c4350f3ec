// Stand-in for the China Mobile plug-in's Java side: every purchase fails unless the tests'
// switch says paid; exitGame quits; the music setting is the device's, on unless changed here.
namespace com.albelix.unitycm
{
	public class UnityCMPlugin
	{
		static readonly UnityCMPlugin single = new UnityCMPlugin();
		public static bool backgroundMusic = true;
		string receiver;

		public static UnityCMPlugin instance() { return single; }

		public void init(string receiver, int unused) { this.receiver = receiver; }

		public void purchase(string product)
		{
			PaymentStandIn.Answer(receiver, PaymentStandIn.answerPaid ? "OnPurchaseOK" : "OnPurchaseFail", product);
		}

		public void exitGame() { UnityEngine.Application.Quit(); }

		public bool isBackgroundMusicEnable() { return backgroundMusic; }
	}
}
