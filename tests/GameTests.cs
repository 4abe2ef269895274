using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the scene that the example builds, with the stand-in's frames run between steps
public class GameTests
{
	StringWriter m_printed = new StringWriter();

	public GameTests()
	{
		Host.Reset();
		ResourceManager.OnPeopleAmountChangedOnMars = null;
		Console.SetOut(m_printed);
	}

	static void Launch()
	{
		Game.Build();
		Host.Run(0.5f);
	}

	static string Shown(string name)
	{
		GameObject go = Game.Find(name);
		return go == null ? null : go.GetComponent<Text>().text;
	}

	[Fact]
	public void PopupButtonsOpenAPopupOverAnotherAndCloseBackToIt()
	{
		SaveData.SetFirstLaunch();
		PlayerPrefs.SetString("SuspendTimeStamp", DateTime.UtcNow.ToString());
		Launch();
		Assert.NotNull(Game.Find("welcomeContent"));
		Game.Command("tap settingsOpen");
		Assert.Null(Game.Find("welcomeContent"));
		Assert.NotNull(Game.Find("settingsContent"));
		Game.Command("tap settingsClose");
		Assert.NotNull(Game.Find("welcomeContent"));
		Assert.Null(Game.Find("settingsContent"));
	}

	[Fact]
	public void SettingsToggleSavedAudioRateTheAppAndRestoreUnpaid()
	{
		SaveData.SetAudio(false);
		Application.platform = RuntimePlatform.Android;
		Launch();
		Assert.Equal(0f, AudioListener.volume);
		Game.Command("tap settingsOpen");
		Assert.Equal("Audio: off", Shown("audioOff"));
		Game.Command("tap audio");
		Assert.True(SaveData.AudioEnabled());
		Assert.Equal(1f, AudioListener.volume);
		Assert.Equal("Audio: on", Shown("audioOn"));
		Game.Command("tap rate");
		Assert.Contains("[open url] https://play.google.com/", m_printed.ToString());
		Game.Command("tap restore");
		Assert.NotNull(Game.Find("restoreFailed"));
		Game.Command("wait 1");
		Assert.NotNull(Game.Find("restore"));
		Assert.Null(Game.Find("restoreFailed"));
	}

	[Fact]
	public void RestoreShowsRestoringThenRestoredWhenTheStoreSaysSo()
	{
		StoreService.RestoreSucceeds = true;
		Launch();
		Game.Command("tap settingsOpen");
		Game.Find("restore").GetComponent<Button>().onClick.Invoke();
		Assert.NotNull(Game.Find("restoring"));
		Host.Run(0.1f);
		Assert.NotNull(Game.Find("restored"));
	}

	[Fact]
	public void BestScoreDisplayShowsTheSavedBestScore()
	{
		Launch();
		Game.Command("gameover 300");
		Assert.Equal("300", Shown("bestScore"));
		Game.Find("bestScoreDisplay").GetComponent<BestScoreDisplay>().Hide();
		Assert.Null(Game.Find("bestScore"));
	}

	[Fact]
	public void TappingAddPersonBuysOneAtTheCurrentPrice()
	{
		SaveData.SaveEngineCount(18);
		SaveData.SaveCoinAmount(10);
		Launch();
		Game.Command("tap addPerson");
		Assert.Equal(9, ResourceManager.CurrentCoinAmount);
		Assert.Equal("2", Shown("addPerson"));
		Assert.Equal(1, Game.Find("tower").transform.childCount);
		Assert.Contains("[sound] spawnPeople", m_printed.ToString());
	}

	[Fact]
	public void FirstPersonIsFreeAndHoldingBuysAgainUntilTheCoinsRunOut()
	{
		SaveData.SaveEngineCount(18);
		SaveData.SaveCoinAmount(20);
		Launch();
		Assert.Equal(1, ResourceManager.CurrentPeopleInRocket);
		Game.Command("hold addPerson 1");
		Assert.Equal(6, ResourceManager.CurrentPeopleInRocket); // Prices 1 to 5
		Assert.Equal(5, ResourceManager.CurrentCoinAmount);
		Assert.Equal("6", Shown("addPerson"));
		Assert.Equal("Not enough coins", Shown("needCoins"));
	}

