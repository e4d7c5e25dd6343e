/*
 * Claims a crystal reward: it runs the base claim, adds giftData.count to MenuManager.Crystals and
 * shows a notice with the amount.
 */
using UnityEngine;

namespace boardDailyGift
{
    public class GiftItem_Crystals : GiftItem_HasNumber
    {
        protected override void Claim(GiftData giftData)
        {
            base.Claim(giftData);
            MenuManager.Crystals += giftData.count;
            boardNotice.ShowInfo("<sprite=3>".ForceSize(6) + "+" + giftData.count, 1f);
            
        }
    }
}
