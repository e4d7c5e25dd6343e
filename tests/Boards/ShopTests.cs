/*
 * Tests for the shop boards, built in a menu scene: gem packs paid through the store, a gem pack
 * paid by a rewarded video, an early pet unlock, and item purchases with gems. The tests check
 * saved PlayerPrefs and static counters, not only the boards. Billing.PayNext arms a single
 * payment, so a buy before it fails, one buy after it succeeds, and the next buy fails again.
 */
using Store;
using UnityEngine;
using Xunit;

namespace Game.Tests.Boards
{
    public class ShopTests : BoardTest
    {
        /// <summary>
        /// Builds a pack worth 100 gems and 400 VIP coins. Given a product id, it also gets a
        /// ShowPriceItem carrying that id. With null it has no price item, and the video test uses
        /// it that way as the free pack.
        /// </summary>
        static ItemGemsShop GemPack(string productId)
        {
            ItemGemsShop pack = Build<ItemGemsShop>(null, ("bonus", 100), ("bonusVipCoin", 400));
            if (productId != null) Wire(pack.gameObject.AddComponent<ShowPriceItem>()).id = productId;
            return pack;
        }

        [Fact]
        public void GemPackIsGrantedOnlyWhenTheStorePays()
        {
            MenuManager menu = Menu();
            Make<Purchaser>();
            BoardShop shop = Build<BoardShop>();
            ItemGemsShop pack = GemPack(PurchaseID.id_handfull_of_gems_01);

            // No payment is armed yet, so this buy grants nothing and the processing board is
            // closed again afterwards.
            shop.BuyGems(pack);
            Assert.Equal(0, MenuManager.Gems);
            Assert.False(Get<Board>(menu, "processing").isOpen);

            // Arms one payment for this product id, so the next store purchase of it succeeds.
            Billing.PayNext(PurchaseID.id_handfull_of_gems_01);
            shop.BuyGems(pack);
            // Reading the "Gems" key checks that the gems were written to storage, not only to
            // MenuManager.Gems.
            Assert.Equal(100, PlayerPrefs.GetInt("Gems"));
            Assert.Equal(1, Vip.levelCurrent); // 400 VIP coins pass the first 300
            Assert.False(Get<Board>(menu, "processing").isOpen);

            shop.BuyGems(pack); // one payment buys one pack
            Assert.Equal(100, MenuManager.Gems);
        }

        [Fact]
        public void FreeGemsForAWatchedVideo()
        {
            Menu();
            BoardShop shop = Build<BoardShop>();

            shop.BuyGems(GemPack(null));

            // The video pack grants its 100 gems but no VIP exp, so GetExpExtraPlayer stays 0.
            Assert.Equal(100, MenuManager.Gems);
            Assert.Equal(0, StaticData.GetExpExtraPlayer());
            Assert.Contains("rewardedVideo", Ads.Advertisement.Shown);
        }

        [Fact]
        public void EarlyPetAccessIsBoughtOnlyWhenTheStorePays()
        {
            Menu();
            Make<Purchaser>();
            SavePrefs.SetInt("MapCurrent", 8); // offered after map 7, before pets open at 19
            ButtonBuyOpenPet button = Build<ButtonBuyOpenPet>();
            // One tick lets the button read the saved map and show buttonBuy.
            Engine.Tick();
            GameObject buttonBuy = Get<GameObject>(button, "buttonBuy");
            Assert.True(buttonBuy.activeSelf);

            button.BuyOpenPet();
            BoardConfirmBuyOpenPet confirm = Get<BoardConfirmBuyOpenPet>(button, "boardConfirmBuyOpenPet");
            Assert.Equal("UNLOCK NOW $1.99", Get<TMPro.TextMeshPro>(confirm, "priceText").text);
            // Without an armed payment, confirming leaves StaticData.openPet false.
            confirm.Buy();
            Assert.False(StaticData.openPet);

            Billing.PayNext("unlock_board_pets");
            confirm.Buy();
            Assert.Equal(1, PlayerPrefs.GetInt("BuyOpenPet"));
            // The purchase also unlocks petDog, saved under its own key, and then hides the buy
            // button.
            Assert.Equal(1, PlayerPrefs.GetInt("UnlockPetpetDog"));
            Assert.False(buttonBuy.activeSelf);
        }

        [Fact]
        public void ItemsAreBoughtWithGemsWhileTheyLastAndTheBadgeShowsWhileOneIsAffordable()
        {
            Menu();
            // The shipped items cost 50 gems each.
            ItemItemsShop item = Build<ItemItemsShop>(null, ("itemData", Resources.Load<ItemData>("Itembomb")));
            BoardShop shop = Build<BoardShop>();
            GameObject badge = Get<GameObject>(Build<Notification_BoardShop>(), "noticeObj");
            Engine.Tick();
            Assert.False(badge.activeSelf);
            // The badge shows as soon as Gems is set, with no further Tick.
            MenuManager.Gems = 120;
            Assert.True(badge.activeSelf);

            // At 50 gems each, 120 gems pay for two items and leave 20; the third buy is refused.
            // The 20 left can't buy another item, so the badge hides.
            shop.BuyItems(item);
            shop.BuyItems(item);
            shop.BuyItems(item);

            Assert.Equal(20, PlayerPrefs.GetInt("Gems"));
            Assert.Equal(2, PlayerPrefs.GetInt("OwnItembomb"));
            Assert.False(badge.activeSelf);
        }
    }
}
