/*
 * Tests runes across the menu boards: equipping, removing and clearing them in SettingsRune,
 * merging five copies into the next level in ApplyRune, selling free copies from the bag and
 * buying from the shop. Helpers build attack rune boxes, load the level-1 attack rune with a
 * chosen owned count, and read a card from a board's pooled listRune. Each board is put together
 * on an inactive object, its links set by hand and the rest filled by Wire, then woken and given
 * RunCache before the test drives it.
 */
using System.Collections.Generic;
using rune;
using UnityEngine;
using Xunit;

namespace Game.Tests.Boards
{
    public class RuneTests : BoardTest
    {
        static RuneBox Box(int index)
        {
            // Every box is of the attack kind, with its slot number; the tests number boxes from
            // 1.
            return Build<RuneBox>(null, ("runeType", RuneType.attack), ("runeIndex", index));
        }

        /// <summary>The shipped attack rune of level 1 (Damage, price 100, merge 100 gems), of which the player owns own copies.</summary>
        static RuneData Red(int own = 0)
        {
            RuneData red = Resources.Load<RuneData>("Rune/attack1");
            // The owned count is set on the loaded RuneData, and the equip test then expects the
            // boxes to hold this same instance.
            red.SetOwnRune(own);
            return red;
        }

        static T Card<T>(Component list, int index = 0)
        {
            // Cards are read from the board's listRune in list order; index 0 is the first card
            // the board filled.
            return Get<List<GameObject>>(list, "listRune")[index].GetComponent<T>();
        }

        [Fact]
        public void EquipRemoveAndClearRunesOnTheBoard()
        {
            RuneData red = Red(own: 3);
            RuneBox box1 = Box(1), box2 = Box(2);
            GameObject go = new GameObject("settingsRune");
            go.SetActive(false);
            SettingsRune settings = go.AddComponent<SettingsRune>();
            Set(settings, "allTabRunes", new[] { Child(settings), Child(settings) });
            Set(settings, "runeBoxes", new[] { box1, box2 });
            Set(settings, "runeItemSource", Source<RuneItem>());
            // The popup links back to settings before Wire fills the remaining fields.
            Set(settings, "popupSelectRuneBoard", Build<PopupSelectRuneBoard>(settings, ("settingsRune", settings)));
            Wire(settings);
            go.SetActive(true);
            // RunCache fills the rune list the test reads, so it runs before any selection.
            settings.RunCache();

            settings.SelectRuneBox(box1);
            RuneItem card = Card<RuneItem>(settings);
            // 3 owned and none equipped, so the card shows x3.
            Assert.Equal("x3", Get<TMPro.TextMeshPro>(card, "countText").text);
            settings.AddRune(card);
            Assert.Same(red, box1.runeData);
            // Equipping in box 1 saves a used count of 1 under a key built from the box number and
            // the rune's name.
            Assert.Equal(1, PlayerPrefs.GetInt("UsedRuneBoardRune1attack I DamageCount"));
            // the selection moves on to the next empty box and the list shows the copies left, in the same card
            Assert.Equal("x2", Get<TMPro.TextMeshPro>(card, "countText").text);
            Assert.Single(Get<List<GameObject>>(settings, "listRune"));
            // With the selection moved on, a second AddRune on the same card fills box 2 without
            // reselecting.
            settings.AddRune(card);
            Assert.Same(red, box2.runeData);

            settings.SelectRuneBox(box1);
            settings.RemoveRune();
            Assert.Null(box1.runeData);
            // ContainsRunesIndex tracks which box numbers hold this rune: after the removal only
            // box 2 does.
            Assert.False(red.ContainsRunesIndex(1));
            Assert.True(red.ContainsRunesIndex(2));

            settings.Clear();
            Assert.Null(box2.runeData);
            // Clear empties every box, so no copy is left in use.
            Assert.Equal(0, red.GetUsedRune());
        }

        /// <summary>
        /// Builds the merge tab: a ShowRuneApply with five attack boxes linked to the ApplyRune, a
        /// pooled card source, the rest wired; show is handed out for the confirm-board check.
        /// </summary>
        ApplyRune MergeTab(out ShowRuneApply show)
        {
            GameObject go = new GameObject("applyRune");
            go.SetActive(false);
            ApplyRune apply = go.AddComponent<ApplyRune>();
            show = Build<ShowRuneApply>(null, ("applyRune", apply), ("runeBoxes", new[] { Box(1), Box(2), Box(3), Box(4), Box(5) }));
            Set(apply, "showRuneApply", show);
            Set(apply, "runeItemSource", Source<RuneItem>());
            Wire(apply);
            go.SetActive(true);
            apply.RunCache();
            return apply;
        }

        // Deselecting the rune while the merge effect plays still shows the merged rune.
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void FiveRunesMergeIntoOneOfTheNextLevelForGems(bool deselectDuringTheEffect)
        {
            Menu();
            Red(own: 6);
            ApplyRune apply = MergeTab(out _);
            // 150 gems less the 100 merge cost leaves the 50 checked below.
            MenuManager.Gems = 150;

            apply.SelectRune(Card<RuneItem>(apply));
            apply.Apply();
            if (deselectDuringTheEffect)
                apply.SelectRune(null);
            // Engine.Run(1) advances the engine so the effect's later steps run before the checks.
            Engine.Run(1);

            Assert.Equal(50, PlayerPrefs.GetInt("Gems"));
            Assert.Equal(1, PlayerPrefs.GetInt("OwnRuneattack I Damage"));
            Assert.Equal(1, PlayerPrefs.GetInt("OwnRuneattack II Damage"));
            // The merged level II rune is the second card, with its newObj marker shown.
            RuneItem merged = Card<RuneItem>(apply, 1);
            Assert.Equal(2, merged.runeData.levelRun);
            Assert.True(Get<GameObject>(merged, "newObj").activeSelf);
        }

