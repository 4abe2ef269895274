// Stand-in for Unity IAP (UnityEngine.Purchasing), the app stores' billing: not rebuilt. It answers unpaid:
// a restore fails unless a test's own call sets RestoreSucceeds; it answers on a later frame, never inside the call.
namespace UnityEngine.Purchasing
{
	public static class StoreService
	{
		public static bool RestoreSucceeds;

		public static void RestoreTransactions(System.Action<bool> onRestored)
		{
			bool succeeded = RestoreSucceeds;
			Host.NextFrame(() => onRestored(succeeded));
		}
	}
}
