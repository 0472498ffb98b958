/*
 * Connects the game to Unity In-App Purchasing for one consumable product and credits the player's
 * money when it is bought. Start calls InitializePurchasing only while the static store controller
 * is still unset. Unity then calls OnInitialized, which stores the controller and extension
 * provider in static fields. A purchase request passes through Buy or BuyConsumable to
 * BuyProductID, which needs those fields set. The store later calls ProcessPurchase, which adds
 * money in DB and refreshes the main-menu display.
 */
using UnityEngine;
using System;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Extension;

public class Purchase : MonoBehaviour,IStoreListener {
    public static string kProductIDConsumable_1 = "money.pack";
	private static string kProductNameGooglePlaySubscription =  "com.example.hokum";

	private static IStoreController m_StoreController;          // The Unity Purchasing system.
	private static IExtensionProvider m_StoreExtensionProvider; // The store-specific Purchasing subsystems.


	void Start ()
	{
		// If we haven't set up the Unity Purchasing reference
		if (m_StoreController == null)
		{
			// Begin to configure our connection to Purchasing
			InitializePurchasing();
		}
	}

	public void InitializePurchasing()
    {
        // Registers a single consumable product under kProductIDConsumable_1.
        // UnityPurchasing.Initialize then reports back asynchronously to this object through
        // OnInitialized or OnInitializeFailed.
        ConfigurationBuilder builder = ConfigurationBuilder.Instance((IPurchasingModule)StandardPurchasingModule.Instance());
        builder.AddProduct(kProductIDConsumable_1, ProductType.Consumable);
        UnityPurchasing.Initialize(this, builder);
	}


    private bool IsInitialized()
    {
		// Only say we are initialized if both the Purchasing references are set.
		return m_StoreController != null && m_StoreExtensionProvider != null;
	}


	/// <summary>
	/// Static entry point that creates a Purchase with new and calls BuyConsumable on it. That
	/// instance reaches the store only through the static controller fields set by OnInitialized.
	/// </summary>
	public static void Buy(int packageID)
    {
        var CheckService = new Purchase();
        CheckService.BuyConsumable(packageID);
    }


    public void BuyConsumable(int packageID)
    {
        // Every packageID, listed or not, buys the same product, so 1 and 7 both request
        // money.pack.
        switch(packageID)
        {
            case 1:
                BuyProductID(kProductIDConsumable_1);
                break;
            
            default:
                BuyProductID(kProductIDConsumable_1);
                break;
        }
    }

    void BuyProductID(string productId)
    {
        // A call made before OnInitialized has run, or after OnInitializeFailed, only logs and
        // returns; nothing is queued for later.
        if (IsInitialized())
        {
			Product product = m_StoreController.products.WithID(productId);

			if (product != null && product.availableToPurchase)
            {
				Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
				m_StoreController.InitiatePurchase(product);
			}
			else
			{
				Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
			}
		}
		else
		{
			Debug.Log("BuyProductID FAIL. Not initialized.");
		}
	}

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
		Debug.Log("OnInitialized: PASS");
		m_StoreController = controller;
		m_StoreExtensionProvider = extensions;
	}

    public void OnInitializeFailed (InitializationFailureReason error)
    {
		Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }

    public void OnPurchaseFailed(Product i, PurchaseFailureReason p)
    {
        Debug.Log("OnPurchaseFailed PurchaseFailureReason:" + p);
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // The ordinal comparison makes the ID match exact and case-sensitive, and only this
        // product adds 30000 to DB.Money.
        if (string.Equals(args.purchasedProduct.definition.id, kProductIDConsumable_1, StringComparison.Ordinal))
        {
            DB.Money = DB.Money + 30000;
        }

        MainMenuUIComponents.Display.MoneyValue = DB.Money;

        // Complete is returned for every product, credited or not, which tells the store the
        // transaction is finished.
        return PurchaseProcessingResult.Complete;
    }
}
