using System;
using System.Collections.Generic;

[Serializable]
public class SaveGame
{
	public int coins;
	public float HighScore;
	public uint CurrentLevel;
	// A fresh save wears and owns the first items: UnlockCloth unlocks the item after the last unlocked one.
	public string Hat = "EmptyHat";
	public string Back = "EmptyBack";
	public List<string> UnlockedHats = new List<string> { "EmptyHat" };
	public List<string> UnlockedBacks = new List<string> { "EmptyBack" };
	public bool noAdsPurchased;
	public bool muted;
	public bool rateGameProposalWasShown;
	public int sessionsCount;
	public int consumedGiftsCount;
}
