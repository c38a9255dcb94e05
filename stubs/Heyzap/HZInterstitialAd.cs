// Stand-in for Heyzap (ad network SDK): the interstitial ad, fetched once the SDK started and fetched
// again after each show.
namespace Heyzap
{
	public static class HZInterstitialAd
	{
		public delegate void AdDisplayListener(string adState, string adTag);

		internal static bool fetched;
		private static AdDisplayListener listener;

		public static void SetDisplayListener(AdDisplayListener displayListener)
		{
			listener = displayListener;
		}

		public static bool IsAvailable()
		{
			return fetched;
		}

		public static void Show()
		{
			HeyzapAds.Show(fetched, "HZInterstitialAd", Send, null);
		}

		static void Send(string adState)
		{
			if (listener != null)
				listener(adState, "default");
		}
	}
}
