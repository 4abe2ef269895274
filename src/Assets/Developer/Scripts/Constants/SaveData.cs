using UnityEngine;

public static class SaveData
{

	// FIRST LAUNCH

	public static bool IsFirstLaunchTime()
	{
		// Reads true until SetFirstLaunch has run.
		return PlayerPrefsX.GetBool("IsFirstLaunchTime", true);
	}

	public static void SetFirstLaunch()
	{
		PlayerPrefsX.SetBool("IsFirstLaunchTime", false);
	}

	// BEST SCORE

	public static void SaveBestScore(int score)
	{
		// Only a higher score is kept. An unset BestScore reads as 0, so the first positive score
		// is saved.
		if(score > GetBestScore())
		{
			PlayerPrefs.SetInt("BestScore", score);
		}
	}

	public static int GetBestScore()
	{
		return PlayerPrefs.GetInt("BestScore");
	}

	// ENGINE COUNT

	public static void SaveEngineCount(int count)
	{
		PlayerPrefs.SetInt("EngineCount", count);
	}

	public static int GetEngineCount()
	{
		// An unset count reads as 5, the starting engine count. Price and reward tables are
		// indexed with this value, and ButtonAddPiece treats 5 as the tutorial step.
		return PlayerPrefs.GetInt("EngineCount", 5 /* MIN ENGINE COUNT */);
	}

	// COIN AMOUNT
	public static void SaveCoinAmount(int amount)
	{
		PlayerPrefs.SetInt("CoinAmount", amount);
	}

	public static int GetCoinAmount()
	{
		return PlayerPrefs.GetInt("CoinAmount", ResourceManager.CoinStartAmount);
	}

	// NO ADS

	public static void SaveNoAds()
	{
		PlayerPrefsX.SetBool("OwnsNoAds", true);
	}

	public static bool OwnsNoAds()
	{
      return true;
	}

	// TUTORIAL

	public static bool HasTutorialBeenShown()
	{
		// Reading this also marks the tutorial as shown: the first call returns false, every later
		// call returns true.
		if(!PlayerPrefsX.GetBool("TutorialShown"))
		{
			PlayerPrefsX.SetBool("TutorialShown", true);
			return false;
		}
		return true;
	}

	// COLONIZATION

	public static bool HasColonizationTutorialBeenShown()
	{
		// Same read-and-mark behaviour as HasTutorialBeenShown.
		if(!PlayerPrefsX.GetBool("MarsTutorialShown"))
		{
			PlayerPrefsX.SetBool("MarsTutorialShown", true);
			return false;
		}
		return true;
	}

	public static void SavePeopleAmount(int amount)
	{
		PlayerPrefs.SetInt("PeopleAmount", amount);
	}

	public static int GetPeopleAmount()
	{
		return PlayerPrefs.GetInt("PeopleAmount", 0);
	}

	public static bool IsNewRankWaiting()
	{
		return PlayerPrefsX.GetBool("NewRankWaiting");
	}

	public static void SaveNewRank(bool waiting)
	{
		PlayerPrefsX.SetBool("NewRankWaiting", waiting);
	}

	// CUSTOMIZATION ITEM

	public static void SaveLastUsedCustomizationItem(CustomizationItem item)
	{
		PlayerPrefs.SetString("LastUsedItem", item.Name);
	}

	/// <summary>
	/// Matches by name. An unset or unknown name falls back to the first item, so Items must not be
	/// empty.
	/// </summary>
	public static CustomizationItem GetLastUsedCustomizationItem()
	{
		for (int i = 0; i < RocketCustomization.Instance.Items.Length; i++)
		{
			CustomizationItem item = RocketCustomization.Instance.Items[i];
			if(item.Name == PlayerPrefs.GetString("LastUsedItem"))
			{
				return item;
			}
		}
		return RocketCustomization.Instance.Items[0];
	}

	public static void SaveCustomizationItem(CustomizationItem item)
	{
		// The key is built from item.Name, so renaming an item drops its ownership.
		PlayerPrefsX.SetBool("OwnsItem-" + item.Name, true); // Only saving if we own
	}

	public static bool OwnsCustomizationItem(CustomizationItem item)
	{
		return PlayerPrefsX.GetBool("OwnsItem-" + item.Name, false);
	}

	public static bool HasPlayerGotAllCustomizationItems()
	{
		for (int i = 0; i < RocketCustomization.Instance.Items.Length; i++)
		{
			CustomizationItem item = RocketCustomization.Instance.Items[i];
			if(!OwnsCustomizationItem(item))
				return false; // We don't own all items!
		}
		return true; // We owned all items!
	}

	// AUDIO

	public static void SetAudio(bool enabled)
	{
		PlayerPrefsX.SetBool("AudioEnabled", enabled);
	}

	public static bool AudioEnabled()
	{
		return PlayerPrefsX.GetBool("AudioEnabled", true); // Starting state
	}
}
