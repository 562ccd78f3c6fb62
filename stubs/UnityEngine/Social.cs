// Stands in for Unity's Social (the real player is not rebuilt): the sign-in stays in force, so no one is
// ever signed in, nothing reaches a leaderboard and every callback hears false.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Social
	{
		public static ILocalUser localUser { get; } = new LocalUser();

		public static void ShowLeaderboardUI()
		{
			Debug.Log( "Social: not signed in, no leaderboard to show." );
		}

		public static void ReportScore( long score, string board, Action<bool> callback )
		{
			callback?.Invoke( false );
		}
	}
}
