// Stand-in for Unity IAP (UnityEngine.Purchasing, the in-app purchase API over the store and billing): a purchase the store processed.
namespace UnityEngine.Purchasing
{
	public class PurchaseEventArgs
	{
		public Product purchasedProduct;

		internal PurchaseEventArgs(Product purchasedProduct)
		{
			this.purchasedProduct = purchasedProduct;
		}
	}
}