	[Fact]
	public void TappingAddEngineBuysItAndRebuildsTheRocketWithTheLastUsedItem()
	{
		SaveData.SaveCoinAmount(60);
		Launch();
		SaveData.SaveLastUsedCustomizationItem(RocketCustomization.Instance.Items[2]);
		Assert.NotNull(Game.Find("tutorial"));
		Game.Find("addEngine").GetComponent<Button>().onClick.Invoke();
		Assert.NotNull(Game.Find("flashContent"));
		Host.Run(0.5f);
		Assert.Null(Game.Find("flashContent"));
		Assert.Equal("10", Shown("coins"));
		Assert.Equal("6 / 18", Shown("engines"));
		Assert.Equal("100", Shown("addEngine"));
		Assert.Null(Game.Find("tutorial"));
		Image[] pieces = Rocket.Instance.m_enginePieces;
		Assert.Equal(6, pieces.Count(p => p.gameObject.activeInHierarchy));
		Assert.Equal(RocketCustomization.Instance.Items[2].Color, pieces[0].color);
		Assert.Equal(6f / 18f, RocketTower.Instance.transform.localScale.y);
		Assert.Contains("[sound] rocketConstruct", m_printed.ToString());
		Assert.Contains("[particles]", m_printed.ToString());
	}

	[Fact]
	public void AddEngineIsGreyedWithoutCoinsAndTheEighteenthHidesItForTheColony()
	{
		Launch();
		Game.Command("tap addEngine");
		Assert.Equal(5, SaveData.GetEngineCount());
		Assert.NotEqual(Color.white, Game.Find("addEngine").GetComponent<Text>().color);
		Assert.Null(Game.Find("tutorial"));

		SaveData.SaveEngineCount(17);
		SaveData.SaveCoinAmount(3000);
		Launch();
		Assert.Null(Game.Find("addPerson"));
		Game.Find("addEngine").GetComponent<ButtonAddPiece>().m_tutorial = null; // Optional
		Game.Command("tap addEngine");
		Assert.Null(Game.Find("addEngine"));
		Assert.Equal("1", Shown("addPerson"));
	}

	[Fact]
	public void GameOverPaysATenthOfTheScoreAndPricesFollowTheEngines()
	{
		Launch();
		Game.Command("gameover 505");
		Assert.Equal("50", Shown("coins"));
		Assert.Equal(50, ResourceManager.GetNextPiecePrice());
		Assert.Equal(10, ResourceManager.GetRewardAmount());
		SaveData.SaveEngineCount(17);
		Assert.Equal(3000, ResourceManager.GetNextPiecePrice());
		Assert.Equal(4000, ResourceManager.GetRewardAmount());
	}

	[Fact]
	public void PeopleOnMarsAreSavedOrAnimatedByStyleAndFlagARankUp()
	{
		int animated = 0;
		ResourceManager.OnPeopleAmountChangedOnMars += amount => animated += amount;
		ResourceManager.AddPeopleOnMars(10, ResourceManager.AddStyle.SaveNoAnimation);
		Assert.Equal(10, ResourceManager.CurrentPeopleInMars);
		Assert.Equal(0, animated);
		ResourceManager.AddPeopleOnMars(5, ResourceManager.AddStyle.JustAnimate);
		Assert.Equal(10, ResourceManager.CurrentPeopleInMars);
		Assert.False(SaveData.IsNewRankWaiting());
		ResourceManager.AddPeopleOnMars(5, ResourceManager.AddStyle.SaveAnimate);
		Assert.Equal(15, ResourceManager.CurrentPeopleInMars);
		Assert.Equal(10, animated);
		Assert.True(SaveData.IsNewRankWaiting());
	}

	[Fact]
	public void ResumingAfterTimeAwayCreditsTheRanksCoinsButNotOnFirstLaunch()
	{
		SaveData.SavePeopleAmount(15); // Flight Operator: 1/45 coins a second
		Launch();
		Assert.Null(Game.Find("welcomeContent"));
		Game.Command("pause");
		Assert.True(PlayerPrefs.HasKey("SuspendTimeStamp"));
		PlayerPrefs.SetString("SuspendTimeStamp", DateTime.UtcNow.AddHours(-1).ToString());
		Game.Command("resume");
		Assert.Equal("80", Shown("welcomeCoins"));
		Assert.Equal("80", Shown("coins"));
	}

