// The store, the game services, sharing, the social pages, consent, rating and analytics.
using System.IO;
using System.Linq;
using GameAnalyticsSDK;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class ServicesTests : GameTest
{
	/// <summary>
	/// The store product id of the remove-ads purchase, which the store is told is bought.
	/// </summary>
	const string NoAds = "com.telbetor.clumsyclimber.remove_ads";

	string Output
	{
		get { return output.ToString(); }
	}

	[Fact]
	public void NoAdsIsRefusedUnpaidAndBoughtOrRestoredWhenPaid()
	{
		Start();
		Run("call BuyNoAds");
		// Before the product is marked bought, the purchase is declined and nothing changes.
		Assert.Contains("PaymentDeclined", Output);
		Assert.False(gc.noAdsPurchased);
		UnityPurchasing.MarkBought(NoAds);
		Run("call BuyNoAds");
		Assert.True(gc.noAdsPurchased);
		Assert.True(Saved.noAdsPurchased);
		// A paid purchase is kept in memory and in the save, and the remove-ads button is hidden.
		Assert.False(Shown("OptionsScreen/NoAdsButton"));
		Start(RuntimePlatform.Android, () => Save(new SaveGame { CurrentLevel = 1 }));
		UnityPurchasing.MarkBought(NoAds);
		Climb(1);
		Lose();
		// On Android a loss shows the bottom banner until purchases are restored, which destroys
		// it.
		Assert.Equal("shown bottom", Heyzap.HZBannerAd.state);
		Run("call RestorePurchases");
		Assert.True(gc.noAdsPurchased);
		Assert.Equal("destroyed", Heyzap.HZBannerAd.state);
		Assert.False(Shown("OptionsScreen/RestorePurchase"));
	}

	[Fact]
	public void ScoresGoToTheLeaderboardsAfterTheFirstLoss()
	{
		Start();
		Climb(10);
		Lose();
		Engine.Frame();
		// After the first loss, both the best score of 10 and the level of 1 are reported to the
		// leaderboards.
		Assert.Equal(10, Social.scores["com.telbetor.clumsyclimber.bestscores"]);
		Assert.Equal(1, Social.scores["com.telbetor.clumsyclimber.level"]);
		Run("call ShowLeaderboards");
		Assert.Contains("Social::ShowLeaderboardUI com.telbetor.clumsyclimber.bestscores: 10", Output);
	}

	[Fact]
	public void FailedSignInOnAndroidDropsTheGameServices()
	{
		Start(RuntimePlatform.Android, () => Social.refuseSignIn = true);
		Climb(1);
		Lose();
		Engine.Frame();
		// When sign-in is refused on Android, the game services object is removed, so the
		// leaderboards never open.
		Assert.False(GameServices.inst);
		Run("call ShowLeaderboards");
		Assert.DoesNotContain("Social::ShowLeaderboardUI", Output);
	}

	[Fact]
	public void ShareWritesThePictureAndSendsTheScore()
	{
		Start(RuntimePlatform.Android);
		Climb(3);
		Run("call Share");
		byte[] png = File.ReadAllBytes(Path.Combine(Application.persistentDataPath, "SharingPic.png"));
		// The saved picture starts with the standard PNG signature bytes.
		Assert.Equal(new byte[] { 137, 80, 78, 71 }, png.Take(4));
		Assert.Contains("I scored 3 points in #ClumsyClimber ! Can you beat my score? https://play.google.com/store/apps/details?id=com.telbetor.clumsyclimber", Output);
		Assert.Contains("SharingPic.png", Output);
		Assert.Contains("image/png", Output);
	}

	[Fact]
	public void ShareSendsTextOnlyFromAndroidApi26AndThePictureWhenTheVersionIsUnknown()
	{
		Start(RuntimePlatform.Android);
		// From Android API level 26 the share sends text only. An unknown version still sends the
		// picture.
		SystemInfo.operatingSystem = "Android OS 8.0.0 / API-26 (OPR6)";
		Run("call Share");
		Assert.Contains("text/html", Output);
		Assert.DoesNotContain("image/png", Output);
		SystemInfo.operatingSystem = "Android";
		Run("call Share");
		Assert.Contains("image/png", Output);
	}

	[Fact]
	public void SocialPageOpensTheAppThenTheWebUnlessTheAppTookFocus()
	{
		Start();
		Run("call OpenTelbetorFacebook", "wait 1");
		// The app link opens first. After a second with no pause, the web page opens as well.
		Assert.Contains("Application::OpenURL fb://profile/000000000000000", Output);
		Assert.Contains("Application::OpenURL https://www.facebook.com/telbetorgames", Output);
		Run("call OpenTelbetorInstagram", "pause true", "wait 1");
		Assert.Contains("Application::OpenURL instagram://user?username=telbetor", Output);
		// Pausing within that second means the app took focus, so the web page is never opened.
		Assert.DoesNotContain("Application::OpenURL https://www.instagram.com/telbetor/", Output);
	}

	[Fact]
	public void ConsentIsAwaitedInTheFirstSessionAndStartsOrStopsAnalytics()
	{
		Start(before: () => TelbetorPromo.countryGdpr = true);
		// In a consent region, analytics waits for an answer and records nothing before it.
		Assert.Empty(GameAnalytics.events);
		Run("call ShowGdprConsentDialog", "consent yes");
		Assert.Equal(new[] { "initialize" }, GameAnalytics.events);
		Climb(1);
		Lose();
		Run("call ShowGdprConsentDialog", "consent no");
		Assert.Contains("HeyzapAds::SetGdprConsent False", Output);
		// A refusal is passed on to the ad SDK and removes the analytics object.
		Assert.False(GameObject.Find("GameAnalytics"));
		Run("call Restart");
		// Analytics still records two events after the restart.
		Assert.Equal(2, GameAnalytics.events.Count);
	}

	[Fact]
	public void RateGameOpensTheStoreUnlessSoft()
	{
		Start();
		Run("call RateGame true");
		// A soft rating request opens no URL. Only the plain call opens the store page.
		Assert.DoesNotContain("OpenURL", Output);
		Run("call RateGame");
		Assert.Contains("Application::OpenURL https://play.google.com/store/apps/details?id=com.telbetor.clumsyclimber", Output);
	}

	[Fact]
	public void AnalyticsRecordsTheProgression()
	{
		Start();
		Climb(4);
		Lose();
		// A run records initialize, a start and a completion that carries the score of 4.
		Assert.Equal(new[] { "initialize", "progression Start game", "progression Complete game 4" }, GameAnalytics.events);
	}
}
