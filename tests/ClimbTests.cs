// The climb: start, taps, score, coins, win, fall, revive, restart, milestones and the fall detector.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using GameAnalyticsSDK;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// Each test starts the game through the GameTest base, then drives it with taps, waits and named
/// commands. It reads state back through gc and the UI, and asserts on the scene, screens, save
/// data and analytics events.
/// </summary>
public class ClimbTests : GameTest
{
	[Fact]
	public void FreshStartGoesToLevelOneWithFiftyCoins()
	{
		Start();
		// With no save the game starts on level 1, in scene_1, with 50 coins and a target score of
		// 50.
		Assert.Equal("scene_1", SceneManager.GetActiveScene().name);
		Assert.True(Shown("WelcomeScreen"));
		Assert.Equal("50", Text("WelcomeScreen/MoneyPanel/MoneyCount"));
		Assert.Equal("关卡1", Text("PlayScreen/Slider/Level"));
		Assert.Equal(50, gc.targetScore);
	}

	/// <summary>
	/// The targets 50, 75, 150 and 175 fit 25 more per level. The saved level 6 loads scene_1
	/// again, while its target still grows to 175.
	/// </summary>
	[Theory]
	[InlineData(5u, "scene_5", 150)]
	[InlineData(6u, "scene_1", 175)]
	public void SavedLevelChoosesSceneAndTarget(uint level, string scene, int target)
	{
		Start(before: () => Save(new SaveGame { CurrentLevel = level }));
		Assert.Equal(scene, SceneManager.GetActiveScene().name);
		Assert.Equal(target, gc.targetScore);
		// The progress slider's maximum always equals the level's target score.
		Assert.Equal(target, UI("PlayScreen/Slider").GetComponent<Slider>().maxValue);
	}

	[Fact]
	public void TapsClimbAndScoreFollowsTheHeight()
	{
		Start();
		Climb(10);
		Assert.Equal(GameController.States.play, gc.State);
		Assert.False(Shown("WelcomeScreen"));
		// One tap is one point: ten taps give a score of 10, and the score text and slider show
		// the same number.
		Assert.Equal(10, gc.Score);
		Assert.Equal("10", Text("PlayScreen/PlayScoreText"));
		Assert.Equal(10, UI("PlayScreen/Slider").GetComponent<Slider>().value);
		// The hands alternate, so after an even number of taps the right hand holds.
		Assert.Equal(gc.player.handRight, gc.player.CurrHand);
		Assert.Equal(10.5f, Camera.main.transform.position.y, 2);
		// Level patterns are placed at least 10 units above the camera, so the next one is ready
		// before it comes into view.
		Assert.True(NextPatternStart().y - Camera.main.transform.position.y >= 10);
	}

	[Fact]
	public void AtTheTargetScoreStopsTheFinishLoadsAndGameOverSaysNinetyNine()
	{
		Start();
		Climb(55);
		// The score stops at the target, so 55 taps still give 50.
		Assert.Equal(50, gc.Score);
		Assert.NotNull(GameObject.Find("level_finish(Clone)/Finish"));
		// The finish piece is spawned and the next pattern start goes back to zero, so no more
		// patterns follow.
		Assert.Equal(Vector3.zero, NextPatternStart());
		Lose();
		// A fall at the full target reads 99% rather than 100%.
		Assert.Equal("99% 完成", Text("GameOverScreen/Score"));
	}

	[Fact]
	public void HeadOnACoinGivesOneCoinOnce()
	{
		Start();
		Climb(1);
		GameObject coin = Object.Instantiate(Resources.Load<GameObject>("coin"));
		GameObject head = GameObject.Find("Player/SoftStickman_2/Head");
		// The frame lets the new coin register before the two touches. The second touch must add
		// nothing.
		Engine.Frame();
		Engine.Touch(coin, head);
		Engine.Touch(coin, head);
		Run("wait 0.6");
		// The coin count rises from 50 to 51 just once, the coin sound plays and the coin is
		// switched off.
		Assert.Equal(51, gc.Coins);
		Assert.Equal("51", Text("PlayScreen/MoneyPanel/MoneyCount"));
		Assert.True(System.Array.Find(gc.am.sounds, s => s.name == "coins").source.isPlaying);
		Assert.False(coin.activeSelf);
	}

