// Stand-in for the Unity IAP billing service (UnityEngine.Purchasing), which can't be had here. It
// answers unpaid: every product is available, every purchase fails. Only a test's own call to
// StandInStore.CompletePurchase reaches ProcessPurchase.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable, Subscription }
    public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }
    public enum PurchaseProcessingResult { Complete, Pending }
    public enum PurchaseFailureReason { PurchasingUnavailable, PaymentDeclined, UserCancelled, Unknown }

    public interface IExtensionProvider { }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
    }

    public class ProductDefinition
    {
        public string id, storeSpecificId;
    }

    public class ProductMetadata
    {
        public string localizedPriceString;
    }

    /// <summary>The stand-in has no price list, so metadata is null.</summary>
    public class Product
    {
        public ProductDefinition definition;
        public ProductMetadata metadata;
        public bool availableToPurchase;
    }

    public class ProductCollection
    {
        internal readonly List<Product> all = new List<Product>();
        public Product WithID(string id) { return all.FirstOrDefault(p => p.definition.id == id); }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; internal set; }
    }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<string> ids = new List<string>();

        public static ConfigurationBuilder Instance(StandardPurchasingModule module) { return new ConfigurationBuilder(); }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            // The product type is dropped, so every id is listed the same way whatever its type.
            ids.Add(id);
            return this;
        }
    }

    public static class UnityPurchasing
    {
        /// <summary>Reports the added products as available on a later frame.</summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var store = new StandInStore(listener);
            foreach (string id in builder.ids)
            {
                store.products.all.Add(new Product { definition = new ProductDefinition { id = id, storeSpecificId = id }, availableToPurchase = true });
            }
            // Initialization always succeeds here, even with no products added, where Unity's
            // service can call OnInitializeFailed instead.
            Engine.RunLater(0.1f, () => listener.OnInitialized(store, store));
        }
    }

    public class StandInStore : IStoreController, IExtensionProvider
    {
        readonly IStoreListener listener;
        public ProductCollection products { get; } = new ProductCollection();

        internal StandInStore(IStoreListener listener) { this.listener = listener; }

        public void InitiatePurchase(Product product)
        {
            Engine.RunLater(0.1f, () => listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined));
        }

        /// <summary>For tests only: the store answers paid for this product.</summary>
        public PurchaseProcessingResult CompletePurchase(string productId)
        {
            return listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = products.WithID(productId) });
        }
    }
}
