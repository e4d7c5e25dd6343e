/*
 * Gift tile that grants runes. Setup hands the gift's RuneData to the rune box for display. Claim
 * adds the gift count to the owned rune count and shows a notice that includes the rune's name.
 */
using UnityEngine;

namespace boardDailyGift
{
    using rune;
    public class GiftItem_Rune : GiftItem_HasNumber
    {
        [SerializeField]
        private RuneBox runeBox;

        protected override void Setup(GiftData giftData)
        {
            base.Setup(giftData);

            runeBox.runeData = giftData.runeData;
        }

        protected override void Claim(GiftData giftData)
        {
            base.Claim(giftData);
            RuneData runeData = giftData.runeData;
            // Read, add and write back: owning 4 with a gift count of 2 stores 6.
            int count = runeData.GetOwnRune();
            count += giftData.count;
            runeData.SetOwnRune(count);
            boardNotice.ShowInfo("+" + giftData.count + " " + runeData.GetNameRune(), 1f);
        }
    }
}
