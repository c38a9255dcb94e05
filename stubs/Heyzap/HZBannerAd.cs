// Stand-in for Heyzap (ad network SDK): the banner; showing, hiding and destroying it are recorded in
// `state`, and a shown banner reports "loaded" to its listener.
using UnityEngine;

namespace Heyzap
{
	public static class HZBannerAd
	{
		public delegate void AdDisplayListener(string adState, string adTag);

		// Host side: "shown <position>", "hidden" or "destroyed"; null before any banner.
		public static string state;

		private static AdDisplayListener listener;

		public static void SetDisplayListener(AdDisplayListener displayListener)
		{
			listener = displayListener;
		}

		public static void ShowWithOptions(HZBannerShowOptions options)
		{
			Debug.Log("HZBannerAd::ShowWithOptions " + options.Position);
			state = "shown " + options.Position;
			if (listener != null)
				listener("loaded", "default");
		}

		public static void Hide()
		{
			Debug.Log("HZBannerAd::Hide");
			state = "hidden";
		}

		public static void Destroy()
		{
			Debug.Log("HZBannerAd::Destroy");
			state = "destroyed";
		}
	}
}
