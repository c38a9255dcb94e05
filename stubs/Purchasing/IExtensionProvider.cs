// Stand-in for Unity IAP (UnityEngine.Purchasing, the in-app purchase API over the store and billing): gives a store's own extensions.
namespace UnityEngine.Purchasing
{
	public interface IExtensionProvider
	{
		T GetExtension<T>() where T : IStoreExtension;
	}
}
