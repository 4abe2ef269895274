// Stand-in for Unity's UI, EventSystems, SceneManagement and SocialPlatforms modules: only the members
// the game's scripts call. A button's tap is its onClick.Invoke(); a scene load unloads the scene's objects.
using System;

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text;
		public Color color = Color.white;
	}

	public class Image : MonoBehaviour
	{
		public Color color = Color.white;
	}

	public class Button : MonoBehaviour
	{
		public class ButtonClickedEvent
		{
			Action m_calls;

			public void AddListener(Action call) { m_calls += call; }

			public void Invoke()
			{
				if(m_calls != null)
					m_calls();
			}
		}

		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData { }

	public interface IPointerDownHandler
	{
		void OnPointerDown(PointerEventData eventData);
	}

	public interface IPointerUpHandler
	{
		void OnPointerUp(PointerEventData eventData);
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene()
		{
			return new Scene { name = Host.s_scene };
		}

		public static void LoadScene(string sceneName)
		{
			foreach(GameObject go in Host.Objects.ToArray())
				if(go.transform.parent == null && !go.m_keep)
					Object.Destroy(go);
			Host.s_scene = sceneName;
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
		void ReportScore(long score, string board, Action<bool> callback);
		void ShowAchievementsUI();
		void ShowLeaderboardUI();
	}
}
