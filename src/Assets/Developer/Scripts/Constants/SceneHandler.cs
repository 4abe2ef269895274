using UnityEngine;
using UnityEngine.SceneManagement;

public class SceneHandler : MonoBehaviour 
{
	public static void LoadTutorial()
	{
		// Needs a prefab named LoadingScreen in a Resources folder, carrying a LoadingScreen
		// component.
		GameObject loadScreen = (GameObject) Instantiate(Resources.Load("LoadingScreen"));
		loadScreen.GetComponent<LoadingScreen>().StartLoad("Tutorial");
	}

	public static void RestartLevel()
	{
		GameObject loadScreen = (GameObject) Instantiate(Resources.Load("LoadingScreen"));
		loadScreen.GetComponent<LoadingScreen>().StartLoad(SceneManager.GetActiveScene().name);
	}

	public static void LoadSceneWithLoadingScreen(string scene)
	{
		GameObject loadScreen = (GameObject) Instantiate(Resources.Load("LoadingScreen"));
		loadScreen.GetComponent<LoadingScreen>().StartLoad(scene);
	}

	public static void LoadScene(string scene)
	{
		SceneManager.LoadScene(scene);
	}

	public static void WipeProgressAndRestart()
	{
		// Clears every PlayerPrefs key, including the suspend stamp and the first-launch flag,
		// before Init reloads.
		PlayerPrefs.DeleteAll();

		LoadSceneWithLoadingScreen("Init");
	}
}
