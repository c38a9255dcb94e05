// Stand-in for Heyzap (ad network SDK): the interstitial ad, fetched once the SDK started and fetched
// again after each show.
using UnityEngine;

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
			if (!fetched)
			{
				Send("failed");
				return;
			}
			Debug.Log("HZInterstitialAd::Show interstitial");
			fetched = false;
			Send("show");
			HeyzapAds.SendNetworkCallback("show");
			Send("hide");
			fetched = true;
		}

		static void Send(string adState)
		{
			if (listener != null)
				listener(adState, "default");
		}
	}
}
