// Stand-in for Heyzap (ad network SDK): the rewarded ad, available after a fetch and used up by a show,
// whose result is `result`.
namespace Heyzap
{
	public static class HZIncentivizedAd
	{
		public delegate void AdDisplayListener(string adState, string adTag);

		// Host side: what the next rewarded show reports ("incentivized_result_incomplete" or "failed" also).
		public static string result = "incentivized_result_complete";

		private static bool fetched;
		private static AdDisplayListener listener;

		public static void SetDisplayListener(AdDisplayListener displayListener)
		{
			listener = displayListener;
		}

		public static void Fetch()
		{
			if (HeyzapAds.started)
				fetched = true;
		}

		public static bool IsAvailable()
		{
			return fetched;
		}

		public static void Show()
		{
			HeyzapAds.Show(fetched, "HZIncentivizedAd", Send, result);
			fetched = false;
		}

		static void Send(string adState)
		{
			if (listener != null)
				listener(adState, "default");
		}
	}
}
