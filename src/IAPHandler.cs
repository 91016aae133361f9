/*
 * Start registers fullGameProductId as a non-consumable product and initializes Unity Purchasing
 * with this object as its listener. OnInitialized stores the controller that BuyNonConsumable
 * needs, and a failed initialization only logs. ProcessPurchase compares the product id before
 * saving the unlock flag.
 */
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Sells the full game, the store's one non-consumable product. A purchase that succeeds saves
/// "keyGameUnlocked" = 1; one that fails changes nothing.
/// </summary>
public class IAPHandler : MonoBehaviour, IStoreListener {

	public string fullGameProductId = "full_game";

	IStoreController storeController;

	void Start () {

		ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
		builder.AddProduct(fullGameProductId, ProductType.NonConsumable);
		UnityPurchasing.Initialize(this, builder);

	}

	public void BuyNonConsumable()
	{
		// storeController is null until OnInitialized runs and stays null after a failed
		// initialization, so a purchase attempt then only logs.
		if (storeController != null)
		{
			storeController.InitiatePurchase(fullGameProductId);
		}
		else
		{
			Debug.Log("BuyNonConsumable FAIL. Store not initialized.");
		}
	}

	public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
	{
		storeController = controller;
	}

	public void OnInitializeFailed(InitializationFailureReason error)
	{
		Debug.Log("OnInitializeFailed: " + error);
	}

	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
	{
		if (args.purchasedProduct.definition.id == fullGameProductId)
		{
			PlayerPrefs.SetInt("keyGameUnlocked", 1);
		}
		// Complete is returned for every product, whether or not its id matched.
		return PurchaseProcessingResult.Complete;
	}

	public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
	{
		Debug.Log("OnPurchaseFailed: " + product.definition.id + ", " + failureReason);
	}
}
