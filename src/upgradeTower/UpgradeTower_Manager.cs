/*
 * Drives the tower upgrade screen: it fills each tower row, tracks the selected level slot, and
 * spends stars on upgrades. Stars are kept per difficulty in StaticData. Slot levels 1, 2 and 3
 * draw from the normal, hard and very hard pools respectively. SelectLevelTower must run before
 * Upgrade, because it computes the cost and the canUpgrade flag that Upgrade relies on; Setup and
 * ResetParam both end by selecting the default slot.
 */
using System.Collections.Generic;
using TMPro;
using tower;
using UnityEngine;
using language;

namespace upgradeTower
{
    public class UpgradeTower_Manager : MonoBehaviour, IUpgradeTower
    {
        [SerializeField] private GameObject selected;
        [SerializeField] private SpriteRenderer icon;
        [SerializeField] private TextMeshPro nameText;
        [SerializeField] private TextMeshPro descriptionText;
        [SerializeField] private TextMeshPro textCountStarNormal;
        [SerializeField] private TextMeshPro textCountStarHard;
        [SerializeField] private TextMeshPro textCountStarVeryHard;
        [SerializeField] private TextMeshPro textCountStarToUpgradeAll;
        [SerializeField] private TextMeshPro textCountStarToUpgrade;
        [SerializeField] private GameObject buttonUpgrade;
        [SerializeField] private GameObject textOwnObj;
        [SerializeField] private Renderer buttonUpgradeIcon;
        [SerializeField] private TextMeshPro textUpgrade;
        [SerializeField] private UpgradeTower_Setup[] upgradeTower_Setups;
        [SerializeField] UpgradeTower_Level_Setup upgradeTower_Level_Setup_Default;
        [SerializeField] private GameObject effectUpgradeSuccessSource;

        /// <summary>
        /// Setting any of these pools both updates its label and writes the value back to
        /// StaticData.
        /// </summary>
        int countStarNormal { get { return StaticData.countStarNormalUpgradeTower; } set { textCountStarNormal.text = value.ToString(); StaticData.countStarNormalUpgradeTower = value; } }
        int countStarHard { get { return StaticData.countStarHardUpgradeTower; } set { textCountStarHard.text = value.ToString(); StaticData.countStarHardUpgradeTower = value; } }
        int countStarVeryHard { get { return StaticData.countStarVeryHardUpgradeTower; } set { textCountStarVeryHard.text = value.ToString(); StaticData.countStarVeryHardUpgradeTower = value; } }
        int countStarNeed;

        public void Setup()
        {
            // Rows are matched to StaticData.allTowers by index, so the list needs at least as
            // many entries as there are rows.
            List<TypeTower> listTypeTower = StaticData.allTowers;
            for (int i = 0; i < upgradeTower_Setups.Length; i++)
            {
                upgradeTower_Setups[i].Setup(listTypeTower[i]);
            }

            textCountStarNormal.faceColor = Color.white;
            textCountStarToUpgradeAll.faceColor = Color.white;
            textCountStarNormal.text = countStarNormal.ToString();
            textCountStarHard.text = countStarHard.ToString();
            textCountStarVeryHard.text = countStarVeryHard.ToString();
            SelectLevelTower(upgradeTower_Level_Setup_Default);
        }

        public void ResetParam()
        {
            // Each pool is set from StaticData.GetStars for difficulty 1, 2 or 3. Every tower row
            // is then reset to level 0, which also plays the reset sound once per row.
            countStarNormal = StaticData.GetStars(1);
            countStarHard = StaticData.GetStars(2);
            countStarVeryHard = StaticData.GetStars(3);
            for (int i = 0; i < upgradeTower_Setups.Length; i++)
            {
                upgradeTower_Setups[i].ResetParam();
            }
            SelectLevelTower(upgradeTower_Level_Setup_Default);
        }

        int countStar
        {
            get
            {
                // Picks the star pool for the selected slot's level; any level outside 1 to 3
                // reads 0 and ignores writes.
                if (upgradeTower_Level_Setup.level == 1)
                    return countStarNormal;
                else if (upgradeTower_Level_Setup.level == 2)
                    return countStarHard;
                else if (upgradeTower_Level_Setup.level == 3)
                    return countStarVeryHard;
                return 0;
            }
            set
            {
                if (upgradeTower_Level_Setup.level == 1)
                    countStarNormal = value;
                else if (upgradeTower_Level_Setup.level == 2)
                    countStarHard = value;
                else if (upgradeTower_Level_Setup.level == 3)
                    countStarVeryHard = value;
            }
        }

