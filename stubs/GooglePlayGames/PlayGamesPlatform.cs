// Plain stand-in of the Google Play Games sign-in service. Activate makes it Social.Active; the local
// player signs in, with the answer on a later frame as from a server; it keeps the best score of each
// leaderboard and the progress of each achievement, and its two screens print what it keeps.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
	// Named by the game's using directive only.
	public static class CommonTypes { }
}

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		public readonly Dictionary<string, long> scores = new Dictionary<string, long>();
		public readonly Dictionary<string, double> achievements = new Dictionary<string, double>();
		readonly LocalUser user = new LocalUser();

		public static PlayGamesPlatform Instance { get; private set; }

		public static PlayGamesPlatform Activate()
		{
			if (!(Social.Active is PlayGamesPlatform)) Instance = new PlayGamesPlatform();
			Social.Active = Instance;
			return Instance;
		}

		public ILocalUser localUser { get { return user; } }
		public ILeaderboard CreateLeaderboard() { return new Leaderboard { platform = this }; }

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (user.authenticated) achievements[achievementID] = Math.Max(progress, achievements.GetValueOrDefault(achievementID));
			callback(user.authenticated);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (user.authenticated) scores[board] = Math.Max(score, scores.GetValueOrDefault(board));
			callback(user.authenticated);
		}

		public void ShowAchievementsUI()
		{
			Debug.Log("Achievements: " + string.Join(", ", achievements.Select(a => a.Key + " " + a.Value + "%")));
		}

		public void ShowLeaderboardUI(string board)
		{
			Debug.Log("Leaderboard " + board + ": " + scores.GetValueOrDefault(board));
		}

		class LocalUser : ILocalUser
		{
			public string id { get { return "local player"; } }
			public bool authenticated { get; private set; }

			public void Authenticate(Action<bool> callback)
			{
				Host.Later(() => { authenticated = true; callback(true); });
			}
		}

		class Score : IScore
		{
			public long value { get; set; }
		}

		class Leaderboard : ILeaderboard
		{
			internal PlayGamesPlatform platform;
			string[] users = new string[0];
			public string id { get; set; }
			public IScore localUserScore { get; private set; }

			public void SetUserFilter(string[] userIDs) { users = userIDs; }

			public void LoadScores(Action<bool> callback)
			{
				Host.Later(() =>
				{
					bool ok = platform.user.authenticated;
					if (ok && users.Contains(platform.user.id)) localUserScore = new Score { value = platform.scores.GetValueOrDefault(id) };
					callback(ok);
				});
			}
		}
	}
}
