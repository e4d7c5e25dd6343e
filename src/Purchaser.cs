using System;
using System.Collections.Generic;
using UnityEngine;
using Store;

/// <summary>
/// The in-app store: buys and restores the products of PurchaseID through the platform billing
/// service, and gives their store prices. Placed in the first scene like ServiceManager; the first
/// instance survives scene loads, later copies are destroyed.
/// </summary>
public class Purchaser : MonoBehaviour
{
    public delegate void EventDelegate(string productId);

    public static Purchaser Instance;

    /// <summary>
    /// The store's listing of the products it sells, filled when the store answers Initialize.
    /// </summary>
    private Dictionary<string, ProductMetadata> products = new Dictionary<string, ProductMetadata>();

    private void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
            InitializePurchasing();
            DontDestroyOnLoad(this);
        }
        else Destroy(gameObject);
    }

    private void InitializePurchasing()
    {
        // Gems are used up when granted; the unlocks are kept by the store account, so a restore
        // returns them.
        Dictionary<string, ProductType> builder = new Dictionary<string, ProductType>
        {
            { PurchaseID.id_handfull_of_gems_01, ProductType.Consumable },
            { PurchaseID.id_bag_of_gem_02, ProductType.Consumable },
            { PurchaseID.id_mountain_of_gems_03, ProductType.Consumable },
            { PurchaseID.id_unlock_board_pets, ProductType.NonConsumable },
            { PurchaseID.id_unlock_pet_machine, ProductType.NonConsumable },
            { PurchaseID.id_unlock_heroes_scorch_blaze, ProductType.NonConsumable },
        };
        products = Billing.Initialize(builder);
    }

    /// <summary>
    /// onComplete gets the product id when the purchase is paid, and null when it fails, so the
    /// caller can close its processing board either way.
    /// </summary>
    public void BuyProductID(string productId, EventDelegate onComplete)
    {
        if (productId == null || !products.ContainsKey(productId))
        {
            Debug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
            if (onComplete != null) onComplete(null);
            return;
        }
        Billing.Purchase(productId, (string id) =>
        {
            if (onComplete != null) onComplete(id);
        }, (string id, PurchaseFailureReason reason) =>
        {
            Debug.Log(string.Format("OnPurchaseFailed: FAIL. Product: '{0}', PurchaseFailureReason: {1}", id, reason));
            if (onComplete != null) onComplete(null);
        });
    }

    /// <summary>
    /// onRestored is called once for each owned product the store account returns; onNoRestore
    /// when there is none.
    /// </summary>
    public void RestorePurchases(EventDelegate onRestored, Action onNoRestore)
    {
        List<string> restored = Billing.RestoreTransactions().FindAll(x => products.ContainsKey(x));
        if (restored.Count == 0)
        {
            if (onNoRestore != null) onNoRestore();
            return;
        }
        for (int i = 0; i < restored.Count; i++)
        {
            if (onRestored != null) onRestored(restored[i]);
        }
    }

    ProductMetadata GetMetadata(string productId)
    {
        ProductMetadata metadata = null;
        if (productId != null) products.TryGetValue(productId, out metadata);
        return metadata;
    }

    /// <summary>
    /// The price as the store shows it, e.g. "$0.99"; empty for a product the store does not sell.
    /// </summary>
    public string GetPriceString(string productId)
    {
        ProductMetadata metadata = GetMetadata(productId);
        return metadata != null ? metadata.localizedPriceString : "";
    }

    /// <summary>
    /// The price rounded to a whole amount of the store currency; 0 for an unknown product.
    /// </summary>
    public int GetPriceCount(string productId)
    {
        ProductMetadata metadata = GetMetadata(productId);
        return metadata != null ? (int)Math.Round(metadata.localizedPrice) : 0;
    }

    public string GetPriceCurrency(string productId)
    {
        ProductMetadata metadata = GetMetadata(productId);
        return metadata != null ? metadata.isoCurrencyCode : "";
    }
}
