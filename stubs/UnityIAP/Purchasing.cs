// Stand-in for Unity IAP (UnityEngine.Purchasing), only what IAPHandler calls: a billing stand-in.
// The store initialises at once and refuses every purchase ("not bought"); only a test's own call
// to StoreStandIn.ApproveNextPurchase lets the next purchase succeed.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable, Subscription }
    public enum PurchaseProcessingResult { Complete, Pending }
    public enum PurchaseFailureReason { PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown }
    public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }

    public class ProductDefinition
    {
        public string id { get; }
        public ProductType type { get; }
        public ProductDefinition(string id, ProductType type) { this.id = id; this.type = type; }
    }
    public class Product
    {
        public ProductDefinition definition { get; }
        public bool hasReceipt { get; internal set; }
        internal Product(ProductDefinition d) { definition = d; }
    }
    public class ProductCollection
    {
        internal List<Product> m_All = new List<Product>();
        public Product WithID(string id) => m_All.FirstOrDefault(p => p.definition.id == id);
        public Product[] all => m_All.ToArray();
    }
    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; }
        internal PurchaseEventArgs(Product p) { purchasedProduct = p; }
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(string productId);
    }
    public interface IExtensionProvider { }
    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
    }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
    }
    public class ConfigurationBuilder
    {
        internal List<ProductDefinition> m_Products = new List<ProductDefinition>();
        public static ConfigurationBuilder Instance(StandardPurchasingModule module) => new ConfigurationBuilder();
        public ConfigurationBuilder AddProduct(string id, ProductType type) { m_Products.Add(new ProductDefinition(id, type)); return this; }
    }

    public static class UnityPurchasing
    {
        /// <summary>
        /// Calls OnInitialized before returning, on the caller's own stack, whereas real Unity IAP
        /// initialises asynchronously and reports later.
        /// </summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var store = new StoreStandIn(listener);
            foreach (var d in builder.m_Products) store.products.m_All.Add(new Product(d));
            listener.OnInitialized(store, store);
        }
    }

    /// <summary>The store: every purchase fails unless a test approved the next one.</summary>
    public class StoreStandIn : IStoreController, IExtensionProvider
    {
        static bool s_ApproveNext;
        static StoreStandIn() { Engine.OnReset += () => s_ApproveNext = false; }
        /// <summary>For tests only: the next purchase succeeds.</summary>
        public static void ApproveNextPurchase() { s_ApproveNext = true; }

        readonly IStoreListener m_Listener;
        public ProductCollection products { get; } = new ProductCollection();
        internal StoreStandIn(IStoreListener listener) { m_Listener = listener; }

        public void InitiatePurchase(string productId)
        {
            Product p = products.WithID(productId);
            if (p == null) { m_Listener.OnPurchaseFailed(new Product(new ProductDefinition(productId, ProductType.NonConsumable)), PurchaseFailureReason.ProductUnavailable); return; }
            // Without ApproveNextPurchase, every known product fails here with
            // PurchasingUnavailable, where the real store would run the platform's purchase flow.
            if (!s_ApproveNext) { m_Listener.OnPurchaseFailed(p, PurchaseFailureReason.PurchasingUnavailable); return; }
            s_ApproveNext = false;
            p.hasReceipt = true;
            // The returned result is ignored, so a Pending purchase needs no later
            // ConfirmPendingPurchase here, unlike in Unity IAP.
            m_Listener.ProcessPurchase(new PurchaseEventArgs(p));
        }
    }
}
