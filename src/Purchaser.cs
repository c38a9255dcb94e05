/*
 * Wraps the store in one object that survives scene loads, and reports results only through the
 * three static callbacks. OnInitializeCompleted fires once when initialization ends, either way.
 * OnPurchaseSuccess fires for every bought or restored product, and OnPurchaseFail fires for every
 * request that fails. Start registers a single non-consumable product with its App Store and
 * Google Play ids, then passes this object to UnityPurchasing as the listener. Until OnInitialized
 * stores the controller and extensions, buying fails at once with NotInitialized and restoring
 * does nothing. initializationInProgress stays true from Start until either initialization
 * callback arrives.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;

// In-app purchases through Unity IAP. GameController sets the product ids and the licence key before
// creating it; it initializes the store when it starts and stays across scenes.
public class Purchaser : MonoBehaviour, IStoreListener
{
	public enum FailureReason { NotInitialized, ProductUnavailable, PurchaseFailed };

	/// <summary>
	/// Set in Awake, so it refers to the most recently awakened Purchaser.
	/// </summary>
	public static Purchaser inst;

	/// <summary>
	/// All four are read by Start, so they must be set before this component starts.
	/// </summary>
	public static string productIDNonConsumable;
	public static string iosNoAdsProductId;
	public static string androidNoAdsProductId;
	public static string googlePlayLicenseKey;

	public static bool initializationInProgress = false;

	public static Action<bool> OnInitializeCompleted;
	public static Action<PurchaseEventArgs> OnPurchaseSuccess;
	public static Action<FailureReason> OnPurchaseFail;

	private IStoreController storeController;
	private IExtensionProvider storeExtensions;

	void Awake()
	{
		inst = this;
		DontDestroyOnLoad(gameObject);
	}

	void Start()
	{
		Debug.Log("Purchaser::Start");
		initializationInProgress = true;
		ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
		// IDs maps each store-specific product id to the name of its store.
		builder.AddProduct(productIDNonConsumable, ProductType.NonConsumable, new IDs
		{
			{ iosNoAdsProductId, AppleAppStore.Name },
			{ androidNoAdsProductId, GooglePlay.Name }
		});
		builder.Configure<IGooglePlayConfiguration>().SetPublicKey(googlePlayLicenseKey);
		UnityPurchasing.Initialize(this, builder);
	}

	public bool IsInitialized()
	{
		// Both are set together in OnInitialized, so either test alone would do.
		return storeController != null && storeExtensions != null;
	}

	public void BuyNonConsumable(string productId)
	{
		if (!IsInitialized())
		{
			Debug.Log("Purchaser::BuyNonConsumable not initialized");
			Fail(FailureReason.NotInitialized);
			return;
		}
		Product product = storeController.products.WithID(productId);
		if (product == null)
		{
			Debug.Log("Purchaser::BuyNonConsumable unknown product " + productId);
			Fail(FailureReason.ProductUnavailable);
			return;
		}
		Debug.Log("Purchaser::BuyNonConsumable " + productId);
		// The result arrives later, through ProcessPurchase or OnPurchaseFailed.
		storeController.InitiatePurchase(product);
	}

	// Restored products come back through ProcessPurchase.
	public void RestorePurchases()
	{
		if (!IsInitialized())
		{
			Debug.Log("Purchaser::RestorePurchases not initialized");
			return;
		}
		// Google Play restores the owned products by itself when the store initializes.
		if (Application.platform == RuntimePlatform.Android)
		{
			Debug.Log("Purchaser::RestorePurchases restored at initialization on Android");
			return;
		}
		Debug.Log("Purchaser::RestorePurchases");
		// The restore's success flag is only logged; the restored products reach OnPurchaseSuccess
		// one by one.
		storeExtensions.GetExtension<IAppleExtensions>().RestoreTransactions(result =>
		{
			Debug.Log("Purchaser::RestorePurchases finished: " + result);
		});
	}

	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
		Debug.Log("Purchaser::OnInitialized");
		storeController = controller;
		storeExtensions = extensions;
		Completed(true);
	}

	public void OnInitializeFailed(InitializationFailureReason error)
	{
		Debug.Log("Purchaser::OnInitializeFailed " + error);
		Completed(false);
	}

	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
	{
		Debug.Log("Purchaser::ProcessPurchase " + args.purchasedProduct.definition.id);
		if (OnPurchaseSuccess != null)
		{
			OnPurchaseSuccess(args);
		}
		// Complete tells Unity IAP the purchase is finished, so the store does not deliver it
		// again.
		return PurchaseProcessingResult.Complete;
	}

	public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
	{
		Debug.Log("Purchaser::OnPurchaseFailed " + product.definition.id + ", " + failureReason);
		// Every store reason is reported as PurchaseFailed; the detailed reason only reaches the
		// log.
		Fail(FailureReason.PurchaseFailed);
	}

	private void Completed(bool success)
	{
		initializationInProgress = false;
		// With no subscriber the result is dropped, but the in-progress flag is still cleared
		// first.
		if (OnInitializeCompleted != null)
		{
			OnInitializeCompleted(success);
		}
	}

	private void Fail(FailureReason reason)
	{
		if (OnPurchaseFail != null)
		{
			OnPurchaseFail(reason);
		}
	}
}
