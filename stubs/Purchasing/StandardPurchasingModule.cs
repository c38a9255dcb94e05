// Stand-in for Unity IAP (UnityEngine.Purchasing, the in-app purchase API over the store and billing): the module for the platform's own store.
namespace UnityEngine.Purchasing
{
	public class StandardPurchasingModule : IPurchasingModule
	{
		private static StandardPurchasingModule instance;

		public static StandardPurchasingModule Instance()
		{
			if (instance == null)
				instance = new StandardPurchasingModule();
			return instance;
		}
	}
}
