/*
 * Sets up Unity IAP for the products in iapItems, fills the child InAppItem cards by matching
 * index, and on purchase unlocks content by product id through preference flags. The store
 * controller is static, so initialization is skipped once it has succeeded in this run. Card i is
 * paired with iapItems[i] by hierarchy order, first with Inspector text and then with the store's
 * localized price when initialization completes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;

[System.Serializable]
public class IAPItem
{
    public Sprite icon;
    public string id;
    public string priceLocal;
    public string title;
    public string description;
    /// <summary>
    /// Passed to each card as its quantity string.
    /// </summary>
    public int coins;
}
public class IAPManager : MonoBehaviour, IStoreListener
{
    public IAPItem[] iapItems;

    public Sprite freeSp;
    InAppItem[] coinItems = new InAppItem[6];

    /// <summary>
    /// Static, so it survives scene reloads and Start does not initialize the store again.
    /// </summary>
    public static IStoreController m_StoreController;
    

    private static IExtensionProvider m_StoreExtensionProvider;
   
    void Start()
    {
        if (m_StoreController == null)
        {

            InitializePurchasing();
        }
        // Cards are found in hierarchy order, and iapItems needs at least as many entries as there
        // are cards.
        coinItems = GetComponentsInChildren<InAppItem>();
        for(int i=0;i<coinItems.Length; i++)
        {
            coinItems[i].SetValues(iapItems[i].coins.ToString(), iapItems[i].priceLocal, iapItems[i].title, iapItems[i].description, iapItems[i].icon);
        }

        
    }

    void OnEnable()
    {
        
    }

    public void InitializePurchasing()
    {
        if (IsInitialized())
        {
            return;
        }
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
    
        for(int i=0;i<iapItems.Length;i++)
        {
            // Every product is registered as NonConsumable under its Inspector id.
            builder.AddProduct(iapItems[i].id, ProductType.NonConsumable);
        }
     
        // Initialization is asynchronous; the result arrives in OnInitialized or
        // OnInitializeFailed.
        UnityPurchasing.Initialize(this, builder);
    }

    private bool IsInitialized()
    {
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    void BuyProductID(string productId)
    {
        try
        {
            if (IsInitialized())
            {
                Product product = m_StoreController.products.WithID(productId);
                // WithID gives null for an id missing from the catalogue, which is logged instead
                // of purchased.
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
        catch (System.Exception e)
        {
            Debug.Log("BuyProductID: FAIL. Exception during purchase. " + e);
        }
    }

    public void RestorePurchases()
    {
        if (!IsInitialized())
        {
            Debug.Log("RestorePurchases FAIL. Not initialized.");
            return;
        }
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        Debug.Log("OnInitialized: PASS");
        // The references are stored before the check, so IsInitialized passes here when both are
        // non-null.
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
        try
        {
            if (IsInitialized())
            {

                for (int i = 0; i < coinItems.Length; i++)
                {
                    // Replaces the Inspector price with the store's localized string; a missing
                    // product or metadata throws, and the catch logs it instead.
                    coinItems[i].SetLocalPrice(m_StoreController.products.WithID(iapItems[i].id).metadata.localizedPriceString);
                }
            }
        }
        catch(System.Exception e)
        {
            print("Editor Only Bug "+e.StackTrace);
        }
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // Stays true only when no item id matches, which triggers the unrecognized-product log.
        bool validPurchase = true;
        for (int i = 0; i < iapItems.Length; i++)
        {
            if (string.Equals(args.purchasedProduct.definition.id, iapItems[i].id, System.StringComparison.Ordinal))
            {
                Debug.Log(string.Format("ProcessPurchase: PASS. Product: '{0}'", args.purchasedProduct.definition.id));
                AddCoins(iapItems[i].id);
                validPurchase = false;
                break;
            }
            
        }

        if (validPurchase)
        {
            Debug.Log(string.Format("ProcessPurchase: FAIL. Unrecognized product: '{0}'", args.purchasedProduct.definition.id));
        }
        // Complete is returned for matched and unmatched products alike, which tells Unity IAP the
        // purchase is finished.
        return PurchaseProcessingResult.Complete;
    }
    
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", product.definition.storeSpecificId, failureReason));
    }

    public void BuyCoins(int iapID)
    {
        // iapID is an index into iapItems, so buttons must pass a valid position.
        BuyProductID(iapItems[iapID].id);
    }

    public void AddCoins(string id)
    {
        // Only these three ids unlock anything; each theme flag key is built from the theme name
        // at index 0 or 2 in the configuration.
        switch(id)
        {
            case "kids_mode":
                PlayerPrefz.SetBool("KIDS_MODE_UNLOCKED", true);
                Debug.Log("Bought Kids Mode");
                break;
            case "grey_theme":
                PlayerPrefz.SetBool("THEME_"+Configurations.Instance.themes[0].themeName+"_UNLOCKED", true);
                Debug.Log("Bought Grey theme");
                break;
            case "festive_theme":
                PlayerPrefz.SetBool("THEME_" + Configurations.Instance.themes[2].themeName + "_UNLOCKED", true);
                Debug.Log("Bought festive theme");
                break;
        }
    }
} 
