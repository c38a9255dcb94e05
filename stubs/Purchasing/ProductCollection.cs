// Stand-in for Unity IAP (UnityEngine.Purchasing, the in-app purchase API over the store and billing): the store's products.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public class ProductCollection
	{
		internal List<Product> all = new List<Product>();

		public Product WithID(string id)
		{
			return all.Find(p => p.definition.id == id);
		}
	}
}
