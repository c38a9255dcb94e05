// Stand-in for Unity IAP (UnityEngine.Purchasing, the in-app purchase API over the store and billing): a product of the store.
namespace UnityEngine.Purchasing
{
	public class Product
	{
		public ProductDefinition definition;

		internal Product(ProductDefinition definition)
		{
			this.definition = definition;
		}
	}
}
