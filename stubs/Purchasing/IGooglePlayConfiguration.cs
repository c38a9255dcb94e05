// Stand-in for Unity IAP (UnityEngine.Purchasing, the in-app purchase API over the store and billing): Google Play's configuration, which takes the licence key.
namespace UnityEngine.Purchasing
{
	public interface IGooglePlayConfiguration : IStoreConfiguration
	{
		void SetPublicKey(string key);
	}
}
