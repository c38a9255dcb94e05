/*
 * Runs one climbing level scene from tap to result. Awake loads the saved progress from
 * PlayerPrefs and may switch to the scene for the current level. Start finds the overlay screens
 * and spawns the first level pattern. Update turns taps into player moves and spawns further
 * patterns ahead of the camera. A round moves through the States values start, play, then win,
 * revive or gameover; Win, ShowReviveScreen, Revive and Lose switch screens, pay coins, report
 * scores and then call ManageAdsAndButtons, which picks between a watch-video button, an
 * interstitial, a promo square and a gift button using static counters that survive scene reloads.
 * Save rebuilds a SaveGame from the instance fields every time, so any value that must persist has
 * to be written into those fields first.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using GameAnalyticsSDK;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
using System;
using UnityEngine.Purchasing;

public class GameController : MonoBehaviour
{
	private const bool GIF_SHARING_ENABLED = false;
	private const bool SCREENSHOT_SHARING_ENABLED = false;
	private const string SHARE_TEXT = "OMG! I scored {0} points in #ClumsyClimber ! Can you beat my score? {1}";

	private const string HEYZAP_PUBLISHER_ID = "YOUR_HEYZAP_PUBLISHER_ID";

	private const string TENJIN_API_KEY = "YOUR_TENJIN_API_KEY";

	private const string PRODUCT_ID_NO_ADS = "com.telbetor.clumsyclimber.remove_ads";


	private const string GP_LICENSE_KEY = "YOUR_GOOGLE_PLAY_LICENSE_KEY";

	private const string IOS_LEADERBOARD_KEY_HIGHSCORE = "com.telbetor.clumsyclimber.bestscores";

	private const string IOS_LEADERBOARD_KEY_LEVEL = "com.telbetor.clumsyclimber.level";

	private const string ANDROID_LEADERBOARD_KEY_HIGHSCORE = "YOUR_ANDROID_LEADERBOARD_ID_HIGHSCORE";

	private const string ANDROID_LEADERBOARD_KEY_LEVEL = "YOUR_ANDROID_LEADERBOARD_ID_LEVEL";

	private const string APPSTORE_GAME_LINK = "https://itunes.apple.com/app/clumsy-climber/id0000000000";

	private const string GOOGLEPLAY_GAME_LINK = "https://play.google.com/store/apps/details?id=com.telbetor.clumsyclimber";

	private const string TELBETOR_FACEBOOK_IOS_URL = "fb://profile/000000000000000";

	private const string TELBETOR_FACEBOOK_ANDROID_URL = "fb://page/000000000000000";

	private const string TELBETOR_FACEBOOK_WEB_URL = "https://www.facebook.com/telbetorgames";

	private const string TELBETOR_INSTAGRAM_IOS_URL = "instagram://user?username=telbetor";

	private const string TELBETOR_INSTAGRAM_ANDROID_URL = "instagram://user?username=telbetor";

	private const string TELBETOR_INSTAGRAM_WEB_URL = "https://www.instagram.com/telbetor/";

	private const string SCREENSHOT_IMAGE_NAME = "screenshot.png";

	private const string SHARE_IMAGE_NAME = "SharingPic";

	/// <summary>
	/// Used as a modulus on gameOversCount in ManageAdsAndButtons, so the watch-video button
	/// appears when the count is 0, 3, 6 and so on.
	/// </summary>
	private const int REWARDED_VIDEO_PROMPT_FREQUENCY = 3;

	/// <summary>
	/// An interstitial needs at least this many finished rounds since the last ad
	/// (playCountWithoutWatchingAds)...
	/// </summary>
	private const int INTERSTITIAL_AD_FREQUENCY = 2;

	/// <summary>
	/// ...and at least this many seconds of Time.time since lastAdShowTime; both are reset together
	/// when an interstitial is chosen.
	/// </summary>
	private const float INTERSTITIAL_AD_TIMEOUT = 50f;

	/// <summary>
	/// The promo square is offered on gameovers whose count divides by 5, and only if no other ad
	/// or video button was chosen for that screen.
	/// </summary>
	private const int TELBETOR_THUMBNAIL_FREQUENCY = 5;

	/// <summary>
	/// Counted against the static gameOversCount; the rate prompt is attempted once and the flag is
	/// then saved.
	/// </summary>
	private const int GAMEOVERS_TO_RATE_GAME_ATTEMPT = 10;

	/// <summary>
	/// The first gift button needs this many rounds without a gift, as long as no gift has been
	/// consumed yet.
	/// </summary>
	private const int FIRST_GIFT_PROMPT = 6;

	/// <summary>
	/// After at least one gift has been consumed, each later gift needs this many rounds since the
	/// last one.
	/// </summary>
	private const int GIFT_PROMPT_FREQUENCY = 15;

	private const int COINS_START_AMOUNT = 50;

	/// <summary>
	/// Level 1 target; Awake adds 25 per later level, so level 3 needs 100.
	/// </summary>
	private const int FIRST_LEVEL_TARGET_SCORE = 50;

	/// <summary>
	/// Minimum score climbed since the last jump pattern before LoadPattern may insert another one
	/// at random.
	/// </summary>
	private const int MIN_SCORE_BETWEEN_JUMPS = 50;

	/// <summary>
	/// Below this score ShowReviveScreen skips the offer and goes straight to Lose.
	/// </summary>
	private const int MIN_SCORE_TO_REVIVE = 15;

	public enum States { start, play, gameover, revive, win};
	[HideInInspector]
	public States State;

	[HideInInspector]
	public Player player;

	[HideInInspector]
	public MarkerBest MarkerBest;

	[HideInInspector]
	public AudioManager am;

	[HideInInspector]
	public int targetScore = 0;

	public string nextScene;

	public LevelPart FirstPattern;

	[HideInInspector]
	public SaveGame loadedData;

	/// <summary>
	/// Loaded from the save, and incremented by Win before Save, so the next Awake picks the next
	/// level's scene.
	/// </summary>
	[HideInInspector]
	public uint currentLevel = 1;

	[HideInInspector]
	public GameObject canvas;

	[HideInInspector]
	public float highScore;

	/// <summary>
	/// Set by Revive; ShowReviveScreen refuses a second revive while it is true.
	/// </summary>
	[HideInInspector]
	public bool revived = false;

	/// <summary>
	/// Extra ledge that Revive turns on and moves under the player's raised right hand.
	/// </summary>
	[HideInInspector]
	public GameObject ledgeSave;

	/// <summary>
	/// Static, so the count survives scene reloads. Win and Lose increment it, and it is reset when
	/// a rewarded video completes or an interstitial is chosen.
	/// </summary>
	public static int playCountWithoutWatchingAds = 0;

	/// <summary>
	/// Compared against Time.time. It starts at 0, so the first interstitial cannot come before 50
	/// seconds of play time.
	/// </summary>
	public static float lastAdShowTime = 0;

	//defines when the last gift prompted
	public static int playCountWithoutConsumingGifts = 0;

	//defines if the "Rate" pop-up has been presented to the user
	private bool rateGameProposalWasShown = false;

	/// <summary>
	/// Incremented only by Lose, never by Win, so it drives the video, promo and rate decisions
	/// across scenes.
	/// </summary>
	public static int gameOversCount = 0;

	//consumed gifts during the current game session
	private int consumedGiftsCount = 0;

	//sessions created for current player
	//it is needed in case of 1st session
	//in that case ads and analytics are not initialized until GDPR this is accepted
	private static int sessionsCount = 0;

	[HideInInspector]
	public bool noAdsPurchased = false;

	//pre-defined gifts from which the one gift is selected according to sessions count
	private readonly int[] GIFTS = { 125, 110, 95, 80, 65, 50 };

	//additional patterns from external bundle
	public GameObject[] additionalPatterns = new GameObject[0];

	//screens
	private GameObject GameoverScreen;

	private GameObject WelcomeScreen;

	private GameObject PlayScreen;

	private GameObject WinScreen;

	private GameObject ShopScreen;

	private GameObject OptionsScreen;

	private GameObject ReviveScreen;

	//buttons
	private Button restartButton;

	//other
	private GameObject[] patterns;

	private Text scoreText;

	private Text coinsText;

	private Text coinsShopText;

	private Text coinsWelcomeText;

	private Slider scoreSlider;

	/// <summary>
	/// World position where the next pattern is spawned, moved to each pattern's FinishPoint.
	/// Vector3.zero means a pattern had no FinishPoint, and Update then stops spawning.
	/// </summary>
	private Vector3 nextPatternStart = new Vector3(0, 1, 1);

	/// <summary>
	/// Score at which the last jump pattern was placed; LoadPattern uses it to space jump patterns
	/// apart.
	/// </summary>
	int lastJump = 0;

	private LevelSettings settings;

	//some Unity objects must have DontDestroyOnLoad
	//GameObject must be created only once, so lets use that flag not to create it again on next GameController.Awake()
	private static bool isGameInitialized = false;

	//GameAnalytics can be initialized only once
	private static bool hasGameAnalyticsInitializeBeenCalled = false;
	//we keep GaemAnalyticsGO to detach it in case of GDPR revoke
	private static GameObject gameAnalyticsGO;

	//how many times the app has been switching focus
	private int applicationFocusChangesCount = 0;

	private float lastScreenshotCaptureTime;

	/// <summary>
	/// Holds the revive countdown tween, so a choice made on the revive screen can kill it before
	/// its OnComplete calls Lose.
	/// </summary>
	private Tweener tweener;

	/// <summary>
	/// Ordered item names. UnlockCloth unlocks the entry after the last unlocked one, and equal
	/// counts with the unlocked lists mean every item is owned.
	/// </summary>
	public List<string> HatList;
	public List<string> BackList;

	int score = 0;
	/// <summary>
	/// Setting the same value is a no-op. Larger values are clamped to targetScore, so with a
	/// target of 75, setting 80 stores and shows 75. The text and slider are refreshed on each
	/// change.
	/// </summary>
	public int Score
	{
		get { return score; }
		set
		{
			if (score == value)
				return;
			score = value;
			if (score > targetScore)
				score = targetScore;
			scoreText.text = score.ToString();
			scoreSlider.value = score;
		}
	}

	int coins = 0;
	/// <summary>
	/// The setter needs the screen and text references that Start finds. Load therefore writes the
	/// backing field, and Start assigns Coins = coins once those references exist.
	/// </summary>
	public int Coins
	{
		get { return coins; }
		set
		{
			var delta = coins - value;
			coins = value;
			// Keeps the random-unlock button and the bouncing shop icon in step with whether the
			// balance covers one item.
			ShopScreen.transform.Find("UnlockRandom").GetComponent<Button>().interactable = (Coins >= SelectCloth.ClothPrice);
			if (Coins >= SelectCloth.ClothPrice)
				WelcomeScreen.transform.Find("Shop").GetComponent<Animator>().Play("JumpingShop");
			else
				WelcomeScreen.transform.Find("Shop").GetComponent<Animator>().StopPlayback();
			// Changes larger than 10 coins are tweened over 0.5 s with DOText; smaller ones are
			// written at once. A level reward of 10 is therefore shown instantly.
			if (Mathf.Abs(delta) > 10)
			{
				coinsText.DOText(coins.ToString(), 0.5f);
				coinsShopText.DOText(coins.ToString(), 0.5f);
				coinsWelcomeText.DOText(coins.ToString(), 0.5f);
			}
			else
			{
				coinsText.text = coins.ToString();
				coinsShopText.text = coins.ToString();
				coinsWelcomeText.text = coins.ToString();
			}

		}
	}

	void Awake()
	{
		// Caps the frame rate at 60.
		Application.targetFrameRate = 60;
		Load();
		// Scene 0 is excluded from the level scenes. With 5 scenes in the build, levels 1–4 map to
		// scene_1–scene_4, level 4 gives 4 % 4 = 0 and becomes scene_4, and level 5 wraps back to
		// scene_1.
		int currScene = (int)currentLevel % (SceneManager.sceneCountInBuildSettings - 1);
		//don't count scene0 for levels
		if (currScene == 0)
		{
			currScene = SceneManager.sceneCountInBuildSettings - 1;
		}
		string currSceneName = "scene_" + currScene;
		Debug.Log("currentLevel: " + currentLevel + ", currScene: " + currSceneName);
		// The entry scene always forwards to the level scene.
		if (SceneManager.GetActiveScene().name == "scene_0")
		{
			SceneManager.LoadScene(currSceneName);
		}

		//TelbetorPromo must have OnGdprConsentChanged callback set in any case to support promos
		TelbetorPromo.OnGdprConsentChanged = OnGdprConsentChange;

		//calls in GameController::Awake() are done once per whole game session, not per scene
		if (!isGameInitialized)
		{
			// loadedData is never null after Load, so a first run gives session 1.
			sessionsCount = loadedData.sessionsCount + 1;
			if (!noAdsPurchased)
			{
				// The promo request is skipped when No Ads has been bought.
				TelbetorPromo.RequestTelbetorPromo();
			}

			// Runs only once per process, guarded by isGameInitialized; later scene changes come
			// from NextLevel and Restart.
			SceneManager.LoadScene(currSceneName);

			//if current country support GDPR and GDPR concent is not accepted yet,
			//do not start Analytics and Tenjin in the first session
			//they will be initialized in GameController::OnGdprConsentChange()
			if (TelbetorPromo.IsTelbetorCountryGdpr() && !TelbetorPromo.IsTelbetorGdprOptin() && sessionsCount == 1)
			{
				Debug.Log("GameController::Awake in scene_0, skip Ads and Tenjin setup due to GDPR consent");
			} else
			{
				SetupTenjin();
				SetupGameAnalytics();
			}

			// Static, so this block runs once per process even though Awake runs in every scene.
			isGameInitialized = true;
		}
		// For example, level 4 gives 50 + 3 * 25 = 125.
		targetScore = FIRST_LEVEL_TARGET_SCORE + ((int)currentLevel - 1) * 25;
	}

	// Use this for initialization
	void Start()
	{
		// Every level scene must contain a LevelSettings object, which supplies the next scene
		// name, the first pattern and the extra patterns.
		settings = FindObjectOfType<LevelSettings>();
		nextScene = settings.nextScene;
		FirstPattern = settings.FirstPattern;
		additionalPatterns = settings.additionalPatterns;
		am = FindObjectOfType<AudioManager>();
		// Applies the saved mute flag before the ambient track starts.
		am.SwitchMute(loadedData.muted);
		am.Play("Ambient");

		// initialize callbacks for audio mute
		Ads.inst.OnAudioMuteSwitch = OnMuteChangeAttempt;
		// Both callbacks are reassigned in every scene so that they point at this scene's
		// controller.
		TelbetorPromo.OnAudioMuteSwitch = OnMuteChangeAttempt;


		player = FindObjectOfType<Player>();
		MarkerBest = FindObjectOfType<MarkerBest>();
		// Needs a "Common" object with an inactive-capable child named "LedgeSave"; Revive turns
		// it on.
		ledgeSave = GameObject.Find("Common").transform.Find("LedgeSave").gameObject;

		canvas = GameObject.Find("CanvasOverlay");
		WelcomeScreen = canvas.transform.Find("WelcomeScreen").gameObject;
		PlayScreen = canvas.transform.Find("PlayScreen").gameObject;
		GameoverScreen = canvas.transform.Find("GameOverScreen").gameObject;
		WinScreen = canvas.transform.Find("WinScreen").gameObject;
		ShopScreen = canvas.transform.Find("ShopScreen").gameObject;
		OptionsScreen = canvas.transform.Find("OptionsScreen").gameObject;
		ReviveScreen = canvas.transform.Find("ReviveScreen").gameObject;
		GameObject[] levelsResource = Resources.LoadAll<GameObject>("Levels");
		// From the level equal to the scene count onward, the "AddLevels" resources replace the
		// scene's own extra patterns.
		if (currentLevel >= SceneManager.sceneCountInBuildSettings)
		{
			additionalPatterns = Resources.LoadAll<GameObject>("AddLevels");
		}
		// The pool is the "Levels" resources followed by the extra patterns. LoadPattern draws
		// only from the front part of the pool, and that part grows with the level.
		patterns = new GameObject[levelsResource.Length + additionalPatterns.Length];
		levelsResource.CopyTo(patterns, 0);
		additionalPatterns.CopyTo(patterns, levelsResource.Length);
		// Spawns the scene's fixed first pattern at the start position. Inside LoadPattern a
		// pattern named "level_jump" also records lastJump.
		LoadPattern(FirstPattern);

		scoreText = PlayScreen.transform.Find("PlayScoreText").GetComponent<Text>();
		scoreSlider = PlayScreen.transform.Find("Slider").GetComponent<Slider>();
		// Must follow Awake's targetScore so that a full slider means a finished level.
		scoreSlider.maxValue = targetScore;

		// The best-score marker is placed only when a best score exists.
		if (this.highScore > 0)
			MarkerBest.Init(this.highScore);

		coinsText = PlayScreen.transform.Find("MoneyPanel/MoneyCount").GetComponent<Text>();
		coinsShopText = ShopScreen.transform.Find("MoneyPanel/MoneyCount").GetComponent<Text>();
		coinsWelcomeText = WelcomeScreen.transform.Find("MoneyPanel/MoneyCount").GetComponent<Text>();
		// Levels after the first start without the tap prompt.
		if (currentLevel > 1)
			WelcomeScreen.transform.Find("TapToStart").gameObject.SetActive(false);

		//IAP
		Purchaser.OnPurchaseSuccess = PurchaseSuccessHandler;
		// Purchase and game-services results come back through these static callbacks.
		Purchaser.OnPurchaseFail = PurchaseFailHandler;
		GameServices.OnAuthenticationProcessed = OnGameServicesInitialized;
		if (noAdsPurchased)
		{
			HideNoAdsButton();
		}

		//GDPR, available only in some countries
		Transform optionsGdprConsentButton = OptionsScreen.transform.Find("GDPRButton");
		// The consent button is shown only where the promo class reports a consent country.
		// ShowOptions later hides it again.
		if (optionsGdprConsentButton != null)
		{
			optionsGdprConsentButton.gameObject.SetActive(TelbetorPromo.IsTelbetorCountryGdpr());
		}

		//UI
		GameoverScreen.transform.Find("GifPlayer").gameObject.SetActive(false);
		GameObject giftButton = GameoverScreen.transform.Find("Gift").gameObject;
		// The gift button starts hidden; ManageAdsAndButtons may show it on a gameover.
		if (giftButton)
		{
			giftButton.SetActive(false);
		}
		// Only the welcome screen is visible at start; Update leaves it on the first tap outside
		// the UI.
		WelcomeScreen.SetActive(true);
		PlayScreen.SetActive(false);
		GameoverScreen.SetActive(false);
		WinScreen.SetActive(false);
		ShopScreen.SetActive(false);
		OptionsScreen.SetActive(false);
		ReviveScreen.SetActive(false);

		// Reassigning the loaded value runs the setter, which fills all three coin labels and sets
		// the shop button state.
		Coins = coins;
		// Level labels are localized; the next-level label shows currentLevel + 1.
		PlayScreen.transform.Find("Slider/Level").GetComponent<Text>().text = "关卡" + currentLevel.ToString();
		PlayScreen.transform.Find("Slider/LevelNext").GetComponent<Text>().text = "关卡" + (currentLevel + 1).ToString();
		WinScreen.transform.Find("LevelComplete").GetComponent<Text>().text = "关卡" + currentLevel.ToString() + " 完成!";

		// The progression start is sent only if analytics was initialized, which may have been
		// skipped for consent reasons.
		if (hasGameAnalyticsInitializeBeenCalled)
		{
			GameAnalytics.NewProgressionEvent(GAProgressionStatus.Start, "game");
		}

		// Dresses the player from the saved item names.
		SelectCloth.WearHat(SelectCloth.FindHatByName(loadedData.Hat));
		SelectCloth.WearBack(SelectCloth.FindBackByName(loadedData.Back));

		canvas.transform.Find("NewItemOverlay").Find("UnlockText").GetComponent<Text>().text = "获取金币!";
		canvas.transform.Find("NewItemOverlay").Find("AwesomeButton").GetChild(0).GetComponent<Text>().text = "太棒了!";
	}

	//removes no ads purchase buttons from out managed UI
	private void HideNoAdsButton()
	{
		//remove the button from Optins panel
		if (OptionsScreen != null)
		{
			// Runs at Start when No Ads is owned, and again from PurchaseSuccessHandler right
			// after buying it.
			Transform removeAdsButton = OptionsScreen.transform.Find("NoAdsButton");
			if (removeAdsButton != null && noAdsPurchased)
			{
				removeAdsButton.gameObject.SetActive(false);
				//reallocate Restore Purchases button instead of NoAdsButton
				Transform restorePurchases = OptionsScreen.transform.Find("RestorePurchase");
				if (restorePurchases != null)
				{
					// The restore button takes the place of the hidden No Ads button.
					restorePurchases.position = removeAdsButton.position;
				}
				//for some unknown reason Restore Purchases appears on Android (both Debug/Release version) after purchasing NoAds
				//it should be removed for Android
				if (Application.platform == RuntimePlatform.Android)
				{
					restorePurchases.gameObject.SetActive(false);
				}
			}
		}
	}

	/*Ads*/
	private void SetupAds()
	{
		Debug.Log("GameController::SetupAds()");
		// Consent is passed before Init, so the ad network starts with the current choice.
		Ads.inst.SetGdprConsent(TelbetorPromo.IsTelbetorGdprOptin());
		Ads.inst.Init(HEYZAP_PUBLISHER_ID);
		// The banner is requested only without No Ads, and only if no banner is already up.
		if (!noAdsPurchased && !Ads.inst.bannerAdShown)
		{
			Ads.inst.ShowBannerAd("bottom");
		}
	}
	public void ShowAdsTestSuit()
	{
		Ads.inst.ShowTestSuite();
	}
	public void ShowRewardedVideoForCoins()
	{
		// Fixed payout, granted only when the video reports Complete.
		int reward = 50;

		Ads.inst.ShowRewardedAd((RewardedAdResult status) =>
		{
			if (status == RewardedAdResult.Complete)
			{
				this.Coins += reward;
				am.Play("manycoins");
				ShowRewardOverlay(reward);
				// A watched video counts as an ad for interstitial pacing, and the coins are saved
				// at once.
				GameController.playCountWithoutWatchingAds = 0;
				GameController.lastAdShowTime = Time.time;
				this.Save();
				Debug.Log("Rewarded ad shown, reward: " + reward);
			}
			else
			{
				Debug.Log("Rewarded ad failed, status: " + status);
			}
		});
	}

	//interstitial ads - only if game is not revived (shown after revive-replies)
	//rewarded videos only shown at win/lose screen - rewarded videos for boosts are shown during each round
	public void ManageAdsAndButtons()
	{

		// Ads and game services are set up lazily here, on the first win or gameover, not at
		// launch.
		if (!Ads.inst.isInitialized)
		{
			SetupAds();
		}

		if (GameServices.inst == null)
		{
			SetupGameServices();
		}

		GameObject watchVideoButton = null;
		// Only the win and gameover screens have a watch-video button; in other states it stays
		// null and no video button decision is made.
		if (State == States.win)
		{
			watchVideoButton = WinScreen.transform.Find("WatchVideo").gameObject;
		}
		if (State == States.gameover)
		{
			watchVideoButton = GameoverScreen.transform.Find("WatchVideo").gameObject;
		}

		if (watchVideoButton != null)
		{
			// The button is hidden first, then re-enabled only if this round qualifies.
			watchVideoButton.SetActive(false);
		}

		//check interstitial ad frequency
		bool interstitialAdShown = false;

		//it's better to show rewarded getCoins video not at every win/lose, hide it in 2 of 3 cases
		bool showRewardedVideoAdButton = false;

		if (watchVideoButton != null)
		{
			// Uses the static gameOversCount, so a win right after a qualifying gameover shows the
			// button again because the count is unchanged.
			showRewardedVideoAdButton = (gameOversCount) % REWARDED_VIDEO_PROMPT_FREQUENCY == 0;
			watchVideoButton.SetActive(showRewardedVideoAdButton);
		}

		// Seconds since the last rewarded video or interstitial, both measured on Time.time.
		float timeSpentFromLastAdShow = Time.time - lastAdShowTime;
		Debug.Log("GameController::ManageAdsAndButtons, show interstitial? playCountWithoutWatchingAds=" + playCountWithoutWatchingAds + ", timeSpentFromLastAdShow=" + timeSpentFromLastAdShow);
		// For example, after 2 rounds and 60 s with no video button, an interstitial is chosen;
		// after 2 rounds but only 30 s, none is.
		if (
			!showRewardedVideoAdButton
			&&
			(
			//frequency is satisfied and no interstitial were shown for a while
			playCountWithoutWatchingAds >= INTERSTITIAL_AD_FREQUENCY && timeSpentFromLastAdShow >= INTERSTITIAL_AD_TIMEOUT)
			)
		{

			// Counters are reset even when No Ads is owned, so pacing runs the same way whether or
			// not ads are shown.
			playCountWithoutWatchingAds = 0;
			lastAdShowTime = Time.time;
			//display interstitial video
			if (!noAdsPurchased)
			{
				Ads.inst.ShowInterstitialAd();
				interstitialAdShown = true;
			}
		}

		//load or update ketchhappSquare promo for the next show
		if (gameOversCount == 1 || gameOversCount % 6 == 0)
		{
			// The promo square is refetched on the first gameover and on every sixth one.
			Debug.Log("GameController::ManageAdsAndButtons, TelbetorPromo.FetchTelbetorSquare()");
			TelbetorPromo.FetchTelbetorSquare();
		}

		//shows up a promo if any Ads are not shown and promo itself is loaded
		if (!noAdsPurchased && State == States.gameover && !showRewardedVideoAdButton && !interstitialAdShown && (gameOversCount % TELBETOR_THUMBNAIL_FREQUENCY == 0))
		{
			Debug.Log("GameController::ManageAdsAndButtons, TelbetorPromo.ShowTelbetorSquare()");
			// Positions are divided by the display scale factor, placing the square at three
			// quarters of the width and one quarter of the height.
			var currentDisplayScale = DeviceDisplay.scaleFactor;
			TelbetorPromo.ShowTelbetorSquare(Screen.width / 4.0f * 3.0f / currentDisplayScale, Screen.height / 4.0f / currentDisplayScale);
		}

		//manage gift promo on the gameover screen, but not when the rewarded video button is shown
		if (State == States.gameover && !showRewardedVideoAdButton)
		{
			//show the first gift after X sessions, then the gift will be shown every Y sessions after the last shown gift
			if ((consumedGiftsCount == 0 && playCountWithoutConsumingGifts >= FIRST_GIFT_PROMPT) ||
				(consumedGiftsCount > 0 && playCountWithoutConsumingGifts >= GIFT_PROMPT_FREQUENCY))
			{
				// The button is shown here; ConsumeGift hides it and resets the counter.
				GameObject giftButton = GameoverScreen.transform.Find("Gift").gameObject;
				if (giftButton)
				{
					giftButton.SetActive(true);
				}
			}
		}
	}

	/*Tenjin: Developer tool for attribution and free analytics, https://www.tenjin.io*/
	private void SetupTenjin()
	{
	}

	private void TrackPurchasesToTenjin(PurchaseEventArgs purchaseEventArgs)
	{
	}

	void OnApplicationPause(bool pauseStatus)
	{
		// Counts pauses and resumes, so OpenAppOrPage can tell whether opening an app URL left the
		// game.
		applicationFocusChangesCount += 1;
		if (pauseStatus == false)
		{
			SetupTenjin();
		}
	}
	private void OnGdprConsentChange(bool optin)
	{
		Debug.Log("GameController::OnGdprConsentChange(), optin: " + optin);
		//track the same way as in GameController::Awake(), but throger here only if everything was NOT initialized
		if (Ads.inst.isInitialized)
		{
			// Consent reaches the ad network here only if it is already initialized; otherwise
			// SetupAds passes it at init time.
			Ads.inst.SetGdprConsent(optin);
		}
		SetupTenjin();

		if (optin)
		{
			// GameAnalytics can be initialized only once. The flag stops a second setup unless a
			// revoke has cleared it.
			if (!hasGameAnalyticsInitializeBeenCalled)
			{
				SetupGameAnalytics();
			}
		}
		else
		{
			// On revoke the analytics object is destroyed and the flag cleared. Every analytics
			// event in this class checks that flag, and a later opt-in initializes analytics
			// again.
			Destroy(gameAnalyticsGO);
			hasGameAnalyticsInitializeBeenCalled = false;
		}
	}
	public void ShowGdprConsentDialog()
	{
		Debug.Log("GameController::ShowGdprConsentDialog()");
		TelbetorPromo.OpenTelbetorGdprWindow();
	}


	/*InApp purchases*/
	private void SetupPurchases()
	{
		Debug.Log("GameController::SetupPurchases");

		// The same product ID is used on every platform.
		Purchaser.productIDNonConsumable = PRODUCT_ID_NO_ADS;
		Purchaser.iosNoAdsProductId = PRODUCT_ID_NO_ADS;
		Purchaser.androidNoAdsProductId = PRODUCT_ID_NO_ADS;
		Purchaser.googlePlayLicenseKey = GP_LICENSE_KEY;

		// Creating the Purchaser component starts initialization; its result arrives through
		// Purchaser.OnInitializeCompleted.
		GameObject purchaser = new GameObject("Purchaser");
		purchaser.AddComponent<Purchaser>();
	}

	public void BuyNoAds()
	{
		Debug.Log("GameController::BuyNoAds: clicked");
		// With the store already initialized, the purchase starts at once; otherwise it waits for
		// initialization.
		if (Purchaser.inst != null && Purchaser.inst.IsInitialized())
		{
			Debug.Log("GameController::BuyNoAds: call Purchaser.inst.BuyNonConsumable");
			Purchaser.inst.BuyNonConsumable(Purchaser.productIDNonConsumable);
		}
		else
		{
			Debug.Log("GameController::BuyNoAds: Purchaser is not initialized, call SetupPurchases()");

			//next invokation (after BuyNonConsumable) must happen only in case of success init
			Action<bool> initCompleted = null;
			// The variable is declared first so the lambda can refer to itself and unsubscribe
			// after its first call, whether init succeeded or not.
			initCompleted = success =>
			{
				if (success)
				{
					Debug.Log("GameController::BuyNoAds: init succeeded, call Purchaser.inst.BuyNonConsumable");
					Purchaser.inst.BuyNonConsumable(Purchaser.productIDNonConsumable);
				}
				else
				{
					Debug.Log("GameController::BuyNoAds: init failed");
				}
				Purchaser.OnInitializeCompleted -= initCompleted;
			};
			// Subscribed before SetupPurchases, so a completion that fires at once is not missed.
			Purchaser.OnInitializeCompleted += initCompleted;

			//we want to invoke SetupPurchases only once, and we dont know when is the end of first SetupPurchases, so Purchaser.initializationInProgress helps us
			if (!Purchaser.initializationInProgress)
			{
				SetupPurchases();
			}
		}
	}

	public void RestorePurchases()
	{
		Debug.Log("GameController::RestorePurchases: clicked");
		// Same flow as BuyNoAds, but it restores purchases instead of buying.
		if (Purchaser.inst != null && Purchaser.inst.IsInitialized())
		{
			Debug.Log("GameController::RestorePurchases: call Purchaser.inst.RestorePurchases()");
			Purchaser.inst.RestorePurchases();
		}
		else
		{
			//for Android we can simply call TryRestorePurchasesIfNoPurchases() in Purchaser, it will retry if there are no purchases on init
			//https://docs.unity3d.com/Manual/UnityIAPSettingUp.html#restoringAndroid
			//
			//for iOS - not tested, so simply call restore again
			//if by any chance restore was called during second init process, it will be ignored due to Purchaser.initializationInProgress == true
			if (Application.platform == RuntimePlatform.Android)
			{
				// On Android no handler is attached; only initialization is started.
				if (!Purchaser.initializationInProgress)
				{
					SetupPurchases();
				}
			}
			else
			{
				Debug.Log("GameController::RestorePurchases: Purchaser is not initialized, call SetupPurchases()");

				//next invokation after Purchaser.inst.RestorePurchases() must happen only in case of success init
				Action<bool> initCompleted = null;
				initCompleted = success =>
				{
					if (success)
					{
						Debug.Log("GameController::RestorePurchases: init succeeded, call Purchaser.inst.RestorePurchases()");
						Purchaser.inst.RestorePurchases();
					}
					else
					{
						Debug.Log("GameController::RestorePurchases: init failed");
					}
					Purchaser.OnInitializeCompleted -= initCompleted;
				};
				Purchaser.OnInitializeCompleted += initCompleted;

				//we want to invoke SetupPurchases only once, and we dont know when is the end of first SetupPurchases, so Purchaser.initializationInProgress helps us
				if (!Purchaser.initializationInProgress)
				{
					SetupPurchases();
				}
			}
		}
	}

	/*Successfull purchase subscriber*/
	public void PurchaseSuccessHandler(PurchaseEventArgs purchaseArgs)
	{
		// Product IDs are compared ordinally, so only the exact No Ads ID is matched.
		string productId = purchaseArgs.purchasedProduct.definition.id;

		//check No Ads
		if (string.Equals(productId, Purchaser.productIDNonConsumable, StringComparison.Ordinal))
		{
			noAdsPurchased = true;
			//save the flag
			Save();

			//remove banners, ads are disabled in IAPs so they will not appear on Init anymore
			Ads.inst.DestroyBannerAd();
			// The flag is saved before the banner is removed and the buttons are hidden, so the
			// purchase persists even if a later step fails.
			HideNoAdsButton();

			TrackPurchasesToTenjin(purchaseArgs);
		}
		//will not be used, but just in case
		else
		{
			Debug.Log(string.Format("PurchaseSuccessHandler - Unrecognized product: '{0}'", productId));
		}
	}

	/*Failed purchase subscriber*/
	public void PurchaseFailHandler(Purchaser.FailureReason failureReason)
	{
	}

	/* Game services and leaders boards */
	private void SetupGameServices()
	{
		Debug.Log("GameController::SetupGameServices");

		GameObject gameServices = new GameObject("GameServices");
		gameServices.AddComponent<GameServices>();
	}

	private void OnGameServicesInitialized(bool success)
	{
		if (success)
		{
			// Both leaderboards are sent on sign-in; the score sent is the higher of the saved
			// best and the current round.
			GameServices.inst.SendScoreToLeaderboard(GetLeaderBoardId_HighScore(), Math.Max((int)highScore, Score));
			GameServices.inst.SendScoreToLeaderboard(GetLeaderBoardId_Level(), (int)currentLevel);
		}
	}

	//for iOS it shows our own implementation of gc_view_controller hide ingame and displays high scores for Level
	//for Android it displays Leaderboard and Achievement for the player
	public void ShowLeaderboards()
	{
		Debug.Log("GameController::ShowLeaderboards");

		//this button is displayed on multiple pop-ups in the game and we need to invoke gameServices.inst only if it was really initialized
		//I CANNOT use GameServices.inst.isInitialized, because GameServices.inst can destroy itself after Authentication is fail on Android
		if (GameServices.inst.IsInitialized())
		{
			// Leaderboards open only after the service reports it is initialized.
			GameServices.inst.ShowLeaderBoards();
		}
	}

	/// <summary>
	/// Every non-Android platform uses the iOS IDs.
	/// </summary>
	private string GetLeaderBoardId_HighScore()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			return ANDROID_LEADERBOARD_KEY_HIGHSCORE;
		}
		else
		{
			return IOS_LEADERBOARD_KEY_HIGHSCORE;
		}
	}
	private string GetLeaderBoardId_Level()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			return ANDROID_LEADERBOARD_KEY_LEVEL;
		}
		else
		{
			return IOS_LEADERBOARD_KEY_LEVEL;
		}
	}

	public void Share()
	{
		// Every platform except iPhone gets the Google Play link in the share text.
		string link = Application.platform != RuntimePlatform.IPhonePlayer ? GOOGLEPLAY_GAME_LINK : APPSTORE_GAME_LINK;
		string text = string.Format(SHARE_TEXT, this.Score, link);
		Debug.Log("GameController::Share(), message: " + text);

		// Re-encodes the bundled share image to PNG and writes it to persistent storage on every
		// share, so NativeShare receives a file path.
		byte[] bytes = (Resources.Load(SHARE_IMAGE_NAME) as Texture2D).EncodeToPNG();
		string filePath = Path.Combine(Application.persistentDataPath, SHARE_IMAGE_NAME+".png");
		File.WriteAllBytes(filePath, bytes);

		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			NativeShare.Share(text, filePath, null, string.Empty, "text/html", false, "Select sharing app");
		}
		else if (Application.platform == RuntimePlatform.Android)
		{
			int requiredAPIVersion = 26;
			int androidAPIVersion = 0;
			string operatingSystem = SystemInfo.operatingSystem;
			try
			{
				// Reads the two characters after "API-" in the OS string, so "... API-28 ..."
				// gives 28. If the marker is missing, IndexOf returns -1 and the read starts at
				// index 3; any parse failure leaves 0.
				androidAPIVersion = System.Convert.ToInt32(operatingSystem.Substring(operatingSystem.IndexOf("API-") + 4, 2));
			}
			catch (System.Exception)
			{
				Debug.Log("GameController::Share(), cant parse operatingSystem: " + operatingSystem);
			}

			// Below API 26, including an unparsed version, the image file is attached; from 26 on,
			// only text is shared.
			if (androidAPIVersion < requiredAPIVersion)
			{
				NativeShare.Share(text, filePath, "", "", "image/png", true, "");
			}
			else
			{
				NativeShare.Share(
					text,
					null,
					null,
					string.Empty,
					"text/html",
					false,
					"Select sharing app");
			}
		}
	}

	public void MakeScreenshot()
	{
	}

	private IEnumerator CRcaptureScreenshot()
	{
		// ReadPixels must wait for the end of the frame, when rendering has finished.
		yield return new WaitForEndOfFrame();
		
		if (screenshotTexture == null)
		{
			// Created once at screen size and kept in a static field, so later captures reuse it.
			screenshotTexture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
		}

		screenshotTexture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
	}

	private static Texture2D screenshotTexture;

	/*Hoorray! You just got a present!*/
	public void ConsumeGift()
	{
		playCountWithoutConsumingGifts = 0;
		// For example, a player who has consumed 2 gifts gets GIFTS[2] = 95 coins.
		int reward = GIFTS[Math.Min(consumedGiftsCount, GIFTS.Length - 1)];
		this.Coins += reward;
		// The counter is saved, so the gift amounts keep falling across launches.
		consumedGiftsCount += 1;
		am.Play("manycoins");
		ShowRewardOverlay(reward);
		this.Save();
		//hide the button for the current gameover screen
		GameObject giftButton = GameoverScreen.transform.Find("Gift").gameObject;
		if (giftButton != null)
		{
			giftButton.SetActive(false);
		}
	}

	public void RateGame(bool onlySoftAttempt = false)
	{
		Debug.Log("GameController::RateGame(), onlySoftAttempt=" + onlySoftAttempt);
		// A soft attempt only logs; only a direct call opens the Google Play page.
		if (!onlySoftAttempt)
		{
			Application.OpenURL(GOOGLEPLAY_GAME_LINK);
		}
	}

	void SetupGameAnalytics()
	{
		Debug.Log("GameController::SetupGameAnalytics()");
		// Each call creates a new analytics object. Awake and OnGdprConsentChange guard calls with
		// the static flags.
		gameAnalyticsGO = new GameObject("GameAnalytics");
		gameAnalyticsGO.AddComponent<GameAnalytics>();
		GameAnalytics.Initialize();
		hasGameAnalyticsInitializeBeenCalled = true;
	}

	void SetupGifManager()
	{
		ProGifManager gifManager = ProGifManager.Instance;
		DontDestroyOnLoad(gifManager.gameObject);
		gifManager.m_GiphyApiKey = "YOUR_GIPHY_API_KEY";
		gifManager.m_GiphyUserName = string.Empty;
		gifManager.m_GiphyUploadApiKey = string.Empty;
		gifManager.m_Duration = 5f;
		GiphyManager giphyManager = GiphyManager.Instance;
		DontDestroyOnLoad(giphyManager.gameObject);
		giphyManager.SetChannelAuthentication(gifManager.m_GiphyUserName, gifManager.m_GiphyApiKey, gifManager.m_GiphyUploadApiKey);
	}

	public void OpenTelbetorFacebook()
	{
		Debug.Log("GameController::OpenTelbetorFacebook()");
		string appUrl = Application.platform != RuntimePlatform.Android ? TELBETOR_FACEBOOK_IOS_URL : TELBETOR_FACEBOOK_ANDROID_URL;
		StartCoroutine(OpenAppOrPage(appUrl, TELBETOR_FACEBOOK_WEB_URL));
	}

	public void OpenTelbetorInstagram()
	{
		Debug.Log("GameController::OpenTelbetorInstagram()");
		string appUrl = Application.platform != RuntimePlatform.Android ? TELBETOR_INSTAGRAM_IOS_URL : TELBETOR_INSTAGRAM_ANDROID_URL;
		StartCoroutine(OpenAppOrPage(appUrl, TELBETOR_INSTAGRAM_WEB_URL));
	}

	IEnumerator OpenAppOrPage(string appUrl, string webUrl)
	{
		Debug.Log("GameController::OpenAppOrPage(), appUrl: " + appUrl + ", webUrl: " + webUrl);

		// The count is taken before opening the app URL. If the app opens, the game pauses and
		// OnApplicationPause raises the count.
		int focusChangesCountBeforeTry = applicationFocusChangesCount;
		Application.OpenURL(appUrl);
		// Gives the OS one second to switch apps before the count is checked.
		yield return new WaitForSeconds(1);
		// A higher count means the app took focus; otherwise the web page is opened as a fallback.
		if (applicationFocusChangesCount > focusChangesCountBeforeTry)
		{
			Debug.Log("GameController::OpenAppOrPage(), focus change count increased, so yield break");
			yield break;
		}

		Debug.Log("GameController::OpenAppOrPage(), can't find app, open web URL");
		Application.OpenURL(webUrl);
	}

	public void LoadPattern(LevelPart levelPart = null)
	{
		GameObject loadPattern;
		if (levelPart != null)
		{
			loadPattern = levelPart.gameObject;
			// The fixed first pattern can itself be a jump, and it then counts toward jump
			// spacing.
			if(loadPattern.name == "level_jump")
				lastJump = Score;
		}
		else if (UnityEngine.Random.Range(0f, 1f) < 0.1f && Score < targetScore - 30 && Score - lastJump > MIN_SCORE_BETWEEN_JUMPS)
		{
			// A random pattern becomes a jump with 10% chance, but only if the score is more than
			// 30 below the target and more than 50 above lastJump.
			loadPattern = Resources.Load<GameObject>("SpecialLevels/level_jump");
			lastJump = Score;
		}
		else if (nextPatternStart.y > targetScore)
		{
			// Once spawning passes the target height, the finish pattern is used. Without a
			// FinishPoint it sets nextPatternStart to zero, which ends spawning.
			loadPattern = Resources.Load<GameObject>("SpecialLevels/level_finish");
		}
		else
		{
			// Only the first 10 + level − 1 patterns can be drawn, with an exclusive upper bound.
			// At level 4 with 20 patterns the index is 0–12; at level 1 it is 0–9.
			loadPattern = patterns[UnityEngine.Random.Range(0, Mathf.Min(patterns.Length, 10 + (int)currentLevel - 1))];
		}
		// Each pattern starts where the previous one finished, so patterns chain upward.
		GameObject newPattern = Instantiate(loadPattern, nextPatternStart, Quaternion.identity);
		if (newPattern.GetComponent<LevelPart>().FinishPoint != null)
		{
			nextPatternStart = newPattern.GetComponent<LevelPart>().FinishPoint.transform.position;
			// About a quarter of the time a coin is placed near the join, within ±0.5 sideways and
			// up to 3 units below it.
			if (UnityEngine.Random.Range(0f, 1f) > 0.75f)
			{
				Instantiate(Resources.Load<GameObject>("coin"),
					nextPatternStart + new Vector3(UnityEngine.Random.Range(-0.5f, 0.5f), UnityEngine.Random.Range(-3f, 0f), -1),
					Quaternion.identity);
			}
		}
		else
		{
			// Vector3.zero is the stop marker that Update checks.
			nextPatternStart = Vector3.zero;
		}
	}
	public void Win()
	{
		State = States.win;
		// The level is raised before Save, so the saved level is the next one.
		currentLevel++;
		// The reward is a tenth of the target, for example 100 gives 10 coins.
		int reward = targetScore / 10;
		this.Coins += reward;
		WinScreen.transform.Find("LevelBonus/Price").GetComponent<Text>().text = "+" + reward;

		if (hasGameAnalyticsInitializeBeenCalled)
		{
			// The event name uses the already-raised level, so finishing level 3 sends
			// "levelcomplete4". Events are sent for levels up to 10, then only for even levels up
			// to 20.
			if (currentLevel <= 10 || currentLevel == 12 || currentLevel == 14 || currentLevel == 16 || currentLevel == 18 || currentLevel == 20)
			{
				GameAnalytics.NewDesignEvent("levelcomplete" + (currentLevel));
			}
		}


		this.Save();
		MakeScreenshot();
		// The win screen appears after a delay; Update advances only once the screen is active, so
		// an early tap does not skip it.
		StartCoroutine(WaitAndShowWin());
		if (GameServices.inst != null)
		{
			GameServices.inst.SendScoreToLeaderboard(GetLeaderBoardId_HighScore(), Math.Max((int)highScore, Score));
			GameServices.inst.SendScoreToLeaderboard(GetLeaderBoardId_Level(), (int)currentLevel);
		}
		// A win counts for ad and gift pacing but not toward gameOversCount.
		GameController.playCountWithoutWatchingAds++;
		GameController.playCountWithoutConsumingGifts++;
		ManageAdsAndButtons();
	}

	private IEnumerator WaitAndShowWin()
	{
		yield return new WaitForSeconds(1);
		WinScreen.SetActive(true);
		WinScreen.transform.Find("LevelBonus").GetComponent<Text>().text = "过关奖励:";
		WinScreen.transform.Find("TapToContinue").GetComponent<Text>().text = "点击继续";
		// Leaderboard and share buttons are always hidden on the win screen.
		WinScreen.transform.Find("btnLeaderboards").gameObject.SetActive(false);
		WinScreen.transform.Find("btnShare").gameObject.SetActive(false);
	}

	public void NextLevel()
	{
		// Loads the scene named by this scene's LevelSettings.
		SceneManager.LoadScene(nextScene);
	}

	public void ShowReviveScreen()
	{
		Debug.Log("ShowReviveScreen");
		// Revive is offered once per round, only from a score of 15 up, and only when a rewarded
		// ad is ready; otherwise the round ends.
		if (revived || Score < MIN_SCORE_TO_REVIVE || !Ads.inst.IsRewardedAdAvailable())
		{
			Lose();
			return;
		}
		PlayScreen.SetActive(false);
		ReviveScreen.SetActive(true);
		GameObject almost = ReviveScreen.transform.Find("AlmostCompleteText").gameObject;
		GameObject almostHS = ReviveScreen.transform.Find("AlmostHighscoreText").gameObject;
		GameObject reviveS = ReviveScreen.transform.Find("ReviveText_s").gameObject;
		GameObject revive = ReviveScreen.transform.Find("ReviveText").gameObject;
		GameObject no = ReviveScreen.transform.Find("No").gameObject;
		GameObject yes = ReviveScreen.transform.Find("Revive").gameObject;

		almost.SetActive(false);
		almostHS.SetActive(false);
		no.transform.GetChild(0).GetComponent<Text>().text = "不用";
		yes.transform.GetChild(0).GetComponent<Text>().text = "继续";

		// Remaining climb is shown with a minimum of 1, so a score at or above the target reads 1.
		almost.GetComponent<Text>().text = "再爬 " + (((targetScore - Score) <= 0) ? 1 : (targetScore - Score)) + " 个就可以完成这一关了!";
		almostHS.GetComponent<Text>().text = "只要爬 " + (highScore - Score) + " 个就能创新记录!";
		reviveS.GetComponent<Text>().text = "继续?";
		revive.GetComponent<Text>().text = "继续?";

		// "Almost complete" takes priority. With target 100, a score of 85 shows it. With a score
		// of 60 and a best of 75, the best-score text shows 15 instead.
		if (Score > targetScore - 20)
		{
			almost.SetActive(true);
		}
		else if (Score > highScore - 20 && highScore - Score > 0)
		{
			almostHS.SetActive(true);
		}


		State = States.revive;

		// The No button is hidden at first and appears after one second.
		ReviveScreen.transform.Find("No").gameObject.SetActive(false);

		Slider slider = ReviveScreen.transform.Find("Slider").GetComponent<Slider>();
		// The slider drains from 100 to 0 over 8 s. If no choice is made, OnComplete ends the
		// round through HideReviveScreen(false).
		tweener = DOTween.To(x => slider.value = x, 100, 0, 8).SetEase(Ease.InOutSine)
			.OnComplete(() => HideReviveScreen(false));
		StartCoroutine(WaitAndShowNoRevive());

		// Both hands are frozen in place while the revive screen is up; Revive makes them dynamic
		// again.
		player.handLeft.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
		player.handRight.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
	}

	private IEnumerator WaitAndShowNoRevive()
	{
		// One-second delay before the No button can be pressed.
		yield return new WaitForSeconds(1);
		ReviveScreen.transform.Find("No").gameObject.SetActive(true);
	}

	public void HideReviveScreen(bool revive)
	{
		// The countdown is killed first so its OnComplete cannot call Lose a second time.
		tweener.Kill();
		ReviveScreen.SetActive(false);
		if (!revive)
		{
			Lose();
		}
		else
		{
			Revive();
			PlayScreen.SetActive(true);
		}
	}

	public void Revive()
	{
		this.revived = true;
		// The player is normally lifted 5 units.
		float lift = 5f;
		Rigidbody2D handLeftRB = player.handLeft.GetComponent<Rigidbody2D>();
		Rigidbody2D handRightRB = player.handRight.GetComponent<Rigidbody2D>();
		// Near the top the lift is reduced so the player ends 3 below the target. With target 100
		// and focus at 99 the lift is −2, and the fall detector moves by −5.
		if (player.focus.transform.position.y >= targetScore - 3)
		{
			lift = targetScore - 3 - player.focus.transform.position.y;
			FindObjectOfType<FallDetector>().transform.position += Vector3.up * (lift - 3);
		}
		handLeftRB.transform.position += Vector3.up * lift;
		handRightRB.transform.position += Vector3.up * lift;
		GameObject.Find("Player/SoftStickman_2").transform.position += Vector3.up * lift;
		handLeftRB.bodyType = RigidbodyType2D.Dynamic;
		handRightRB.bodyType = RigidbodyType2D.Dynamic;
		ledgeSave.SetActive(true);
		// The safety ledge is placed at the right hand's new height.
		ledgeSave.transform.position = new Vector3(0, handRightRB.transform.position.y, 1.25f);
		// The right hand's joint is freed from any ledge, then play resumes with the left hand
		// active.
		player.handRight.fj.connectedBody = null;
		player.handRight.fj.enabled = true;
		player.handLeft.Go();
		player.CurrHand = player.handLeft;
		State = States.play;
		am.Play("revive");
		GameoverScreen.SetActive(false);
	}

	public void ShowRewardedVideoForRevive()
	{
		// All DOTween tweens are stopped, including the countdown, so the timer cannot end the
		// round while the video plays.
		tweener.Kill();
		DOTween.KillAll();
		Ads.inst.ShowRewardedAd((RewardedAdResult status) =>
		{
			if (status == RewardedAdResult.Complete)
			{
				HideReviveScreen(true);
				Debug.Log("Rewarded ad shown, revive");
				if (hasGameAnalyticsInitializeBeenCalled)
				{
					GameAnalytics.NewDesignEvent("watchedRevive");
				}
			}
			else
			{
				Debug.Log("Rewarded ad failed (revive), status: " + status);
				// Any result other than Complete ends the round.
				HideReviveScreen(false);
			}
		});
	}

	public void Lose()
	{
		// A fall after winning does not turn into a loss.
		if (State == States.win)
			return;
		Debug.Log("lose!");
		am.Play("Lose");
		State = States.gameover;
		player.Fall();
		GameObject.Find("Bubbles").GetComponent<ParticleSystem>().Play();
		PlayScreen.SetActive(false);
		GameoverScreen.SetActive(true);
		GameoverScreen.transform.Find("Restart?").gameObject.GetComponent<Text>().text = "重来";
		GameoverScreen.transform.Find("Restart?_s").gameObject.GetComponent<Text>().text = "重来";
		GameoverScreen.transform.Find("btnShare").gameObject.SetActive(false);
		GameoverScreen.transform.Find("btnLeaderboards").gameObject.SetActive(false);
		GameoverScreen.transform.Find("btnFacebook").gameObject.SetActive(false);
		GameoverScreen.transform.Find("btnInstagram").gameObject.SetActive(false);
		//failed level completion percentage 
		GameoverScreen.transform.Find("Score").gameObject.GetComponent<Text>().text = ((float)Score / targetScore * 100f).ToString("#") + "% 完成";
		// At or above the target the percentage is capped at 99. Below it, for example, a score of
		// 45 with target 75 shows "60".
		if(Score >= targetScore)
			GameoverScreen.transform.Find("Score").gameObject.GetComponent<Text>().text = "99% 完成";
		
		// The "#" format renders zero as an empty string, so a zero best score is written out
		// explicitly.
		GameoverScreen.transform.Find("BestScore").gameObject.GetComponent<Text>().text = "最好: " + (highScore != 0 ? highScore.ToString("#") : "0");
		if (hasGameAnalyticsInitializeBeenCalled)
		{
			GameAnalytics.NewProgressionEvent(GAProgressionStatus.Complete, "game", Score);
		}
		this.Save();
		// A loss counts for ad and gift pacing and raises gameOversCount before
		// ManageAdsAndButtons reads it.
		GameController.playCountWithoutWatchingAds++;
		GameController.playCountWithoutConsumingGifts++;
		GameController.gameOversCount++;
		// Only the score leaderboard is updated on a loss, since the level did not change.
		if (GameServices.inst != null) GameServices.inst.SendScoreToLeaderboard(GetLeaderBoardId_HighScore(), Math.Max((int)highScore, Score));
		ManageAdsAndButtons();

		//if rate game proposal wasn't shown - show it every X sessions
		//NOTE: it is better to show this prompt after some events(wins), because after simple revive-restart-lose the user can rate the game by mistake
		if (!rateGameProposalWasShown && GameController.gameOversCount >= GAMEOVERS_TO_RATE_GAME_ATTEMPT)
		{
			// Only a soft attempt is made, and the flag is saved so it happens once per save.
			RateGame(true);
			rateGameProposalWasShown = true;
			this.Save();
		}
	}
	public void Restart()
	{
		Debug.Log("restart!");
		// The promo square is removed before the reload so it does not stay on screen.
		TelbetorPromo.RemoveTelbetorSquare();
		SceneManager.LoadScene(SceneManager.GetActiveScene().name);
	}
	public void ShowShop()
	{
		WelcomeScreen.SetActive(false);
		PlayScreen.SetActive(false);
		GameoverScreen.SetActive(false);
		WinScreen.SetActive(false);
		ShopScreen.SetActive(true);
		OptionsScreen.SetActive(false);
		GameObject gachaButton = ShopScreen.transform.Find("UnlockRandom").gameObject;
		
		gachaButton.transform.GetChild(0).GetComponent<Text>().text = "随机解锁";

		// Items listed in the save become selectable each time the shop opens.
		for (int i = 0; i < loadedData.UnlockedHats.Count; i++)
			SelectCloth.FindButtonForHat(loadedData.UnlockedHats[i]).interactable = true;

		for (int i = 0; i < loadedData.UnlockedBacks.Count; i++)
			SelectCloth.FindButtonForBack(loadedData.UnlockedBacks[i]).interactable = true;

		// Equal counts in both categories mean everything is owned, so the random-unlock button is
		// hidden.
		if (HatList.Count == loadedData.UnlockedHats.Count && BackList.Count == loadedData.UnlockedBacks.Count)
		{
			gachaButton.SetActive(false);
		}

		if (Coins < SelectCloth.ClothPrice)
			gachaButton.GetComponent<Button>().interactable = false;

		canvas.transform.Find("NewItemOverlay").gameObject.SetActive(false);
		// The camera tilts to 35° for the shop, and HideShop tilts it back to 10°.
		Camera.main.transform.DORotate(new Vector3(35, 0, 0), 0.5f);
		// Items are worn only after the frame ends, once the shop UI has been laid out.
		StartCoroutine(PlaceSelector());
	}

	private IEnumerator PlaceSelector()
	{
		yield return new WaitForEndOfFrame();
		SelectCloth.WearHat(player.hat);
		SelectCloth.WearBack(player.back);
	}

	public void HideShop()
	{
		// Returns to whichever screen matches the current state.
		if (State == States.start)
			WelcomeScreen.SetActive(true);
		if (State == States.gameover)
			GameoverScreen.SetActive(true);
		if (State == States.win)
			WinScreen.SetActive(true);
		ShopScreen.SetActive(false);
		Camera.main.transform.DORotate(new Vector3(10, 0, 0), 0.5f);
	}

	public void ShowOptions()
	{
		OptionsScreen.SetActive(true);
		// These options buttons are always hidden when the panel opens.
		OptionsScreen.transform.Find("RateGameButton").gameObject.SetActive(false);
		OptionsScreen.transform.Find("RestorePurchase").gameObject.SetActive(false);
		OptionsScreen.transform.Find("GDPRButton").gameObject.SetActive(false);
		OptionsScreen.transform.Find("NoAdsButton").gameObject.SetActive(false);
		TelbetorPromo.RemoveTelbetorSquare();
		if (loadedData.muted)
		{
			// The toggle being on means sound is on, so a muted save sets it off.
			OptionsScreen.transform.Find("MuteButton").GetComponent<Toggle>().isOn = false;
		}
	}
	public void HideOptions()
	{
		OptionsScreen.SetActive(false);
	}

	void SnapTo(RectTransform target)
	{
		// Only forces a canvas layout update.
		Canvas.ForceUpdateCanvases();
	}

	public void UnlockCloth()
	{
		if (Coins < SelectCloth.ClothPrice) return;
		// A roll of 0.5 or less picks a back (kind 2), otherwise a hat (kind 1).
		int kind = UnityEngine.Random.Range(0f, 1f) <= 0.5 ? 2 : 1;
		// If the chosen category is full, the other one is used; the full-collection check below
		// runs before any coins are spent.
		if (kind == 1 && HatList.Count == loadedData.UnlockedHats.Count)
			kind = 2;
		if (kind == 2 && BackList.Count == loadedData.UnlockedBacks.Count)
			kind = 1;
		if (HatList.Count == loadedData.UnlockedHats.Count && BackList.Count == loadedData.UnlockedBacks.Count)
		{
			return;
		}
		this.Coins -= SelectCloth.ClothPrice;
		am.Play("itemUnlock");
		List<string> list;
		if (kind == 1) list = HatList; else list = BackList;
		List<string> unlockedList;
		if (kind == 1) unlockedList = loadedData.UnlockedHats; else unlockedList = loadedData.UnlockedBacks;
		// Unlocking follows list order, not chance. With HatList [EmptyHat, A, B] and [EmptyHat]
		// unlocked, A comes next. The unlocked list must hold at least one entry, and its last
		// entry must be in the full list.
		string name = list[list.IndexOf(unlockedList[unlockedList.Count - 1]) + 1];
		Button button;
		if (kind == 1) button = SelectCloth.FindButtonForHat(name);
		else button = SelectCloth.FindButtonForBack(name);
		// Adding to loadedData's list is what Save persists.
		unlockedList.Add(name);
		SelectCloth.ScrollToButton(button);
		button.interactable = true;

		this.Save();
		GameObject newItemOverlay = canvas.transform.Find("NewItemOverlay").gameObject;
		newItemOverlay.SetActive(true);
		newItemOverlay.transform.Find("Item/Icon").GetComponent<Image>().sprite = button.image.sprite;
		// The unlock button is hidden once the last item is taken.
		if (HatList.Count == loadedData.UnlockedHats.Count && BackList.Count == loadedData.UnlockedBacks.Count)
		{
			ShopScreen.transform.Find("UnlockRandom").gameObject.SetActive(false);
		}
	}

	private void ShowRewardOverlay(int amount)
	{
		// Shared by rewarded-video and gift payouts.
		GameObject rewardOverlay = canvas.transform.Find("RewardOverlay").gameObject;
		rewardOverlay.SetActive(true);
		rewardOverlay.transform.Find("AmountText").GetComponent<Text>().text = amount.ToString();
		rewardOverlay.transform.Find("UnlockText").GetComponent<Text>().text = "获取金币!";
		rewardOverlay.transform.Find("AwesomeButton").GetChild(0).GetComponent<Text>().text = "太棒了!";
	}

	void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			// On touch devices the first touch supplies the finger ID and phase. Without touches,
			// ID −1 makes IsPointerOverGameObject test the mouse pointer.
			Touch[] touches = Input.touches;
			int fingerId = -1;
			bool touchBegan = true;
			if (touches.Length > 0)
			{
				fingerId = touches[0].fingerId;
				touchBegan = touches[0].phase == TouchPhase.Began;
			}
			if (touchBegan)
			{
				// Taps on UI elements are ignored by the game.
				if (EventSystem.current.IsPointerOverGameObject(fingerId))
				{
					Debug.Log("Clicked on the UI");
				}
				else
				{
					if (State == States.start)
					{
						State = States.play;
						WelcomeScreen.SetActive(false);
						PlayScreen.SetActive(true);
						Debug.Log("first tap");
						player.OnTap();
					}
					else if (State == States.play)
					{
						player.OnTap();
					}
					else if (State == States.win)
					{
						// On the win screen a tap advances only after the delayed screen is shown.
						if (WinScreen.activeSelf)
							NextLevel();
					}
				}
			}

		}

		//if patterns are finished - instantiate the next pattern
		if (nextPatternStart.y - Camera.main.transform.position.y < 10 && nextPatternStart != Vector3.zero)
		{
			// A new pattern spawns whenever the next start point is less than 10 units above the
			// camera, until the zero stop marker is set.
			LoadPattern();
		}
	}

	//called form Audio Mute button
	public void Mute()
	{
		// Flips and saves the player's own mute choice.
		loadedData.muted = !loadedData.muted;
		am.SwitchMute(loadedData.muted);
		am.Play("itemUnlock");
		Debug.LogError("pat click="+ loadedData.muted);
		Save();
	}
	//called from Ads or Revive Screen mute change attempts
	public void OnMuteChangeAttempt(bool mute)
	{
		// Ads and other callers can change audio only while the player has not muted; a player's
		// mute is never undone.
		if (loadedData != null && am != null && !loadedData.muted)
		{
			am.SwitchMute(mute);
		}
	}

	public void Load()
	{
		// All progress is stored as JSON under one PlayerPrefs key.
		string json = PlayerPrefs.GetString("MySettings");
		loadedData = JsonUtility.FromJson<SaveGame>(json);
		// When nothing can be parsed, the defaults are used: level 1, best 0 and 50 coins.
		if (loadedData != null)
		{
			this.highScore = loadedData.HighScore;
			this.currentLevel = loadedData.CurrentLevel;
			this.coins = loadedData.coins;
			this.noAdsPurchased = loadedData.noAdsPurchased;
			this.rateGameProposalWasShown = loadedData.rateGameProposalWasShown;
			this.consumedGiftsCount = loadedData.consumedGiftsCount;
			Debug.Log("load hiscore: " + loadedData.HighScore + " currentLevel: " + loadedData.CurrentLevel + " coins: " +Coins);
			// The player is found only in Start, so dressing here is skipped until then.
			if (player)
			{
				player.hat = SelectCloth.FindHatByName(loadedData.Hat);
				player.back = SelectCloth.FindBackByName(loadedData.Back);
			}
		}
		else
		{
			// Default case; a fresh SaveGame keeps loadedData non-null for the rest of the class.
			this.highScore = 0;
			this.currentLevel = 1;
			this.coins = GameController.COINS_START_AMOUNT;
			if (player)
			{
				player.hat = SelectCloth.FindHatByName("EmptyHat");
				player.back = SelectCloth.FindBackByName("EmptyBack");
			}

			loadedData = new SaveGame();
		}
	}

	public void Save()
	{
		// Each save builds a new record from live fields, so any field not copied here is lost.
		SaveGame saveGame = new SaveGame();
		saveGame.coins = Coins;
		// Keeps the higher of the stored best and the current score.
		saveGame.HighScore = (Score <= highScore) ? this.highScore : Score;
		saveGame.CurrentLevel = this.currentLevel;
		saveGame.Hat = player.hat.name;
		saveGame.Back = player.back.name;
		// The unlocked lists are taken from loadedData, which UnlockCloth and ShowShop use.
		saveGame.UnlockedHats = loadedData.UnlockedHats;
		saveGame.UnlockedBacks = loadedData.UnlockedBacks;
		saveGame.noAdsPurchased = noAdsPurchased;
		// The static session count from Awake is saved, so the next launch increments it.
		saveGame.sessionsCount = sessionsCount;
		Debug.LogError("pat save="+ loadedData.muted);
		saveGame.muted = loadedData.muted;
		saveGame.rateGameProposalWasShown = rateGameProposalWasShown;
		saveGame.consumedGiftsCount = consumedGiftsCount;
		Debug.Log("save hiscore: " + saveGame.HighScore + " currentLevel: " + currentLevel+ "hat: "+player.hat.name+ "back: " + player.back.name);
		string json = JsonUtility.ToJson(saveGame);
		PlayerPrefs.SetString("MySettings", json);
		PlayerPrefs.Save();
	}
}
