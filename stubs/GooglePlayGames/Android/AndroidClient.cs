// Stand-in for the Play Games service on a device: sign-in succeeds; while signed in it keeps the
// unlocked achievements and the best score per leaderboard and answers true; signed out, false.
using System;
using System.Collections.Generic;
using System.Linq;
using GooglePlayGames.BasicApi;
using UnityEngine;

namespace GooglePlayGames.Android
{
	public class AndroidClient : IPlayGamesClient
	{
		bool signedIn;
		readonly HashSet<string> achievements = new HashSet<string>();
		readonly Dictionary<string, long> scores = new Dictionary<string, long>();

		public void Authenticate(Action<bool> callback)
		{
			signedIn = true;
			callback(true);
		}

		public void UnlockAchievement(string achId, Action<bool> callback)
		{
			if (signedIn) achievements.Add(achId);
			callback(signedIn);
		}

		public void SubmitScore(string lbId, long score, Action<bool> callback)
		{
			if (signedIn && (!scores.ContainsKey(lbId) || scores[lbId] < score)) scores[lbId] = score;
			callback(signedIn);
		}

		public void ShowAchievementsUI()
		{
			Debug.Log("Play Games achievements: " + (signedIn ? string.Join(", ", achievements) : "not signed in"));
		}

		public void ShowLeaderboardUI(string lbId)
		{
			Debug.Log("Play Games leaderboard " + lbId + ": " + (!signedIn ? "not signed in" : scores.ContainsKey(lbId) ? "best " + scores[lbId] : "no score"));
		}

		public void SignOut() { signedIn = false; }
	}
}
