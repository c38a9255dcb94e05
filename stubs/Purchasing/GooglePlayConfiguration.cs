// Stand-in for Unity IAP (UnityEngine.Purchasing, the in-app purchase API over the store and billing): Google Play's configuration; the licence key is only stored.
namespace UnityEngine.Purchasing
{
	internal class GooglePlayConfiguration : IGooglePlayConfiguration
	{
		internal string publicKey;

		public void SetPublicKey(string key)
		{
			publicKey = key;
		}
	}
}
