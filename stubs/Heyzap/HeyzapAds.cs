// Stand-in for Heyzap (ad network SDK): starts the SDK, which fetches interstitials, and passes the
// consent flag and the test suite request on by printing them.
using System;
using UnityEngine;

namespace Heyzap
{
	public static class HeyzapAds
	{
		public const int FLAG_NO_OPTIONS = 0;

		public delegate void NetworkCallbackListener(string network, string callback);

		internal static bool started;
		private static NetworkCallbackListener networkListener;

		public static void Start(string publisherId, int flags)
		{
			Debug.Log("HeyzapAds::Start " + publisherId + ", flags " + flags);
			started = true;
			HZInterstitialAd.fetched = true;
		}

		public static void SetNetworkCallbackListener(NetworkCallbackListener listener)
		{
			networkListener = listener;
		}

		// Shows an ad: its listener hears "show", the result if any, then "hide" (an ad not fetched: "failed");
		// every ad here is served by Heyzap's own network.
		internal static void Show(bool fetched, string ad, Action<string> send, string result)
		{
			if (!fetched)
			{
				send("failed");
				return;
			}
			Debug.Log(ad + "::Show " + result);
			send("show");
			if (networkListener != null)
				networkListener("heyzap", "show");
			if (result != null)
				send(result);
			send("hide");
		}

		public static void ShowMediationTestSuite()
		{
			Debug.Log("HeyzapAds::ShowMediationTestSuite");
		}

		public static void SetGdprConsent(bool consent)
		{
			Debug.Log("HeyzapAds::SetGdprConsent " + consent);
		}
	}
}
