/*
 * Wraps the Heyzap ad SDK behind a lazily created singleton reached through inst. Init starts the
 * SDK only on Android and iOS and registers listeners whose event strings drive two hooks. The
 * first is OnAudioMuteSwitch, which is called with true before an ad and with false when it ends,
 * fails or cannot be shown. The second is a one-shot rewarded callback. Each show method mutes
 * first, then either shows the ad or at once reports the outcome and unmutes. bannerAdShown
 * follows show and hide calls on every platform, even where no banner is drawn.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public enum RewardedAdResult
{
	Complete,
	Incomplete,
	Fail
};

public class Ads
{
	/// <summary>
	/// Created by inst on first read and reused after that.
	/// </summary>
	private static Ads instance;
	public static Ads inst
	{
		get
		{
			if(instance == null)
			{
				instance = new Ads();
			}
			return instance;
		}
	}

	/// <summary>
	/// A null value means no listener, and TrySwitchAudioMute then does nothing.
	/// </summary>
	public Action<bool> OnAudioMuteSwitch;
	/// <summary>
	/// Holds the callback from ShowRewardedAd until one result arrives; TryRewardedAdCallback then
	/// clears it, so each request gets at most one result.
	/// </summary>
	public Action<RewardedAdResult> OnRewardedAdCallback;

	public bool bannerAdShown = false;
	public bool isInitialized = false;

	/// <summary>
	/// publisherId goes only to HeyzapAds.Start; on other platforms nothing is registered but
	/// isInitialized still becomes true.
	/// </summary>
	public void Init(string publisherId)
	{
		Debug.Log("Ads::init()");
		if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			Heyzap.HeyzapAds.Start( publisherId, Heyzap.HeyzapAds.FLAG_NO_OPTIONS);

			// Only "hide" and "failed" unmute here; the other interstitial states are only logged.
			var interstitialAdDisplayListener = new Heyzap.HZInterstitialAd.AdDisplayListener((adState, adTag) =>
			{
				Debug.Log("Ads::HZInterstitialAd event: " + adState);
				if (adState.Equals("show"))
				{
				}
				if (adState.Equals("hide"))
				{
					TrySwitchAudioMute(false);
				}
				if (adState.Equals("click"))
				{
				}
				if (adState.Equals("failed"))
				{
					TrySwitchAudioMute(false);
				}
				if (adState.Equals("available"))
				{
				}
				if (adState.Equals("fetch_failed"))
				{
				}
				if (adState.Equals("audio_starting"))
				{
				}
				if (adState.Equals("audio_finished"))
				{
				}
			});
			Heyzap.HZInterstitialAd.SetDisplayListener(interstitialAdDisplayListener);

			// Audio comes back through the result events, not "hide": complete, incomplete and
			// failed each send their result and then unmute.
			var rewardedAdDisplayListener = new Heyzap.HZIncentivizedAd.AdDisplayListener((adState, adTag) =>
            {
				Debug.Log("Ads::HZIncentivizedAd event: " + adState);
                if (adState.Equals("show"))
                {
                }
                if (adState.Equals("hide"))
                {
				}
				if (adState.Equals("click"))
				{
				}
				if (adState.Equals("failed"))
				{
					TryRewardedAdCallback(RewardedAdResult.Fail);
					TrySwitchAudioMute(false);
				}
				if (adState.Equals("available"))
				{
				}
				if (adState.Equals("fetch_failed"))
				{
				}
				if (adState.Equals("audio_starting"))
				{
				}
				if (adState.Equals("audio_finished"))
				{
				}
				if (adState.Equals("incentivized_result_complete"))
				{
					TryRewardedAdCallback(RewardedAdResult.Complete);
					TrySwitchAudioMute(false);
				}
				if (adState.Equals("incentivized_result_incomplete"))
				{
					TryRewardedAdCallback(RewardedAdResult.Incomplete);
					TrySwitchAudioMute(false);
				}
			});

			Heyzap.HZIncentivizedAd.SetDisplayListener(rewardedAdDisplayListener);
			// Requests a rewarded ad up front, so one may be available by the time ShowRewardedAd
			// checks IsAvailable.
			Heyzap.HZIncentivizedAd.Fetch();

			var bannerAdDisplayListener = new Heyzap.HZBannerAd.AdDisplayListener((adState, adTag) =>
            {
				Debug.Log("Ads::HZBannerAd event: " + adState);
                if (adState == "loaded")
                {
                }
                if (adState == "error")
                {
                }
                if (adState == "click")
                {
                }
            });

            Heyzap.HZBannerAd.SetDisplayListener(bannerAdDisplayListener);

            // Logs what each mediated network reports and does nothing else.
            var networkCallbackListener = new Heyzap.HeyzapAds.NetworkCallbackListener((network, callback) =>
            {
				Debug.Log("Ads:: " + network + " sent event: " + callback);
			});

			Heyzap.HeyzapAds.SetNetworkCallbackListener(networkCallbackListener);
		}

		isInitialized = true;
	}

	public bool IsInterstitialAdAvailable()
	{
		return Heyzap.HZInterstitialAd.IsAvailable();
	}

	public void ShowInterstitialAd()
	{
		// Muting happens before the availability check, so every branch below has to unmute again;
		// only the Show branch leaves that to the listener's "hide" or "failed" event.
		TrySwitchAudioMute(true);

		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			if (Heyzap.HZInterstitialAd.IsAvailable())
			{
				Debug.Log("Ads::ShowInterstitialAd()");
				Heyzap.HZInterstitialAd.Show();
			}
			else
			{
                Debug.Log("Ads::Interstitial Ad is not available");
                TrySwitchAudioMute(false);
            }
		}
		else
		{
			Debug.Log("Ads::ShowInterstitialAd()");
            TrySwitchAudioMute(false);
		}
	}


    public bool IsRewardedAdAvailable()
    {
        return Heyzap.HZIncentivizedAd.IsAvailable();
    }

	/// <summary>
	/// Off device the reward is reported as Complete at once, so editor runs grant the reward
	/// without an ad.
	/// </summary>
	public void ShowRewardedAd(Action<RewardedAdResult> callback)
	{
		TrySwitchAudioMute(true);
		// Stored before the availability check so that the immediate Fail or Complete calls below
		// can reach it; a callback still pending from an earlier call is replaced and never
		// called.
		OnRewardedAdCallback = callback;
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
			if (Heyzap.HZIncentivizedAd.IsAvailable())
            {
				Debug.Log("Ads::ShowRewardedAd()");
				Heyzap.HZIncentivizedAd.Show();
            }
            else
            {
				Debug.Log("Ads::Rewarded Ad is not available");
				TryRewardedAdCallback(RewardedAdResult.Fail);
				TrySwitchAudioMute(false);
            }
        }
        else
        {
			Debug.Log("Ads::ShowRewardedAd()");
			TryRewardedAdCallback(RewardedAdResult.Complete);
			TrySwitchAudioMute(false);
        }
	}

	/// <summary>
	/// Invokes the callback and then clears it, so a later event for the same ad, such as "failed"
	/// after "incentivized_result_complete", reaches nobody.
	/// </summary>
	private void TryRewardedAdCallback(RewardedAdResult result)
	{
		if (OnRewardedAdCallback != null)
		{
			OnRewardedAdCallback(result);
			OnRewardedAdCallback = null;
		}
	}

	private void TrySwitchAudioMute(bool mute)
    {
        if (OnAudioMuteSwitch != null)
        {
			OnAudioMuteSwitch(mute);
        }
	}

    /// <summary>
    /// position is passed unchanged as HZBannerShowOptions.Position and defaults to "bottom".
    /// </summary>
    public void ShowBannerAd(string position = "bottom")
	{
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			var options = new Heyzap.HZBannerShowOptions();
			options.Position = position;
			Heyzap.HZBannerAd.ShowWithOptions(options);
			Debug.Log("Ads::ShowBannerAd()");
		}
		bannerAdShown = true;
	}

	public void HideBannerAd()
	{
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			Heyzap.HZBannerAd.Hide();
			Debug.Log("Ads::HideBannerAd()");
		}
		bannerAdShown = false;
	}

	/// <summary>
	/// Clears bannerAdShown just as HideBannerAd does.
	/// </summary>
	public void DestroyBannerAd()
    {
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
		{
			Heyzap.HZBannerAd.Destroy();
			Debug.Log("Ads::DestroyBannerAd()");

		}
		bannerAdShown = false;
	}

	/// <summary>
	/// Passes straight to the SDK with no platform check, unlike the show and banner methods.
	/// </summary>
	public void ShowTestSuite()
	{
		Heyzap.HeyzapAds.ShowMediationTestSuite();
	}

	public void SetGdprConsent(bool value)
	{
		Heyzap.HeyzapAds.SetGdprConsent(value);
	}
}
