// Stand-in for Unity IAP (UnityEngine.Purchasing, the in-app purchase API over the store and billing): initializes the store.
// Nothing is paid here: a purchase is declined unless a test marked the product bought (MarkBought).
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public static class UnityPurchasing
	{
		internal static HashSet<string> bought = new HashSet<string>();

		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			Debug.Log("UnityPurchasing::Initialize " + builder.products.Count + " products");
			if (builder.products.Count == 0)
			{
				listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
				return;
			}
			var store = new Store(listener, builder.products);
			listener.OnInitialized(store, store);
			// Google Play gives back the products the player owns when the store starts.
			if (Application.platform == RuntimePlatform.Android)
				store.Restore();
		}

		// For a test's own call only (the host never calls it): the player owns this product (by its id),
		// as if it had been paid for.
		public static void MarkBought(string id)
		{
			bought.Add(id);
		}
	}
}
