// Stand-in for Unity IAP (UnityEngine.Purchasing, the in-app purchase API over the store and billing): the store after initialization: its products, purchases and the Apple extension's restore.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	internal class Store : IStoreController, IExtensionProvider, IAppleExtensions
	{
		private IStoreListener listener;
		private ProductCollection collection = new ProductCollection();

		internal Store(IStoreListener listener, List<ProductDefinition> definitions)
		{
			this.listener = listener;
			foreach (ProductDefinition definition in definitions)
				collection.all.Add(new Product(definition));
		}

		public ProductCollection products
		{
			get { return collection; }
		}

		/// <summary>
		/// The outcome comes at once from the ids in UnityPurchasing.bought and reaches the
		/// listener before this returns, while the real store asks the user and answers later.
		/// </summary>
		public void InitiatePurchase(Product product)
		{
			if (UnityPurchasing.bought.Contains(product.definition.id))
			{
				Debug.Log("UnityPurchasing::InitiatePurchase " + product.definition.storeSpecificId + " bought");
				listener.ProcessPurchase(new PurchaseEventArgs(product));
			}
			else
			{
				Debug.Log("UnityPurchasing::InitiatePurchase " + product.definition.storeSpecificId + " declined");
				listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
			}
		}

		public T GetExtension<T>() where T : IStoreExtension
		{
			return (T)(object)this;
		}

		public void RestoreTransactions(Action<bool> callback)
		{
			Restore();
			callback(true);
		}

		internal void Restore()
		{
			foreach (Product product in collection.all)
				if (UnityPurchasing.bought.Contains(product.definition.id))
				{
					Debug.Log("UnityPurchasing::Restore " + product.definition.storeSpecificId);
					listener.ProcessPurchase(new PurchaseEventArgs(product));
				}
		}
	}
}
