// Stand-in for Heyzap (ad network SDK): starts the SDK, which fetches interstitials, and passes the
// consent flag and the test suite request on by printing them.
using UnityEngine;

namespace Heyzap
{
	public static class HeyzapAds
	{
		public const int FLAG_NO_OPTIONS = 0;

		public delegate void NetworkCallbackListener(string network, string callback);

		internal static bool started;
		internal static NetworkCallbackListener networkListener;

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

		// Every ad here is served by Heyzap's own network.
		internal static void SendNetworkCallback(string callback)
		{
			if (networkListener != null)
				networkListener("heyzap", callback);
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
