// Stand-in for Unity IAP (UnityEngine.Purchasing, the in-app purchase API over the store and billing): a product's id in each store.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public class IDs : IEnumerable
	{
		internal Dictionary<string, string> byStore = new Dictionary<string, string>();

		public void Add(string id, params string[] stores)
		{
			foreach (string store in stores)
				byStore[store] = id;
		}

		public IEnumerator GetEnumerator()
		{
			return byStore.GetEnumerator();
		}
	}
}
