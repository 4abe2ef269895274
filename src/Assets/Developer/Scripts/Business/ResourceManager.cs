using System;
using UnityEngine;

public class ResourceManager : SingletonBehaviour<ResourceManager> 
{
	public enum AddStyle { SaveNoAnimation, SaveAnimate, JustAnimate }

	public const int CoinStartAmount = 0;

	public const int CustomizationItemCost = 400;

	public static int CurrentPeoplePrice = 1;
	public static int CurrentPeopleInRocket {get; private set;} = 0;
	public static System.Action<int> OnCoinAmountChanged;
	public static System.Action OnPeopleAmountChangedInRocket;
	public static System.Action<int> OnPeopleAmountChangedOnMars;

	public static int CurrentCoinAmount { get { return SaveData.GetCoinAmount();} }
	public static int CurrentPeopleInMars { get { return SaveData.GetPeopleAmount(); }}

   /// <summary>
   /// Indexed by the saved engine count, so it needs an entry for every count that can be saved. A
   /// fresh save starts at 5 engines, which gives a reward of 10.
   /// </summary>
   private static int[] AdRewards = {10,10,10,10,10,10,25,50,100,200,250,500,1000,1750,2500,3000,3500,4000,5000,5000 };

   private void Start()
   {
      CurrentPeoplePrice = 1;
      CurrentPeopleInRocket = 0;
   }

	void OnEnable()
	{
		GameManager.OnGameOver += OnGameOver;
	}

	void OnDisable()
	{
		GameManager.OnGameOver -= OnGameOver;
	}

	void OnGameOver()
	{
		// One coin per ten points, rounded down: a score of 57 pays 5 coins.
		int coins = Mathf.FloorToInt(GameManager.Instance.Score * 0.1f);
		AddCoins(coins);
	}

	public static bool HasEnoughCoins(int price)
	{
		return SaveData.GetCoinAmount() >= price;
	}

	public static void AddCoins(int amount)
	{
		// The stored balance is written as computed, so callers check HasEnoughCoins first.
		int newAmount = SaveData.GetCoinAmount() + amount;
		SaveData.SaveCoinAmount(newAmount);
		if(OnCoinAmountChanged != null)
			OnCoinAmountChanged(amount);
	}

	public static void DeductCoins(int amount)
	{
		int newAmount = SaveData.GetCoinAmount() - amount;
		SaveData.SaveCoinAmount(newAmount);
		// Both AddCoins and DeductCoins pass the amount moved, with no sign, not the new balance.
		// Listeners read CurrentCoinAmount for the total.
		if(OnCoinAmountChanged != null)
			OnCoinAmountChanged(amount);
	}

	/// <summary>
	/// first marks the free person added when the scene starts. It neither raises the price nor
	/// spawns a figure.
	/// </summary>
	public static void AddPeopleToRocket(int amount, bool first = false)
	{
		if(!first)
			CurrentPeoplePrice++;

		CurrentPeopleInRocket++;
		if(!first)
			RocketTower.Instance.SpawnPeople();

		if(OnPeopleAmountChangedInRocket != null)
			OnPeopleAmountChangedInRocket();
	}

	public static void AddPeopleOnMars(int amount, AddStyle style)
	{
		if(style == AddStyle.SaveNoAnimation)
		{
			SaveMarsPeople(amount);
		}
		else if(style == AddStyle.JustAnimate)
		{
			// JustAnimate only notifies listeners; nothing is stored.
			if(OnPeopleAmountChangedOnMars != null)
				OnPeopleAmountChangedOnMars(amount);
		}
		else if(style == AddStyle.SaveAnimate)
		{
			SaveMarsPeople(amount);

			if(OnPeopleAmountChangedOnMars != null)
				OnPeopleAmountChangedOnMars(amount);
		}
	}

	static void SaveMarsPeople(int amount)
	{
		// This runs before the total is saved, because GotRankUp adds the amount to the stored
		// total itself.
		if(Ranks.GotRankUp(amount))
		{
			SaveData.SaveNewRank(true);
		}
		
		int newAmount = SaveData.GetPeopleAmount() + amount;
		SaveData.SavePeopleAmount(newAmount);
	}

	public static int GetNextPiecePrice()
	{
		int engineCount = SaveData.GetEngineCount();
		return Constants.PiecePrices[engineCount];
	}

	public static int GetRewardAmount()
	{
		int numEngines = SaveData.GetEngineCount();
		return AdRewards[numEngines];
	}

	public static int GetOfflineCoins()
	{
		float time = TimeManager.Instance.SecondsSinceSuspend;
		// Capped at 14 days (1,209,600 seconds). At 0.5 coins per second that is at most 604,800
		// coins.
		time = Mathf.Clamp(time,0,14 * 24 * 3600);

		float cps = Ranks.GetCurrentRank().CoinsPerSecond;

		return (int)(cps * time);
	}

}
