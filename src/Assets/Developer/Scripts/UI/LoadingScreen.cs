using System.Collections;
using UnityEngine;

public class LoadingScreen : MonoBehaviour
{
	public void StartLoad(string scene)
	{
		DontDestroyOnLoad(gameObject);
		StartCoroutine(Load(scene));
	}

	IEnumerator Load(string scene)
	{
		yield return null; // Show the loading screen first

		SceneHandler.LoadScene(scene);

		yield return null;
		Destroy(gameObject);
	}
}
