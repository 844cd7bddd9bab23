/*
 * Wraps store purchasing for a single non-consumable product. Start asks the store to initialize,
 * and the store later calls OnInitialized, which fills the two static fields. Purchases proceed
 * only after both fields are set. A completed purchase of the product writes RemoveAds and a set
 * of skin flags to PlayerPrefs, which other scripts poll. Instance points at whichever IAPManager
 * ran Awake last.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;

public class IAPManager : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// These fields are static, so a later IAPManager reuses the controller, and Start skips
    /// initialization when one is already set.
    /// </summary>
    private static IStoreController m_StoreController;
    private static IExtensionProvider m_StoreExtensionProvider;

    public static string PRODUCT_REMOVE_ADS = "remove_ads";

    public static IAPManager Instance { get; set; }

    void Awake()
    {
        Instance = this;     
    }

    // Start is called before the first frame update
    void Start()
    {
        if(m_StoreController == null)
        {
            InitializePurchasing();
        }
    }

    public void InitializePurchasing()
    {
        if (IsInitialized())
        {
            return;
        }

        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        builder.AddProduct(PRODUCT_REMOVE_ADS, ProductType.NonConsumable);

        // Initialization is asynchronous. Its result arrives later through OnInitialized or
        // OnInitializeFailed on this object.
        UnityPurchasing.Initialize(this, builder);
    }

    private bool IsInitialized()
    {
        // Both the controller and the extension provider must be present to count as initialized.
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    public void BuyRemoveAds()
    {
        BuyProductID(PRODUCT_REMOVE_ADS);
    }

    void BuyProductID(string productId)
    {
        if (IsInitialized())
        {
            Product product = m_StoreController.products.WithID(productId);

            // WithID gives null when the id is not among the configured products.
            if(product != null && product.availableToPurchase)
            {
                Debug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
                // The outcome arrives later in ProcessPurchase or OnPurchaseFailed.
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

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // The ordinal comparison requires an exact, case-sensitive match of the product id.
        if (String.Equals(args.purchasedProduct.definition.id, PRODUCT_REMOVE_ADS, StringComparison.Ordinal))
        {
            Debug.Log("You've just bought REMOVE ADS");
            PlayerPrefs.SetInt("RemoveAds", 1);
            // Skin12 is not among these flags; in the shown code it is only unlocked through
            // Menu.Coupon.
            PlayerPrefs.SetInt("Skin5", 1);
            PlayerPrefs.SetInt("Skin6", 1);
            PlayerPrefs.SetInt("Skin7", 1);
            PlayerPrefs.SetInt("Skin8", 1);
            PlayerPrefs.SetInt("Skin9", 1);
            PlayerPrefs.SetInt("Skin10", 1);
            PlayerPrefs.SetInt("Skin11", 1);
            PlayerPrefs.SetInt("Skin13", 1);
            PlayerPrefs.SetInt("Skin14", 1);
            PlayerPrefs.SetInt("Skin15", 1);
            PlayerPrefs.SetInt("Skin16", 1);
            PlayerPrefs.SetInt("Skin17", 1);
            PlayerPrefs.SetInt("Skin18", 1);
            PlayerPrefs.SetInt("Skin19", 1);
            PlayerPrefs.SetInt("Skin20", 1);
            PlayerPrefs.SetInt("Skin21", 1);
            PlayerPrefs.SetInt("Skin22", 1);
        }
        else
        {
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }

        // Complete is returned for unrecognized products too, so the store treats every delivered
        // purchase as finished.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }

    public bool IsPurchased(string productID)
    {
        // This reads m_StoreController without the IsInitialized check, so call it only after
        // OnInitialized has run.
        Product product = m_StoreController.products.WithID(productID);
        if(product != null && product.hasReceipt)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
}
