// Stand-in for Unity's in-app purchasing service, a billing service that can't be reached here:
// only the members that src/ calls. It answers unpaid: it keeps the products it was given,
// answers Initialize on the next frame, and delivers no purchase of its own.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
    }

    public interface IStoreController
    {
    }

    public interface IExtensionProvider
    {
    }

    public enum ProductType
    {
        Subscription
    }

    public enum InitializationFailureReason
    {
        NoProductsAvailable
    }

    public enum PurchaseFailureReason
    {
        UserCancelled
    }

    public enum PurchaseProcessingResult
    {
        Complete
    }

    public static class GooglePlay
    {
        public const string Name = "GooglePlay";
    }

    public static class MacAppStore
    {
        public const string Name = "MacAppStore";
    }

    // Store-specific ID to store name.
    public class IDs : Dictionary<string, string>
    {
    }

    public class ProductDefinition
    {
        public string id;
        public ProductType type;

        public override string ToString() => id + " " + type;
    }

    public class Product
    {
        public ProductDefinition definition;

        public override string ToString() => definition.ToString();
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct;
    }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> products = new List<ProductDefinition>();

        public bool useCloudCatalog;

        public static ConfigurationBuilder Instance(StandardPurchasingModule module) => new ConfigurationBuilder();

        public ConfigurationBuilder AddProduct(string id, ProductType type) => AddProduct(id, type, null);

        /// <summary>
        /// The storeIDs argument is ignored in this stub, unlike Unity, where it maps the product
        /// to store-specific IDs.
        /// </summary>
        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
        {
            products.Add(new ProductDefinition { id = id, type = type });
            return this;
        }
    }

    public static class UnityPurchasing
    {
        private class Store : IStoreController, IExtensionProvider
        {
        }

        /// <summary>
        /// Here the answer comes on the next Engine.RunFrame and never contacts a store; only an
        /// empty product list fails, with NoProductsAvailable.
        /// </summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            Engine.Later(() =>
            {
                if (builder.products.Count == 0)
                {
                    listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
                }
                else
                {
                    Store store = new Store();
                    listener.OnInitialized(store, store);
                }
            });
        }
    }
}
