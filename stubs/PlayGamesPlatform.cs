// Stand-in for the Google Play Games plug-in, a sign-in and leaderboard service: Activate makes it
// the active social platform; its local user signs in at once; a leaderboard is shown by printing
// its id.
using System;
using UnityEngine;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		public static PlayGamesPlatform Activate()
		{
			var platform = new PlayGamesPlatform();
			Social.Active = platform;
			return platform;
		}

		public ILocalUser localUser { get { return this; } }

		public bool authenticated { get; private set; }

		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			callback(true);
		}

		public void ShowLeaderboardUI(string leaderboardId) { Console.WriteLine("leaderboard " + leaderboardId + " shown"); }
	}
}