        [SerializeField] SpriteRenderer iconStar;
        [SerializeField] Sprite[] stars;
        [SerializeField] SpriteRenderer iconStarButton;
        [SerializeField] Sprite[] starsButton;
        public void SelectLevelTower(UpgradeTower_Level_Setup upgradeTower_Level_Setup)
        {
            this.upgradeTower_Level_Setup = upgradeTower_Level_Setup;
            this.icon.sprite = upgradeTower_Level_Setup.iconSpr;
            // Slot levels are 1-based, so level 1 uses index 0 of stars and starsButton.
            iconStar.sprite = stars[upgradeTower_Level_Setup.level - 1];
            iconStarButton.sprite = starsButton[upgradeTower_Level_Setup.level - 1];
            // Text keys join the tower type and the level, e.g. nameSkillTower-<type>-Level2.
            this.nameText.text = LanguageManager.GetText("nameSkillTower-" + upgradeTower_Level_Setup.typeTower + "-Level" + upgradeTower_Level_Setup.level);
            this.descriptionText.text = LanguageManager.GetText("descriptionSkillTower-" + upgradeTower_Level_Setup.typeTower + "-Level" + upgradeTower_Level_Setup.level);

            int level = upgradeTower_Level_Setup.level;
            int levelTower = upgradeTower_Level_Setup.upgradeTower_Setup.levelCurrent;
            countStarNeed = StaticData.GetStarToUpgradeTower(upgradeTower_Level_Setup.typeTower, level);
            textCountStarToUpgradeAll.text = countStarNeed.ToString();
            textCountStarToUpgrade.text = countStarNeed.ToString();
            // Only the next level can be bought: a tower at level 1 may buy slot 2 but not slot 3,
            // and only if the matching pool holds at least the cost.
            canUpgrade = levelTower == level - 1 && countStarNeed <= countStar;

            ActiveButtonUpgrade(canUpgrade);
            // Owned slots hide the upgrade button and show the owned text instead.
            buttonUpgrade.SetActive(!upgradeTower_Level_Setup.isActive);
            textOwnObj.SetActive(upgradeTower_Level_Setup.isActive);
            // Places the highlight at the slot, offset slightly along z.
            selected.transform.position = upgradeTower_Level_Setup.transform.position + new Vector3(0, 0, 0.001f);
        }

        void ActiveButtonUpgrade(bool active)
        {
            buttonUpgradeIcon.material.SetFloat("_EffectAmount", active ? 0 : 1);
            textUpgrade.faceColor = active ? Color.white : Color.gray;
        }

        bool canUpgrade;
        UpgradeTower_Level_Setup upgradeTower_Level_Setup;

        List<GameObject> listEffectUpgradeSuccess = new List<GameObject>();
        public void Upgrade()
        {
            if (canUpgrade)
            {
                // Spends from the selected level's pool; countStarNeed and canUpgrade come from
                // the last SelectLevelTower call.
                countStar -= countStarNeed;
                // The level before the upgrade, kept so the loop below knows which slots have just
                // become owned.
                int levelTower = upgradeTower_Level_Setup.upgradeTower_Setup.levelCurrent;
                upgradeTower_Level_Setup.upgradeTower_Setup.SetupLevel(upgradeTower_Level_Setup.level);
                // Reselecting redraws the panel; the slot is now owned, so the button hides.
                SelectLevelTower(upgradeTower_Level_Setup);

                // Call effect success
                for (int i = levelTower + 1; i <= upgradeTower_Level_Setup.level; i++)
                {
                    // One effect for each newly owned level, placed on that slot; i - 1 turns the
                    // 1-based level into the array index, e.g. going from level 1 to 2 places one
                    // effect on index 1.
                    GameObject eff = StaticFunc.PoolingObj(listEffectUpgradeSuccess, effectUpgradeSuccessSource);
                    eff.SetActive(true);
                    eff.transform.position = upgradeTower_Level_Setup.upgradeTower_Setup.upgradeTower_Level_Setup[i - 1].transform.position + new Vector3(0, 0, -1);
                }

                AudioManager.PlaySoundStatic("BoardTower_Upgrade");
            }
            else
                AudioManager.PlaySoundStatic("BoardTower_UpgradeFail");
        }
    }
}