        // A merge takes five copies that are not equipped, and the rune's gem cost.
        [Theory]
        [InlineData(5, 0, 100, true)]
        [InlineData(4, 0, 1000, false)]
        [InlineData(5, 1, 1000, false)]
        [InlineData(5, 0, 99, false)]
        public void MergeNeedsFiveFreeRunesAndTheGems(int own, int equipped, int gems, bool merged)
        {
            Menu();
            RuneData red = Red(own);
            // AddRune(i) equips a copy in box i, so equipped copies can't go into the merge; the
            // 5-owned, 1-equipped row thus has only 4 free.
            for (int i = 1; i <= equipped; i++) red.AddRune(i);
            ApplyRune apply = MergeTab(out ShowRuneApply show);
            MenuManager.Gems = gems;

            apply.SelectRune(Card<RuneItem>(apply));
            apply.Apply();

            Assert.Equal(merged ? 1 : 0, PlayerPrefs.GetInt("OwnRuneattack II Damage"));
            Assert.Equal(merged ? gems - 100 : gems, MenuManager.Gems);
            bool enoughRunes = own - equipped >= 5;
            // The confirm board shows only when runes suffice but gems don't, as in the 99-gem
            // row; too few free runes show nothing.
            Assert.Equal(enoughRunes && !merged, Get<BoardConfirm>(show, "boardConfirm").gameObject.activeSelf);
        }

        [Fact]
        public void BagSellsFreeRunesForAThirdOfTheirPrice()
        {
            Menu();
            SavePrefs.SetInt("MapCurrent", 6); // runes open after map 5
            RuneData red = Red(own: 3);
            // One of the three copies is equipped in box 1, leaving two free to sell.
            red.AddRune(1);
            GameObject bagObj = new GameObject("boardBag");
            bagObj.SetActive(false);
            BoardBag_Rune tab = Build<BoardBag_Rune>(null, ("runeItemSource", Source<RuneItem>()));
            PopupSell popup = Build<PopupSell>(null, ("boardBag_Rune", tab));
            popup.gameObject.SetActive(false);
            Set(tab, "popupSell", popup);
            Set(bagObj.AddComponent<BoardBag>(), "allTabRunes", new[] { tab.gameObject });
            Wire(bagObj.GetComponent<BoardBag>());
            // RunCache fills the tab's list before the bag opens.
            tab.RunCache();

            Build<Menu_BoardManager>(null, ("boardBag", bagObj)).OpenBoardBag();
            Assert.True(bagObj.activeSelf);
            Assert.Equal("x2", Get<TMPro.TextMeshPro>(Card<RuneItem>(tab), "countText").text);
            // The equipped copy has a card of its own, the second in the list.
            Assert.True(Card<RuneItem>(tab, 1).Equiped);

            tab.Sell();
            popup.ChangeCount(5); // only the 2 free copies can be sold
            popup.SellRune();

            Assert.Equal(66, PlayerPrefs.GetInt("Gems")); // 100 / 3 = 33 gems a copy
            // 3 owned less 2 sold leaves 1, the equipped copy.
            Assert.Equal(1, PlayerPrefs.GetInt("OwnRuneattack I Damage"));
            Assert.False(popup.gameObject.activeSelf);
            // the refreshed bag shows the equipped copy alone, in a card from the same pool
            Assert.Equal(2, Get<List<GameObject>>(tab, "listRune").Count);
            // listRune keeps both pooled cards; the second one, no longer needed, is hidden.
            Assert.False(Card<RuneItem>(tab, 1).gameObject.activeSelf);
        }

        [Fact]
        public void ShopSellsRunesForCrystals()
        {
            Menu();
            RuneData red = Red();
            GameObject go = new GameObject("tabRune");
            go.SetActive(false);
            BoardShop_TabRune tab = go.AddComponent<BoardShop_TabRune>();
            PopupBuyRune popup = Build<PopupBuyRune>(null, ("boardShop_TabRune", tab));
            popup.gameObject.SetActive(false);
            Set(tab, "popupBuyRune", popup);
            Set(tab, "runeItemSource", Source<ItemRuneShop>());
            Wire(tab);
            go.SetActive(true);
            tab.RunCache();
            Assert.Equal(3, Get<List<GameObject>>(tab, "listRune").Count); // the level 1 rune of each kind
            MenuManager.Crystals = 500;

            tab.ClickBuy(Card<ItemRuneShop>(tab));
            popup.ChangeCount(2);
            popup.BuyRune();
            Assert.Equal(200, PlayerPrefs.GetInt("Crystals"));
            // One purchase takes the owned count from 0 to 3, so ChangeCount(2) raises the amount
            // by 2 from one; at 100 crystals each, 300 are spent, leaving 200.
            Assert.Equal(3, red.GetOwnRune());
            Assert.False(popup.gameObject.activeSelf);

            tab.ClickBuy(Card<ItemRuneShop>(tab));
            popup.ChangeCount(2);
            popup.BuyRune();
            // The second purchase needs 300 again with only 200 left, so nothing changes and the
            // confirm board opens instead.
            Assert.Equal(200, MenuManager.Crystals);
            Assert.Equal(3, red.GetOwnRune());
            Assert.True(Get<BoardConfirm>(popup, "boardConfirm").gameObject.activeSelf);
        }
    }
}
