// Stand-in for Unity IAP (UnityEngine.Purchasing, the in-app purchase API over the store and billing): the kind of a product.
namespace UnityEngine.Purchasing
{
	public enum ProductType
	{
		NonConsumable
	}
}