	[Fact]
	public void FinishWinsAndATapLoadsTheNextLevel()
	{
		Start();
		Climb(50);
		Run("touch Finish");
		Assert.Equal(GameController.States.win, gc.State);
		// Winning level 1 adds a bonus of 5 to the 50 coins and saves level 2 before the win
		// screen appears.
		Assert.Equal(55, gc.Coins);
		Assert.Equal(2u, Saved.CurrentLevel);
		Assert.Contains("design levelcomplete2", GameAnalytics.events);
		Assert.False(Shown("WinScreen"));
		Run("wait 1");
		Assert.Equal("+5", Text("WinScreen/LevelBonus/Price"));
		// Opening and closing the shop during the win brings the win screen back.
		Run("call ShowShop", "call HideShop");
		Assert.True(Shown("WinScreen"));
		Run("tap");
		Assert.Equal("scene_2", SceneManager.GetActiveScene().name);
		// The tap loads scene_2 with the level 2 target of 75.
		Assert.Equal(75, gc.targetScore);
	}

	[Fact]
	public void FallEndsTheRunWithPercentAndBest()
	{
		Start();
		Climb(20);
		Lose();
		Assert.Equal(GameController.States.gameover, gc.State);
		Assert.True(Shown("GameOverScreen"));
		// A fall at 20 of 50 reads 40%. The best shown is the old best of 0, while 20 is saved as
		// the new high score.
		Assert.Equal("40% 完成", Text("GameOverScreen/Score"));
		Assert.Equal("最好: 0", Text("GameOverScreen/BestScore"));
		Assert.Equal(20, Saved.HighScore);
		Assert.Equal(1, GameController.gameOversCount);
		Assert.Contains("progression Complete game 20", GameAnalytics.events);
	}

	// On Android, with the ads set up by a first loss.
	void StartWithRewardedAd()
	{
		// The first loss on Android sets up the rewarded ad, and the restart begins a fresh run
		// with it ready.
		Start(RuntimePlatform.Android);
		Climb(1);
		Lose();
		Run("call Restart");
	}

	[Fact]
	public void WatchingTheAdRevives()
	{
		StartWithRewardedAd();
		Climb(16);
		Lose();
		Assert.Equal(GameController.States.revive, gc.State);
		// The No button on the revive screen shows only after one second.
		Assert.False(Shown("ReviveScreen/No"));
		Run("wait 1");
		Assert.True(Shown("ReviveScreen/No"));
		Run("call ShowRewardedVideoForRevive");
		Assert.Equal(GameController.States.play, gc.State);
		Assert.True(gc.revived);
		Assert.True(Shown("PlayScreen"));
		// A revive turns on the save ledge and puts the player's focus at height 21.5 or above.
		Assert.True(gc.ledgeSave.activeSelf);
		Assert.True(gc.player.focus.transform.position.y >= 21.5f);
		Assert.Contains("design watchedRevive", GameAnalytics.events);
	}

	[Fact]
	public void ReviveIsRefusedOrDeclinedIntoGameOver()
	{
		Start();
		Climb(16);
		Lose();
		// Without the Android ad setup, a fall at 16 goes straight to game over.
		Assert.Equal(GameController.States.gameover, gc.State);
		StartWithRewardedAd();
		Climb(14);
		Lose();
		// With the ad ready, a fall at 14 still ends the game, so a revive is offered only from a
		// higher score, such as 16.
		Assert.Equal(GameController.States.gameover, gc.State);
		// Closing the revive screen, waiting 8 seconds, and an ad that ends incomplete must each
		// end in game over.
		foreach (string decline in new[] { "call HideReviveScreen false", "wait 8", "call ShowRewardedVideoForRevive" })
		{
			Heyzap.HZIncentivizedAd.result = "incentivized_result_incomplete";
			Heyzap.HZIncentivizedAd.Fetch();
			Run("call Restart");
			Climb(16);
			Lose();
			Assert.Equal(GameController.States.revive, gc.State);
			Run(decline);
			Assert.Equal(GameController.States.gameover, gc.State);
			int overs = GameController.gameOversCount;
			// Waiting past the revive timeout after a decline must not count a second game over.
			Run("wait 8");
			Assert.Equal(overs, GameController.gameOversCount);
		}
		Heyzap.HZIncentivizedAd.result = "incentivized_result_complete";
		Heyzap.HZIncentivizedAd.Fetch();
		Run("call Restart");
		Climb(16);
		// The first fall is revived. After the fresh fetch, the second fall still ends the game,
		// so each run gets one revive at most.
		Run("touch FallDetector", "call ShowRewardedVideoForRevive");
		Heyzap.HZIncentivizedAd.Fetch();
		Lose();
		Assert.Equal(GameController.States.gameover, gc.State);
	}

