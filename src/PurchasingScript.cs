/*
 * Sells one non-consumable product through Unity IAP. Start registers the product and begins
 * initialisation. OnInitialized keeps the store controller that BuyNonConsumable needs, so a
 * purchase attempted before then only shows a message. ProcessPurchase stores the removal of ads
 * and updates the lives.
 */
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Sells the "remove ads" product through Unity IAP. A bought product stores "RemoveAds" = "Yes"
/// and gives the 20 lives; a failed purchase or an unknown id shows a message.
/// </summary>
public class PurchasingScript : MonoBehaviour, IStoreListener
{
	public static PurchasingScript _instance;

	public const string removeAdsProductId = "remove_ads";

	IStoreController storeController;

	void Awake ()
	{
		_instance = this;
	}

	void Start ()
	{
		ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
		builder.AddProduct(removeAdsProductId, ProductType.NonConsumable);
		UnityPurchasing.Initialize(this, builder);
	}

	public void BuyNonConsumable (string iapID)
	{
		// With no controller yet, or an unknown id, product stays null and the unavailable message
		// is shown.
		Product product = storeController == null ? null : storeController.products.WithID(iapID);
		if (product == null || !product.availableToPurchase)
		{
			UIManager._instance.ShowAGenericMessage("This item is not available in the store right now.");
			return;
		}
		storeController.InitiatePurchase(product);
	}

	public void OnInitialized (IStoreController controller, IExtensionProvider extensions)
	{
		storeController = controller;
	}

	public void OnInitializeFailed (InitializationFailureReason error)
	{
		Debug.Log("Store initialization failed: " + error);
	}

	public PurchaseProcessingResult ProcessPurchase (PurchaseEventArgs args)
	{
		// Other product ids are still completed but have no effect.
		if (args.purchasedProduct.definition.id == removeAdsProductId)
		{
			PlayerPrefs.SetString("RemoveAds", "Yes");
			LivesManager.instance.UpdateLivesAfterIAP();
		}
		// Complete tells the store that the purchase has been handled, so it is not delivered
		// again.
		return PurchaseProcessingResult.Complete;
	}

	public void OnPurchaseFailed (Product product, PurchaseFailureReason failureReason)
	{
		UIManager._instance.ShowAGenericMessage("Purchase failed: " + failureReason);
	}
}
