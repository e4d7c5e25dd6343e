/*
 * Gift tile that also writes the gift's count into its count text after the base has set the day
 * label.
 */
using TMPro;
using UnityEngine;

namespace boardDailyGift
{
    public class GiftItem_HasNumber : GiftItem_Base
    {
        [SerializeField]
        private TextMeshPro countText;

        protected override void Setup(GiftData giftData)
        {
            base.Setup(giftData);
            countText.text = giftData.count.ToString();
        }
    }
}
