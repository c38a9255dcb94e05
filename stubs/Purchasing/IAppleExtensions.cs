// Stand-in for Unity IAP (UnityEngine.Purchasing, the in-app purchase API over the store and billing): the Apple store's extension, which restores bought products.
using System;

namespace UnityEngine.Purchasing
{
	public interface IAppleExtensions : IStoreExtension
	{
		void RestoreTransactions(Action<bool> callback);
	}
}
