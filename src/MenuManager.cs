/*
 * Keeps the menu scene's instance in a static field so the static helpers can reach its events and
 * processing board. The currency and star properties read from StaticData and notify subscribers
 * on every set, and subscribing replays the current value. Purchases and restores open the
 * processing board, call the store through Purchaser, and close the board when the store answers.
 */
using System;
using UnityEngine;
using TMPro;
using UIButton;
using language;

public class MenuManager : MonoBehaviour {
    /// <summary>
    /// Set in Awake. Every static member uses it, so a MenuManager must have woken in the loaded
    /// scene before any of them is called.
    /// </summary>
    static MenuManager This;

    System.Action<int> onChangeGems;
    System.Action<int> onChangeCrystals;
    System.Action<int> onChangeStars;

    [SerializeField] Board processing;

    private void Awake() {
        This = this;
    }

    // Start is called before the first frame update
    void Start() {
        AudioManager.PlayMusicStatic("MenuMusic");

        ProfilePlayer.Upload();
    }

    public static void AddEventOnChangeGems(System.Action<int> action) {
        This.onChangeGems += action;
        // Assigning the property to itself fires the setter, which sends the current value to all
        // subscribers, including the new one.
        Gems = Gems;
    }

    public static int Gems {
        get {
            return StaticData.Gems;
        }
        set {
            // Subscribers run before the value is stored, so reading StaticData.Gems inside them
            // gives the old amount.
            if(This.onChangeGems != null) {
                This.onChangeGems(value);
            }
            StaticData.Gems = value;
        }
    }

    public static void AddEventOnChangeCrystals(System.Action<int> action) {
        This.onChangeCrystals += action;
        Crystals = Crystals;
    }

    public static int Crystals {
        get {
            return StaticData.Crystals;
        }
        set {
            if(This.onChangeCrystals != null) {
                This.onChangeCrystals(value);
            }
            StaticData.Crystals = value;
        }
    }

    public static void AddEventOnChangeStars(System.Action<int> action) {
        This.onChangeStars += action;
        StarsLevel1 = StarsLevel1;

    }

    public static int StarsLevel1 {
        get {
            return StaticData.GetStars(1);
        }
        // This setter only notifies; nothing is stored, because the total is summed from the
        // per-map stars.
        set {
            if(This.onChangeStars != null) {
                This.onChangeStars(value);
            }
        }
    }

    public void BackToHome() {
        LoadingManager.LoadScene("GameStart");
    }

    public static void BuyProduct(string id, Purchaser.EventDelegate onComplete) {
        // The store call runs in the callback that Open receives; if there is no Purchaser, the
        // board simply closes.
        This.processing.Open(() => {
            if(Purchaser.Instance != null) {
                Purchaser.Instance.BuyProductID(id, (productID) => {
                    if(onComplete != null) onComplete(productID);
                    // Logs the sale only when the returned id matches the one that was requested.
                    if(id == productID && Purchaser.Instance) {
                        CustomAnalytics.LogPurchase(id, Purchaser.Instance.GetPriceCount(id), Purchaser.Instance.GetPriceCurrency(id));
                    }
                    This.processing.Close();
                });
            }
            else {
                This.processing.Close();
            }
        });
    }

    Purchaser.EventDelegate onRestorePurchasaeComplete;

    public static void AddEvenRestorePurchaseSuccess(Purchaser.EventDelegate onRestorePurchasaeComplete) {
        This.onRestorePurchasaeComplete += onRestorePurchasaeComplete;
    }

    public static void RestorePurchase(System.Action onNoRestorePurchase) {
        This.processing.Open(() => {
            if(Purchaser.Instance != null) {
                Purchaser.Instance.RestorePurchases((productID) => {
                    if(This.onRestorePurchasaeComplete != null) {
                        This.onRestorePurchasaeComplete(productID);
                    }
                    // Each restored product adds its price count to the saved total and overwrites
                    // the saved currency.
                    StaticData.MoneyPurchasePlayer += Purchaser.Instance.GetPriceCount(productID);
                    StaticData.PriceCurrency = Purchaser.Instance.GetPriceCurrency(productID);
                    This.processing.Close();
                }, () => {
                    This.processing.Close();
                    if (onNoRestorePurchase != null) onNoRestorePurchase();
                });
            }
            else {
                This.processing.Close();
            }
        });
    }
}
