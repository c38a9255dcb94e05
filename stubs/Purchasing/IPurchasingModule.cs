// Stand-in for Unity IAP (UnityEngine.Purchasing, the in-app purchase API over the store and billing): a module that provides the stores.
namespace UnityEngine.Purchasing
{
	public interface IPurchasingModule
	{
	}
}
