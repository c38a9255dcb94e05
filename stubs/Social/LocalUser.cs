// Stand-in for Unity's Social API (game services sign-in and leaderboards): the player, whose sign-in
// succeeds unless the host set Social.refuseSignIn.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	internal class LocalUser : ILocalUser
	{
		public bool authenticated { get; private set; }

		public void Authenticate(Action<bool> callback)
		{
			authenticated = !Social.refuseSignIn;
			Debug.Log("Social::Authenticate " + (authenticated ? "signed in" : "refused"));
			callback(authenticated);
		}
	}
}
