// Ads, rewarded videos and gifts.
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Heyzap;
using UnityEngine;
using Xunit;

public class AdsTests : GameTest
{
	/// <summary>
	/// One game, from a restart to a loss; the gift and ad counts below are counted in these games.
	/// </summary>
	void Play()
	{
		Run("call Restart");
		Climb(1);
		Lose();
	}

	int Count(string text)
	{
		// Counts how often the exact text appears in all output so far; Regex.Escape makes the
		// parentheses in "Ads::ShowInterstitialAd()" literal.
		return Regex.Matches(output.ToString(), Regex.Escape(text)).Count;
	}

	[Fact]
	public void RewardedVideoGivesFiftyCoins()
	{
		Start();
		Run("call ShowRewardedVideoForCoins", "wait 0.5");
		Assert.Equal("100", Text("PlayScreen/MoneyPanel/MoneyCount"));
		Assert.True(Shown("RewardOverlay"));
		Assert.Equal("50", Text("RewardOverlay/AmountText"));
		Assert.Equal(100, Saved.coins);
	}

	[Fact]
	public void GiftIsOfferedAfterSixPlaysAndConsumed()
	{
		Start();
		for (int game = 1; game <= 7; game++)
		{
			Play();
			// No gift is offered over the first six games; the game over of the seventh offers it.
			Assert.Equal(game == 7, Shown("GameOverScreen/Gift"));
		}
		Run("call ConsumeGift");
		Assert.Equal(175, gc.Coins);
		Assert.False(Shown("GameOverScreen/Gift"));
		Assert.Equal(1, Saved.consumedGiftsCount);
	}

	[Fact]
	public void LaterGiftsComeEveryFifteenPlaysAndPayLess()
	{
		// The save is written before the game starts, so the game begins with one gift already
		// taken.
		Start(before: () => Save(new SaveGame { consumedGiftsCount = 1 }));
		for (int game = 1; game <= 16; game++)
		{
			Play();
			Assert.Equal(game == 16, Shown("GameOverScreen/Gift"));
		}
		var gifts = new List<int>();
		for (int i = 0; i < 6; i++)
		{
			int coins = gc.Coins;
			Run("call ConsumeGift");
			gifts.Add(gc.Coins - coins);
		}
		// Each gift pays 15 coins less than the one before, from 110 down to 50, and then stays at
		// 50.
		Assert.Equal(new[] { 110, 95, 80, 65, 50, 50 }, gifts);
	}

	[Fact]
	public void AdsAreSetUpAtTheFirstLossAndShownInTurn()
	{
		Start(RuntimePlatform.Android);
		Climb(1);
		Lose();
		// On Android the first loss already shows a banner at the bottom.
		Assert.Equal("shown bottom", HZBannerAd.state);
		// Fifty seconds pass before the next play, so that play's loss can bring an interstitial.
		Run("wait 50");
		Play();
		Assert.Equal(1, Count("HZInterstitialAd::Show"));
		Play();
		Assert.True(Shown("GameOverScreen/WatchVideo"));
		Play();
		Assert.Equal(0, Count("TelbetorPromo::ShowTelbetorSquare"));
		Play();
		Assert.Equal(1, Count("TelbetorPromo::ShowTelbetorSquare"));
		Assert.False(AudioListener.pause);
		Run("call ShowAdsTestSuit");
		Assert.Equal(1, Count("HeyzapAds::ShowMediationTestSuite"));
	}

	[Fact]
	public void InterstitialNeedsTwoPlaysFiftySecondsAndNoRewardedButton()
	{
		Start();
		var shown = new List<int>();
		var rewarded = new List<bool>();
		// These are the waits before each of four plays. The third play follows the 50 seconds but
		// offers the rewarded button instead, and only the fourth shows an interstitial.
		foreach (float wait in new[] { 0, 0, 50, 0 })
		{
			Run("wait " + wait);
			Play();
			shown.Add(Count("Ads::ShowInterstitialAd()"));
			rewarded.Add(Shown("GameOverScreen/WatchVideo"));
		}
		Assert.Equal(new[] { 0, 0, 0, 1 }, shown);
		Assert.Equal(new[] { false, false, true, false }, rewarded);
	}

	[Fact]
	public void AdsPairEveryMuteWithAnUnmuteAndDeliverEachResultOnce()
	{
		Start(RuntimePlatform.Android);
		var mutes = new List<bool>();
		var results = new List<RewardedAdResult>();
		// Records every mute switch; the expected list has a true then a false for each of the
		// three ads.
		Ads.inst.OnAudioMuteSwitch = mutes.Add;
		Ads.inst.Init("id");
		// Sets the result that the next incentivized ad reports; the second rewarded ad then
		// yields Fail.
		HZIncentivizedAd.result = "incentivized_result_incomplete";
		Ads.inst.ShowRewardedAd(results.Add);
		Ads.inst.ShowRewardedAd(results.Add);
		Ads.inst.ShowInterstitialAd();
		Assert.Equal(new[] { RewardedAdResult.Incomplete, RewardedAdResult.Fail }, results);
		Assert.Equal(new[] { true, false, true, false, true, false }, mutes);
		Ads.inst.ShowBannerAd();
		Assert.True(Ads.inst.bannerAdShown);
		Ads.inst.HideBannerAd();
		Assert.Equal("hidden", HZBannerAd.state);
		Ads.inst.ShowBannerAd();
		Ads.inst.DestroyBannerAd();
		Assert.False(Ads.inst.bannerAdShown);
		Assert.Equal("destroyed", HZBannerAd.state);
	}
}
