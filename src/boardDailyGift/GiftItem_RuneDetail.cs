/*
 * Rune gift tile that also shows the rune's description text after the base rune setup has run.
 */
using language;
using rune;
using UnityEngine;
using TMPro;

namespace boardDailyGift
{
    public class GiftItem_RuneDetail : GiftItem_Rune
    {
        [SerializeField]
        private TextMeshPro describeText;

        protected override void Setup(GiftData giftData)
        {
            base.Setup(giftData);
            describeText.text = giftData.runeData.GetDescribe();
        }
    }
}
