// Stand-in for Unity IAP (UnityEngine.Purchasing, the in-app purchase API over the store and billing): whether the game has finished with a processed purchase.
namespace UnityEngine.Purchasing
{
	public enum PurchaseProcessingResult
	{
		Complete
	}
}
