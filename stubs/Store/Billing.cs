// Stand-in for the platform billing service (the store) behind the game's Purchaser: it answers unpaid; only a test's own Billing.PayNext call lets one purchase through.
using System;
using System.Collections.Generic;

namespace Store
{
    public enum ProductType
    {
        Consumable,
        NonConsumable,
    }

    public enum PurchaseFailureReason
    {
        ProductUnavailable,
        PaymentDeclined,
    }

    /// <summary>The store's listing of one product, in the player's currency.</summary>
    public sealed class ProductMetadata
    {
        public ProductMetadata(string localizedPriceString, decimal localizedPrice, string isoCurrencyCode)
        {
            this.localizedPriceString = localizedPriceString;
            this.localizedPrice = localizedPrice;
            this.isoCurrencyCode = isoCurrencyCode;
        }

        public readonly string localizedPriceString;
        public readonly decimal localizedPrice;
        public readonly string isoCurrencyCode;
    }

    public static class Billing
    {
        /// <summary>The store console's product listing: the products of the game's PurchaseID.</summary>
        static readonly Dictionary<string, ProductMetadata> catalogue = new Dictionary<string, ProductMetadata>
        {
            { "handfull.of.gems.01", new ProductMetadata("$0.99", 0.99m, "USD") },
            { "bag.of.gem.02", new ProductMetadata("$4.99", 4.99m, "USD") },
            { "mountain.of.gems.03", new ProductMetadata("$9.99", 9.99m, "USD") },
            { "unlock_board_pets", new ProductMetadata("$1.99", 1.99m, "USD") },
            { "unlock_pet_machine", new ProductMetadata("$2.99", 2.99m, "USD") },
            { "unlock_heroes_scorch.blaze", new ProductMetadata("$2.99", 2.99m, "USD") },
        };
        /// <summary>The app's declared products and their kinds.</summary>
        static readonly Dictionary<string, ProductType> declared = new Dictionary<string, ProductType>();
        /// <summary>Non-consumables bought on this store account (what a restore returns).</summary>
        static readonly List<string> owned = new List<string>();
        /// <summary>Payments a test has made for the next purchase of a product.</summary>
        static readonly Dictionary<string, int> payments = new Dictionary<string, int>();

        static Billing()
        {
            // A reset wipes the device, not the store account: unused payments go, owned products stay.
            UnityEngine.Engine.OnReset += () => payments.Clear();
        }

        /// <summary>Declares the app's products; returns the listing of those the store sells.</summary>
        public static Dictionary<string, ProductMetadata> Initialize(IDictionary<string, ProductType> products)
        {
            var available = new Dictionary<string, ProductMetadata>();
            foreach (KeyValuePair<string, ProductType> product in products)
            {
                declared[product.Key] = product.Value;
                ProductMetadata metadata;
                if (catalogue.TryGetValue(product.Key, out metadata)) available.Add(product.Key, metadata);
            }
            return available;
        }

        /// <summary>Buys one product: onPurchased(productId) when it is paid, else onFailed(productId,
        /// reason). Unpaid unless a test called PayNext for this product first.</summary>
        public static void Purchase(string productId, Action<string> onPurchased, Action<string, PurchaseFailureReason> onFailed)
        {
            if (productId == null || !declared.ContainsKey(productId) || !catalogue.ContainsKey(productId))
            {
                onFailed?.Invoke(productId, PurchaseFailureReason.ProductUnavailable);
                return;
            }
            int count;
            if (!payments.TryGetValue(productId, out count) || count == 0)
            {
                onFailed?.Invoke(productId, PurchaseFailureReason.PaymentDeclined);
                return;
            }
            payments[productId] = count - 1;
            if (declared[productId] == ProductType.NonConsumable && !owned.Contains(productId)) owned.Add(productId);
            onPurchased?.Invoke(productId);
        }

        /// <summary>The non-consumables owned by the store account, in purchase order.</summary>
        public static List<string> RestoreTransactions()
        {
            return new List<string>(owned);
        }

        /// <summary>Stand-in only, for a test: pays for the next purchase of this product.</summary>
        public static void PayNext(string productId)
        {
            int count;
            payments.TryGetValue(productId, out count);
            payments[productId] = count + 1;
        }

        /// <summary>Stand-in only, for a test: a new store account (no payments, nothing owned).</summary>
        public static void ResetAccount()
        {
            payments.Clear();
            owned.Clear();
        }
    }
}
