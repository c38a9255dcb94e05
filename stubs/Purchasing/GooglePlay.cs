// Stand-in for Unity IAP (UnityEngine.Purchasing, the in-app purchase API over the store and billing): the Google Play store's name.
namespace UnityEngine.Purchasing
{
	public class GooglePlay
	{
		public const string Name = "GooglePlay";
	}
}
