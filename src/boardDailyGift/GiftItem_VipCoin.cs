/*
 * Gift tile that adds its count as player experience through ExpPlayerStatic and shows a notice
 * with the amount.
 */
using UnityEngine;

namespace boardDailyGift
{
    public class GiftItem_VipCoin : GiftItem_HasNumber
    {
        protected override void Claim(GiftData giftData)
        {
            base.Claim(giftData);
            ExpPlayerStatic.AddExp(giftData.count);
            boardNotice.ShowInfo("<sprite=1>".ForceSize(6) + "+" + giftData.count, 1f);
        }
    }
}
