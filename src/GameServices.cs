using System;
using UnityEngine;

// Leaderboards through Unity's Social API (Game Center, Google Play Games). It signs in when it
// starts and stays across scenes; on Android a failed sign-in destroys it, so it can be created again.
public class GameServices : MonoBehaviour
{
	public static GameServices inst;

	public static Action<bool> OnAuthenticationProcessed;

	void Awake()
	{
		inst = this;
		DontDestroyOnLoad(gameObject);
	}

	void Start()
	{
		Debug.Log("GameServices::Start");
		Social.localUser.Authenticate(success =>
		{
			Debug.Log("GameServices::Start authenticated: " + success);
			if (OnAuthenticationProcessed != null)
			{
				OnAuthenticationProcessed(success);
			}
			if (!success && Application.platform == RuntimePlatform.Android)
			{
				Destroy(gameObject);
			}
		});
	}

	public bool IsInitialized()
	{
		return Social.localUser.authenticated;
	}

	public void ShowLeaderBoards()
	{
		Debug.Log("GameServices::ShowLeaderBoards");
		Social.ShowLeaderboardUI();
	}

	public void SendScoreToLeaderboard(string id, int score)
	{
		if (!IsInitialized())
		{
			Debug.Log("GameServices::SendScoreToLeaderboard not signed in");
			return;
		}
		Social.ReportScore(score, id, success =>
		{
			Debug.Log("GameServices::SendScoreToLeaderboard " + id + " " + score + ": " + success);
		});
	}
}
