/*
 * Claims a gem reward: it runs the base claim, adds giftData.count to MenuManager.Gems and shows a
 * notice with the amount.
 */
using UnityEngine;

namespace boardDailyGift
{
    public class GiftItem_Gems : GiftItem_HasNumber
    {
        protected override void Claim(GiftData giftData)
        {
            base.Claim(giftData);
            MenuManager.Gems += giftData.count;
            boardNotice.ShowInfo("<sprite=0>".ForceSize(6) + "+" + giftData.count, 1f);
        }
    }
}
