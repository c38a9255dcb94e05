// Stand-in for Unity's Social API (game services sign-in and leaderboards): the signed-in player.
using System;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}
}
