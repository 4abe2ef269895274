using UnityEngine;

public class GameManager : SingletonBehaviour<GameManager>
{
	public static System.Action OnGameOver;

	public int Score;

	public static bool IsMarsEnabled()
	{
		return SaveData.GetEngineCount() >= 18; // The rocket is complete
	}

	public void GameOver()
	{
		SaveData.SaveBestScore(Score);

		if(OnGameOver != null)
			OnGameOver();
	}
}
