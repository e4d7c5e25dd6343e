/*
 * Gift tile whose reward is a hero, optionally with bonus gems. Setup loads the hero's
 * HeroDatabase asset, shows its large icon and the text "+name", and adds a second line when bonus
 * gems are flagged. Claim unlocks the hero in StaticData, adds the bonus gems when flagged,
 * rebuilds the hero board and then shows a notice.
 */
using boardHero;
using language;
using TMPro;
using UnityEngine;

namespace boardDailyGift
{
    public class GiftItem_Hero : GiftItem_Base
    {
        [SerializeField]
        private SpriteRenderer icon;
        [SerializeField]
        private TextMeshPro describeText;
        [SerializeField]
        private BoardHero_Setup boardHero_Setup;

        protected override void Setup(GiftData giftData)
        {
            base.Setup(giftData);

            // The asset must sit at a Resources path equal to the hero type's enum name; when no
            // asset is found, Load returns null.
            HeroDatabase heroDatabaseToGain = Resources.Load<HeroDatabase>(giftData.typeHero.ToString());
            icon.sprite = heroDatabaseToGain.largeIconHero;

            string textDescribeHero = "+" + heroDatabaseToGain.nameHero;
            if (giftData.isBonusGem)
            {
                textDescribeHero += "\n+" + giftData.countBonusGems + "GEMS";
            }
            describeText.text = textDescribeHero;
        }

        protected override void Claim(GiftData giftData)
        {
            base.Claim(giftData);
            StaticData.UnlockHero(giftData.typeHero);
            string text = (LanguageManager.GetText("unlock") + " " + LanguageManager.GetText("heroes"));
            if (giftData.isBonusGem)
            {
                MenuManager.Gems += giftData.countBonusGems;
                text += ("\n<sprite=0>".ForceSize(6) + "+" + giftData.countBonusGems);
            }
            // Rebuilds the hero slots so the board reflects the unlock.
            boardHero_Setup.Setup();
            boardNotice.ShowInfo(text, 1f);
        }
    }
}
