// Stand-in for Unity IAP (UnityEngine.Purchasing, the in-app purchase API over the store and billing): a product's id, and its id in the platform's store.
namespace UnityEngine.Purchasing
{
	public class ProductDefinition
	{
		public string id;
		internal string storeSpecificId;

		internal ProductDefinition(string id, IDs storeIDs)
		{
			this.id = id;
			string store = Application.platform == RuntimePlatform.Android ? GooglePlay.Name : AppleAppStore.Name;
			if (storeIDs == null || !storeIDs.byStore.TryGetValue(store, out storeSpecificId))
				storeSpecificId = id;
		}
	}
}
