using UnityEngine;
using UnityEngine.Purchasing;

public class IAPManager : SingletonBehaviour<IAPManager>
{
	public static System.Action OnRestoredPurchases;
	public static System.Action OnRestoredFailed;

	public void RestorePurchases()
	{
		StoreService.RestoreTransactions(OnRestored);
	}

	void OnRestored(bool success)
	{
		if(success)
		{
			if(OnRestoredPurchases != null)
				OnRestoredPurchases();
		}
		else
		{
			if(OnRestoredFailed != null)
				OnRestoredFailed();
		}
	}
}
