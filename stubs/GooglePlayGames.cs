// Stand-in for Google Play Games (GooglePlayGames), a sign-in service: not rebuilt. It signs in a local
// player, keeps the progress and best scores reported to it, and "shows" a screen by printing what it holds.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
	public class PlayGamesClientConfiguration
	{
		public class Builder
		{
			public PlayGamesClientConfiguration Build()
			{
				return new PlayGamesClientConfiguration();
			}
		}
	}
}

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		static PlayGamesPlatform s_instance;

		Dictionary<string, double> m_progress = new Dictionary<string, double>();
		Dictionary<string, long> m_scores = new Dictionary<string, long>();

		public ILocalUser localUser { get { return this; } }
		public bool authenticated { get; private set; }

		public static void InitializeInstance(BasicApi.PlayGamesClientConfiguration config)
		{
			s_instance = new PlayGamesPlatform();
		}

		public static void Activate()
		{
			Social.Active = s_instance;
		}

		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			callback(true);
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			m_progress[achievementID] = progress;
			callback(true);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if(!m_scores.ContainsKey(board) || score > m_scores[board])
				m_scores[board] = score;
			callback(true);
		}

		public void ShowAchievementsUI()
		{
			foreach(KeyValuePair<string, double> achievement in m_progress)
				Console.WriteLine("[achievements] " + achievement.Key + ": " + achievement.Value + "%");
		}

		public void ShowLeaderboardUI()
		{
			foreach(KeyValuePair<string, long> board in m_scores)
				Console.WriteLine("[leaderboard] " + board.Key + ": " + board.Value);
		}
	}
}
