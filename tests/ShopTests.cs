// The shop, the options with the mute, and the saved progress.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : GameTest
{
	/// <summary>
	/// Tells whether the button at the given UI path can be pressed.
	/// </summary>
	bool Interactable(string path)
	{
		return UI(path).GetComponent<Button>().interactable;
	}

	[Fact]
	public void ShopUnlocksAtRandomAndWearsUnlockedItems()
	{
		Start(before: () => Save(new SaveGame { coins = 250, CurrentLevel = 1 }));
		Run("call ShowShop", "wait 0.5");
		Assert.True(Shown("ShopScreen"));
		Assert.True(Interactable("ShopScreen/Hats/EmptyHat"));
		// Only the empty hat is unlocked at first, so the cap cannot be pressed yet.
		Assert.False(Interactable("ShopScreen/Hats/Cap"));
		// While the shop is open the camera tilts to 35 degrees.
		Assert.Equal(35, Camera.main.transform.eulerAngles.x, 2);
		Run("call UnlockCloth");
		// A random unlock costs 100, so 250 coins become 150.
		Assert.Equal(150, gc.Coins);
		Assert.True(Shown("NewItemOverlay"));
		// The engine stand-in's fixed seed unlocks a hat.
		Assert.Equal(new[] { "EmptyHat", "Cap" }, Saved.UnlockedHats);
		Assert.Single(Saved.UnlockedBacks);
		// The unlocked cap is worn and saved. Pressing the crown, which is still locked, leaves it
		// on.
		Run("press CanvasOverlay/ShopScreen/Hats/Cap", "press CanvasOverlay/ShopScreen/Hats/Crown");
		Assert.Equal("Cap", Saved.Hat);
		Assert.True(GameObject.Find("Player/SoftStickman_2/Hats/Cap"));
		Run("call HideShop");
		Assert.False(Shown("ShopScreen"));
		Assert.True(Shown("WelcomeScreen"));
	}

	[Fact]
	public void UnlockClothTurnsToTheOtherKindAndStopsWhenAllAreUnlocked()
	{
		var hats = new List<string> { "EmptyHat", "Cap", "Crown" };
		Start(before: () => Save(new SaveGame { coins = 300, CurrentLevel = 1, UnlockedHats = hats }));
		Run("call ShowShop", "call UnlockCloth", "call UnlockCloth");
		// When every hat is unlocked, the random unlock turns to backs. Two unlocks fill the three
		// backs for 200 coins.
		Assert.Equal(new[] { "EmptyBack", "Cape", "Wings" }, Saved.UnlockedBacks);
		Assert.Equal(3, Saved.UnlockedHats.Count);
		Assert.False(Shown("ShopScreen/UnlockRandom"));
		Run("call UnlockCloth");
		// Once everything is unlocked the button is hidden, and a further call leaves the 100
		// coins untouched.
		Assert.Equal(100, gc.Coins);
		Run("call Restart", "call ShowShop");
		// The hidden state is worked out again after a restart.
		Assert.False(Shown("ShopScreen/UnlockRandom"));
	}

	[Fact]
	public void MuteIsSavedAndHoldsAtTheNextStartAgainstAds()
	{
		Start();
		Run("call ShowOptions");
		Assert.True(Shown("OptionsScreen"));
		Run("call Mute", "call HideOptions");
		Assert.False(Shown("OptionsScreen"));
		Assert.True(AudioListener.pause);
		Assert.True(Saved.muted);
		Start();
		// The saved mute pauses all audio again at the next start, and a rewarded ad does not
		// unpause it.
		Assert.True(AudioListener.pause);
		Run("call ShowRewardedVideoForCoins");
		Assert.True(AudioListener.pause);
		Run("call Mute");
		gc.OnMuteChangeAttempt(true);
		// A mute change from elsewhere is refused while muted. Once unmuted, it can unpause the
		// audio.
		Assert.True(AudioListener.pause);
		gc.OnMuteChangeAttempt(false);
		Assert.False(AudioListener.pause);
	}

	[Fact]
	public void ProgressIsSavedAndLoadedAtTheNextStart()
	{
		Start(before: () => Save(new SaveGame { coins = 120, CurrentLevel = 2, Hat = "Cap", UnlockedHats = new List<string> { "EmptyHat", "Cap" }, noAdsPurchased = true, consumedGiftsCount = 2 }));
		Climb(12);
		Lose();
		Start();
		Assert.Equal(2u, gc.currentLevel);
		Assert.Equal(120, gc.Coins);
		Assert.Equal(12, gc.highScore);
		// The best marker and its flag are placed at the saved high score of 12.
		Assert.Equal(12, GameObject.Find("MarkerBest").transform.position.y);
		Assert.True(GameObject.Find("MarkerBest/Flag"));
		Assert.Equal("Cap", gc.player.hat.name);
		Assert.True(gc.noAdsPurchased);
		Assert.False(Shown("OptionsScreen/NoAdsButton"));
		Assert.Equal(new[] { "EmptyHat", "Cap" }, Saved.UnlockedHats);
		// The level, coins, worn hat, unlocks, purchase and gift count all come back from the
		// save.
		Assert.Equal(2, Saved.consumedGiftsCount);
	}
}
