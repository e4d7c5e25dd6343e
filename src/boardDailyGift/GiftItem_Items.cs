/*
 * Gift tile that grants a quantity of one item type. Setup shows the icon of the ItemData asset
 * named "Item" followed by the type name.
 */
using UnityEngine;

namespace boardDailyGift
{
    public class GiftItem_Items : GiftItem_HasNumber
    {
        [SerializeField]
        private SpriteRenderer icon;

        protected override void Setup(GiftData giftData)
        {
            base.Setup(giftData);
            icon.sprite = icon.sprite = Resources.Load<ItemData>("Item" + giftData.typeItem).icon;
        }

        protected override void Claim(GiftData giftData)
        {
            base.Claim(giftData);
            // Read, add and write back: owning 2 with a gift count of 3 stores 5.
            StaticData.SetOwnItem(giftData.typeItem, StaticData.GetOwnItem(giftData.typeItem) + giftData.count);
            boardNotice.ShowInfo("+" + giftData.count + " Item " + giftData.typeItem, 1f);
        }
    }
}
