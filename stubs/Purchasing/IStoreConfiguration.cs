// Stand-in for Unity IAP (UnityEngine.Purchasing, the in-app purchase API over the store and billing): a store's own configuration.
namespace UnityEngine.Purchasing
{
	public interface IStoreConfiguration
	{
	}
}
