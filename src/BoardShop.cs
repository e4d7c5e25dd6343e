/*
 * Switches shop tabs and handles purchases of gem packs, crystal packs and gem-priced items. Tab
 * objects and their buttons are matched by index, and any tab component implementing ITab is told
 * when it opens. Gem and crystal packs go through MenuManager.BuyProduct and are credited only
 * when the callback returns the requested ID. A gem pack with no ID is earned by watching a reward
 * video instead.
 */
using UnityEngine;

public class BoardShop : MonoBehaviour
{
    [SerializeField] GameObject[] allTabShop;
    [SerializeField] UIButton.ButtonAvatar[] buttonTabShops;

    [SerializeField] Transform endGems;
    [SerializeField] Sprite iconGems;

    [SerializeField] Transform endCrystals;
    [SerializeField] Sprite iconCrystals;

    /// <summary>
    /// Lets every tab that has an ITab run its cache step, then opens tab 0.
    /// </summary>
    public void RuneCache()
    {
        for (int i = 0; i < allTabShop.Length; i++)
        {
            ITab tab = allTabShop[i].GetComponent<ITab>();
            if (tab != null)
            {
                tab.RunCache();
            }
        }
        tabShop = 0;
    }

    /// <summary>
    /// Write-only. Tab 2 stays shut while runes are locked, and IsOpenRune shows its notice. An
    /// index outside the array leaves every tab hidden. buttonTabShops needs at least as many
    /// entries as allTabShop.
    /// </summary>
    public int tabShop
    {
        set
        {
            if (value == 2 && !Menu_BoardManager.Instance.IsOpenRune())
            {
                return;
            }
            for (int i = 0; i < allTabShop.Length; i++)
            {
                allTabShop[i].SetActive(i == value);
                buttonTabShops[i].SetSprite(i == value ? 1 : 0);
                if (i == value)
                {
                    ITab tab = allTabShop[i].GetComponent<ITab>();
                    if (tab != null)
                    {
                        tab.OnOpenTab();
                    }
                }
            }
        }
    }

    public void BuyGems(ItemGemsShop itemGemsShop)
    {
        if (itemGemsShop.id != null)
        {
            MenuManager.BuyProduct(itemGemsShop.id, delegate (string id)
            {
                if (id == itemGemsShop.id)
                {
                    BE.BonusEffect.ShowStatic(itemGemsShop.Center, endGems, iconGems, null);

                    AudioManager.PlaySoundStatic("BoardShop_BuyGems");

                    MenuManager.Gems += itemGemsShop.Bonus;
                    ExpPlayerStatic.AddExp(itemGemsShop.BonusVipCoin);
                }
            }
            );
        }
        else
        {
            // The ad route adds the bonus gems but gives no sound or experience.
            WatchAds.WatchRewardVideo(delegate ()
            {
                BE.BonusEffect.ShowStatic(itemGemsShop.Center, endGems, iconGems, null);
                MenuManager.Gems += itemGemsShop.Bonus;
            }
            );
        }

    }

    public void BuyCrystals(ItemCrystalsShop itemCrystalsShop)
    {
        // A crystal pack without an ID does nothing.
        if (itemCrystalsShop.id != null)
        {
            MenuManager.BuyProduct(itemCrystalsShop.id, delegate (string id)
            {
                if (id == itemCrystalsShop.id)
                {
                    BE.BonusEffect.ShowStatic(itemCrystalsShop.Center, endCrystals, iconCrystals, null);

                    AudioManager.PlaySoundStatic("BoardShop_BuyCrystals");

                    MenuManager.Crystals += itemCrystalsShop.Bonus;
                    ExpPlayerStatic.AddExp(itemCrystalsShop.BonusVipCoin);
                }
            }
            );
        }
    }

    public void BuyItems(ItemItemsShop itemItemsShop)
    {
        // An exact balance is enough: 100 gems buy a 100-gem item and leave 0.
        if (MenuManager.Gems >= itemItemsShop.cost)
        {
            MenuManager.Gems -= itemItemsShop.cost;
            itemItemsShop.ownItem += 1;
            AudioManager.PlaySoundStatic("BoardShop_BuyItem");
        }
        else
        {
            AudioManager.PlaySoundStatic("BoardShop_BuyItemFail");
        }
    }
}
