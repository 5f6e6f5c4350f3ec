// Shared part of the payment service stand-ins: where their answers go, and the one switch that
// makes them answer paid. Only code among the tests sets answerPaid; everything else sees unpaid.
using com.unity3d.player;

namespace com.albelix
{
	public static class PaymentStandIn
	{
		public static bool answerPaid;
		static int lastNumber;

		// A new order or transaction number.
		public static string NextNumber()
		{
			lastNumber++;
			return lastNumber.ToString("00000000");
		}

		public static void Answer(string receiver, string method, string text)
		{
			UnityPlayer.UnitySendMessage(receiver, method, text);
		}
	}
}
