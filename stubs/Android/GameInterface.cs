// Stand-in for China Mobile's game billing interface (Java, static): activate flags kept per
// index, and every billing ends FAILED unless the tests' switch says paid.
using System.Collections.Generic;
using com.albelix;

namespace cn.emagsoftware.gamebilling.api
{
	public class GameInterface
	{
		const int NONE = 0, SUCCESS = 1, FAILED = 2;
		static readonly Dictionary<string, bool> activateFlags = new Dictionary<string, bool>();
		static readonly Dictionary<string, int> results = new Dictionary<string, int>();
		public static int initializedWithTime = -1;

		public static void initializeApp(object activity) { initializedWithTime = 0; }

		public static void initializeApp(object activity, int time4Billing) { initializedWithTime = time4Billing; }

		public static bool getActivateFlag(string index) { return activateFlags.TryGetValue(index, out bool flag) && flag; }

		public static void setActivateFlag(string index, bool flag) { activateFlags[index] = flag; }

		public static bool isMusicEnabled() { return true; }

		public static void doBilling(bool useSms, bool isRepeated, string index)
		{
			results[index] = PaymentStandIn.answerPaid ? SUCCESS : FAILED;
		}

		public static int getBillingResult(string index) { return results.TryGetValue(index, out int r) ? r : NONE; }

		public static void exit() { UnityEngine.Application.Quit(); }

		public static void exitApp() { UnityEngine.Application.Quit(); }
	}
}