	[Fact]
	public void OfflineCoinsStopAtFourteenDays()
	{
		SaveData.SavePeopleAmount(15);
		SaveData.SetFirstLaunch();
		PlayerPrefs.SetString("SuspendTimeStamp", DateTime.UtcNow.AddDays(-20).ToString());
		Launch();
		Assert.Equal(26880, ResourceManager.CurrentCoinAmount);
	}

	[Fact]
	public void RankFollowsPeopleOnMarsAndStopsAtTheTop()
	{
		SaveData.SavePeopleAmount(14);
		Assert.Equal("Novice", Ranks.GetCurrentRank().Title);
		Assert.False(Ranks.GotRankUp(0));
		Assert.True(Ranks.GotRankUp(1));
		SaveData.SavePeopleAmount(15);
		Assert.Equal("Flight Operator", Ranks.GetCurrentRank().Title);
		SaveData.SavePeopleAmount(10000);
		Assert.Equal("Almost Elon", Ranks.GetCurrentRank().Title);
		Assert.False(Ranks.GotRankUp(100000));
	}

	[Fact]
	public void SaveDataKeepsTheBestScoreTutorialsAndCustomizationItems()
	{
		Launch();
		SaveData.SaveBestScore(10);
		SaveData.SaveBestScore(5);
		Assert.Equal(10, SaveData.GetBestScore());
		Assert.False(SaveData.HasTutorialBeenShown());
		Assert.True(SaveData.HasTutorialBeenShown());
		Assert.False(SaveData.HasColonizationTutorialBeenShown());
		Assert.True(SaveData.HasColonizationTutorialBeenShown());

		CustomizationItem[] items = RocketCustomization.Instance.Items;
		Assert.Same(items[0], SaveData.GetLastUsedCustomizationItem());
		SaveData.SaveLastUsedCustomizationItem(items[1]);
		Assert.Same(items[1], SaveData.GetLastUsedCustomizationItem());
		foreach(CustomizationItem item in items.Skip(1))
			SaveData.SaveCustomizationItem(item);
		Assert.False(SaveData.HasPlayerGotAllCustomizationItems());
		SaveData.SaveCustomizationItem(items[0]);
		Assert.True(SaveData.HasPlayerGotAllCustomizationItems());
	}

	[Fact]
	public void ScenesLoadBehindTheLoadingScreenAndAWipeRestartsFromInit()
	{
		Launch();
		GameObject managers = Game.Find("managers");
		SceneHandler.RestartLevel();
		Host.Run(Host.FrameTime);
		Assert.False(managers);
		Assert.NotNull(Game.Find("LoadingScreen(Clone)"));
		Host.Run(0.1f);
		Assert.Null(Game.Find("LoadingScreen(Clone)"));
		Assert.Equal("Game", SceneManager.GetActiveScene().name);

		SceneHandler.LoadTutorial();
		Host.Run(0.1f);
		Assert.Equal("Tutorial", SceneManager.GetActiveScene().name);

		SaveData.SaveCoinAmount(100);
		SceneHandler.WipeProgressAndRestart();
		Host.Run(0.1f);
		Assert.Equal(0, ResourceManager.CurrentCoinAmount);
		Assert.Equal("Init", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void SocialSignsInAndReportsToThePlatform()
	{
		Launch();
		Assert.True(Social.localUser.authenticated);
		SocialManager.ReportHighscore(500, LeaderboardID.ID.Highscore);
		SocialManager.ReportProgress("first_engine", 100);
		SocialManager.ShowLeaderboardUI();
		SocialManager.ShowAchievementsUI();
		Assert.Contains("[leaderboard] YOUR_LEADERBOARD_ID: 500", m_printed.ToString());
		Assert.Contains("[achievements] first_engine: 100%", m_printed.ToString());
	}
}
