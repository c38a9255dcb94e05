// Stand-in for Unity IAP (UnityEngine.Purchasing, the in-app purchase API over the store and billing): collects the products and store settings to initialize with.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public class ConfigurationBuilder
	{
		internal List<ProductDefinition> products = new List<ProductDefinition>();
		internal GooglePlayConfiguration googlePlay = new GooglePlayConfiguration();

		public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest)
		{
			return new ConfigurationBuilder();
		}

		public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
		{
			products.Add(new ProductDefinition(id, storeIDs));
			return this;
		}

		public T Configure<T>() where T : IStoreConfiguration
		{
			return (T)(object)googlePlay;
		}
	}
}
