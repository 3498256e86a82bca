// Stand-in for the Google Play Games plug-in's platform: every call is passed on to the client
// that PlayGamesClientFactory (src/) gives.
using System;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		static PlayGamesPlatform instance;
		readonly IPlayGamesClient client = PlayGamesClientFactory.GetPlatformPlayGamesClient();

		public static bool DebugLogEnabled { get; set; }

		public static PlayGamesPlatform Instance
		{
			get { return instance ?? (instance = new PlayGamesPlatform()); }
		}

		public static PlayGamesPlatform Activate()
		{
			Social.Active = Instance;
			return Instance;
		}

		public ILocalUser localUser { get { return this; } }
		public void Authenticate(Action<bool> callback) { client.Authenticate(callback); }
		/// <summary>
		/// This stub ignores progress and unlocks on every report, whereas the plug-in reveals an
		/// achievement at a progress of 0 and unlocks it at 100.
		/// </summary>
		public void ReportProgress(string achievementID, double progress, Action<bool> callback) { client.UnlockAchievement(achievementID, callback); }
		public void ReportScore(long score, string board, Action<bool> callback) { client.SubmitScore(board, score, callback); }
		public void ShowAchievementsUI() { client.ShowAchievementsUI(); }
		public void ShowLeaderboardUI(string lbId) { client.ShowLeaderboardUI(lbId); }
		public void SignOut() { client.SignOut(); }
	}
}

namespace GooglePlayGames.BasicApi
{
	public interface IPlayGamesClient
	{
		void Authenticate(Action<bool> callback);
		void UnlockAchievement(string achId, Action<bool> callback);
		void SubmitScore(string lbId, long score, Action<bool> callback);
		void ShowAchievementsUI();
		void ShowLeaderboardUI(string lbId);
		void SignOut();
	}

	/// <summary>The editor's client: it logs each call; sign-in fails and every callback gets false.</summary>
	public class DummyClient : IPlayGamesClient
	{
		public void Authenticate(Action<bool> callback) { Debug.Log("DummyClient: Authenticate"); callback(false); }
		public void UnlockAchievement(string achId, Action<bool> callback) { Debug.Log("DummyClient: UnlockAchievement " + achId); callback(false); }
		public void SubmitScore(string lbId, long score, Action<bool> callback) { Debug.Log("DummyClient: SubmitScore " + lbId + " " + score); callback(false); }
		public void ShowAchievementsUI() { Debug.Log("DummyClient: ShowAchievementsUI"); }
		public void ShowLeaderboardUI(string lbId) { Debug.Log("DummyClient: ShowLeaderboardUI " + lbId); }
		public void SignOut() { Debug.Log("DummyClient: SignOut"); }
	}
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
	public class TurnBasedMatch { }

	public class Invitation { }
}
