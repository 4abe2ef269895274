using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;

public static class LeaderboardID
{
	public enum ID { Highscore }

	/// <summary>
	/// Ordered to match ID: each enum value's number is its index in this array.
	/// </summary>
	public static readonly string[] PlatformIDs = {"YOUR_LEADERBOARD_ID"};

	public static string GetPlatformID(ID id)
	{
		return PlatformIDs[(int)id];
	}
}

public class SocialManager : MonoBehaviour 
{
	void Start()
	{
		// Kept across scene loads, so the platform is set up once.
		DontDestroyOnLoad(this);

		// Activate the Google Play Games platform
		PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.
		Builder()
		.Build();

		PlayGamesPlatform.InitializeInstance(config);
		PlayGamesPlatform.Activate();
		// authenticate user:

		if (!Social.Active.localUser.authenticated)
		{

			// The result is only logged. The static methods below return without doing anything
			// until a sign-in has succeeded.
			Social.localUser.Authenticate((bool success) => {
				if (success)
				{
					Debug.Log("Authentication successful");
				}
				else
				{
					Debug.Log("Authentication failed");
				}
			});
		}
	}

	public static void ReportProgress(string id, double progress)
	{
		if (!Social.localUser.authenticated) return;

		Social.ReportProgress(id, progress, 
			(bool success) => 
                                       {
			if(success)
				Debug.Log("Reported: " + id + " with progress: " + progress + " State: " + success);
			else Debug.Log("Failed to report: " + id);
		});
	}

	public static void ReportHighscore(long score, LeaderboardID.ID id)
	{
		if (!Social.localUser.authenticated) return;

		// The outcome of the report is not checked.
		Social.ReportScore(score, LeaderboardID.GetPlatformID(id), (bool success) => {
		});
	}

	public static void ShowAchievementsUI()
	{
		if (!Social.localUser.authenticated) return;

		Social.ShowAchievementsUI();
	}

	public static void ShowLeaderboardUI()
	{
		if (!Social.localUser.authenticated) return;

		Social.ShowLeaderboardUI();
	}
}
