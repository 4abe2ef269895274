using UnityEngine;

public class TimeManager : SingletonBehaviour<TimeManager>
{
	public static System.Action OnApplicationUnpaused;
	public static System.Action OnApplicationPaused;

	public int SecondsSinceSuspend { get; private set;}

	public override void Awake()
	{
		base.Awake();

		// Without a saved stamp, SecondsSinceSuspend stays 0.
		if(PlayerPrefs.HasKey("SuspendTimeStamp"))
		{
			System.DateTime time = ConvertStringToDateTime(PlayerPrefs.GetString("SuspendTimeStamp"));
			SecondsSinceSuspend = SecondsBetweenDateTimes(System.DateTime.UtcNow, time);
		}
	}

	public void SaveCurrentTimeStamp()
	{
		// Written in the current culture's default format and read back with Convert.ToDateTime,
		// so both steps must run under the same culture.
		PlayerPrefs.SetString("SuspendTimeStamp", System.DateTime.UtcNow.ToString());
	}

	private int SecondsBetweenDateTimes(System.DateTime dt1, System.DateTime dt2)
	{
		return (int)dt1.Subtract(dt2).TotalSeconds;
	}

	System.DateTime ConvertStringToDateTime(string str)
	{
		return System.Convert.ToDateTime(str);
	}
		

	public void OnApplicationPause(bool paused)
	{
		if(paused)
		{
			if(OnApplicationPaused != null)
				OnApplicationPaused();

			SaveCurrentTimeStamp();
		}
		else
		{
			// The first resume after install only clears the flag. Later resumes recompute the
			// time away, notify listeners and show the welcome page.
			if(SaveData.IsFirstLaunchTime())
			{
				SaveData.SetFirstLaunch();
			}
			else
			{
				SecondsSinceSuspend = SecondsBetweenDateTimes(System.DateTime.UtcNow, ConvertStringToDateTime(PlayerPrefs.GetString("SuspendTimeStamp")));
				if(OnApplicationUnpaused != null)
					OnApplicationUnpaused();
            
				IngameUIManager.Instance.ShowWelcomePage();
			}
		}
	}
}
