// Stand-in for Unity IAP (UnityEngine.Purchasing, the in-app purchase API over the store and billing): the Apple store's name.
namespace UnityEngine.Purchasing
{
	public class AppleAppStore
	{
		public const string Name = "AppleAppStore";
	}
}
