// Stand-in for Unity IAP (UnityEngine.Purchasing, the in-app purchase API over the store and billing): why initialization failed.
namespace UnityEngine.Purchasing
{
	public enum InitializationFailureReason
	{
		NoProductsAvailable
	}
}