	[Fact]
	public void RestartReloadsTheLevel()
	{
		Start();
		Climb(5);
		Run("call Restart");
		Assert.Equal("scene_1", SceneManager.GetActiveScene().name);
		Assert.Equal(GameController.States.start, gc.State);
		Assert.Equal(0, gc.Score);
		Assert.True(Shown("WelcomeScreen"));
	}

	[Fact]
	public void MilestonesAnimateBoatsAndZeppelin()
	{
		Start();
		Assert.False(GameObject.Find("Yacht"));
		Climb(25);
		// At 25 on level 1 the zeppelin animates, shows 25 and plays its sound. Ten more points,
		// to 35, sink the boat.
		Assert.Equal("Zeppelin_score", GameObject.Find("Zeppelin_score").GetComponent<Animator>().state);
		Assert.Equal("25", GameObject.Find("Zeppelin_score/screen/Canvas/Text").GetComponent<Text>().text);
		Assert.True(System.Array.Find(gc.am.sounds, s => s.name == "Zeppelin").source.isPlaying);
		Climb(10);
		Assert.Equal("BoatDead", GameObject.Find("Simpleboat").GetComponent<Animator>().state);
	}

	[Fact]
	public void ZeppelinShowsAtFiftiesBelowTheTargetAndAtTwentyFiveOnLevelOneOnly()
	{
		Start(before: () => Save(new SaveGame { CurrentLevel = 3 }));
		Text text = GameObject.Find("Zeppelin_score/screen/Canvas/Text").GetComponent<Text>();
		gc.Score = 25;
		Engine.Frame();
		// On level 3, with a target of 100, the zeppelin skips 25 and shows 50. It skips 100,
		// since that equals the target.
		Assert.NotEqual("25", text.text);
		foreach (int score in new[] { 50, 100 })
		{
			gc.Score = score;
			Engine.Frame();
		}
		Assert.Equal("50", text.text);
	}

	[Fact]
	public void FallDetectorRisesSlowlyAtFirst()
	{
		Start();
		Climb(1);
		float y = FallDetectorY();
		Run("wait 1");
		// Early in a run the fall detector rises 0.125 units per second.
		Assert.Equal(0.125f, FallDetectorY() - y, 3);
	}

	[Fact]
	public void FallDetectorSpeedsFollowScoreDistanceAndLedge()
	{
		Start();
		Climb(1);
		// At a score of 15 it rises 0.3125 units per second and at 20, 0.5. At 21, after ten more
		// taps open a gap above it, it rises 1.
		foreach ((int score, float speed) in new[] { (15, 0.3125f), (20, 0.5f), (21, 1f) })
		{
			gc.Score = score;
			if (score == 21)
				Climb(10);
			float y = FallDetectorY();
			Run("wait 1");
			Assert.Equal(speed, FallDetectorY() - y, 3);
		}
		float near = FallDetectorY();
		gc.ledgeSave.SetActive(true);
		gc.ledgeSave.transform.position = gc.player.focus.transform.position;
		Run("wait 1");
		// A save ledge active at the player's focus stops the detector's rise.
		Assert.Equal(near, FallDetectorY(), 3);
	}

	float FallDetectorY()
	{
		return Object.FindObjectOfType<FallDetector>().transform.position.y;
	}

	Vector3 NextPatternStart()
	{
		// The private field is read through reflection, since the tests have no other way to reach
		// it.
		return (Vector3)typeof(GameController).GetField("nextPatternStart", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(gc);
	}
}
