// Stand-in for Unity IAP (UnityEngine.Purchasing, the in-app purchase API over the store and billing): the initialized store's products and purchases.
namespace UnityEngine.Purchasing
{
	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}
}
