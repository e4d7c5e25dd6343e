/*
 * Fills the hero panel of the hero board: level and experience, unlock and select buttons, skill
 * levels with upgrade buttons, stat lines with rune bonuses and a biography. RunCache loads the
 * RuneData assets. Each OnOpenBoardHero then sums the runes in use into one fresh RuneData and
 * shows the hero that BoardHero_Control reports as current. ShowHero tracks the selected HeroItem,
 * and tapping it a second time makes it the hero in use. Hero level, skill levels, upgrade points
 * and the hero in use are kept in StaticData, and the panel is redrawn after each change made
 * here.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

using UIButton;
using static Extension;
using hero;
using rune;
using language;

namespace boardHero
{
    public class BoardHero_ShowHero : MonoBehaviour
    {
        [Header("Info hero:")]
        [SerializeField] TextMeshPro textLevel, textExpCurrent;
        [SerializeField] GameObject expBar;
        [SerializeField] TextMeshPro textNameHero;
        [SerializeField] SpriteRenderer iconPreview;
        [SerializeField] GameObject buttonSelect;
        [SerializeField] GameObject textSelected;
        [SerializeField] GameObject buttonUnlockHero;
        [SerializeField] TextMeshPro textCostHero;
        [SerializeField] ShowAvatarHero showAvatarHero;

        [Header("Info skill:")]
        [SerializeField] Transform[] skillDisplays;
        [SerializeField] SpriteRenderer iconHero, iconSkill1, iconSkill2;
        [SerializeField] TextMeshPro textNameIntrinsic, textNameSkill1, textNameSkill2;
        [SerializeField] ButtonAvatar buttonUpgradeIntrinsic, buttonUpgradeSkill1, buttonUpgradeSkill2;
        [SerializeField] TextMeshPro textCountPointUpgrade;
        [SerializeField] GameObject buttonReset;
        [SerializeField] GameObject buttonRuneSettings;

        [Header("Other:")]
        [SerializeField] BoardNotice boardNotice;
        /// <summary>
        /// Found on the same GameObject in Awake, and looked up again in OnOpenBoardHero if it is
        /// still unset.
        /// </summary>
        BoardHero_Control boardHero_Control;

        /// <summary>
        /// Every RuneData asset, loaded by RunCache; TotalRune needs this array to be filled first.
        /// </summary>
        RuneData[] runeDatas;
        /// <summary>
        /// Total of the runes in use, rebuilt on each board opening and read by ShowProperty for
        /// the bonus figures.
        /// </summary>
        RuneData runeData;

        [SerializeField] GameObject[] tabs;
        [SerializeField] ButtonAvatar[] maskTabs;
        

        HeroItem heroItem;
        HeroItem heroItemInit
        { get { return boardHero_Control.GetHeroItemCurent(); } }
        HeroDatabase heroDatabase;

        /// <summary>
        /// Unspent skill points of the shown hero, stored per hero type in StaticData.
        /// </summary>
        int countPointUpgrade
        {
            get { return StaticData.GetPointUpgradeSkillHero(heroDatabase.typeHero); }
            set {StaticData.SetPointUpgradeSkillHero(heroDatabase.typeHero, value); }
        }

        [Header("Properties")]
        [SerializeField]
        TextMeshPro damageText, speedAttackText, ratioCritText, ratioCoolDownText, speedMoveText, timeRebornText, healText, hpText, ratioPreventDamageText, rangerText;

        private void Awake()
        {
            boardHero_Control = GetComponent<BoardHero_Control>();
        }
        private void Start()
        {
            // The panel starts on the first tab.
            tab = 1;
        }
        public void RunCache()
        {
            LoadRune();
        }

        public void OnOpenBoardHero()
        {
            if (!gameObject.activeSelf) return;

            if (!boardHero_Control) boardHero_Control = GetComponent<BoardHero_Control>();
            // Runes are totalled before ShowHero because ShowProperty reads runeData.
            TotalRune();
            ShowHero(heroItemInit);
        }

        private void LoadRune()
        {
            // An empty path loads matching assets from every Resources folder.
            runeDatas = Resources.LoadAll<RuneData>("");
        }
        private void TotalRune()
        {
            // A fresh instance each time keeps earlier totals from carrying over; each rune is
            // added once per use, e.g. a rune used twice is added twice.
            runeData = ScriptableObject.CreateInstance<RuneData>();
            for(int i = 0; i < runeDatas.Length; i++)
            {
                int count = runeDatas[i].GetUsedRune();
                for(int j = 0; j < count; j++)
                {
                    runeData.Add(runeDatas[i]);
                }
            }
        }

        public int tab { set
            {
                for (int i = 0; i < tabs.Length;i++)
                {
                    // value is 1-based; e.g. tab = 2 shows tabs[1], gives maskTabs[1] sprite 1 and
                    // gives every other mask sprite 0.
                    tabs[i].SetActive(i == (value - 1));
                    maskTabs[i].SetSprite((i == value - 1) ? 1 : 0);
                }
            } }

        Coroutine changeSprControl, changeSprIconNormal, changeSprIconSkill1, changeSprIconSkill2;
        [SerializeField] BoardConfirm boardConfirm;
        [SerializeField] BoardShop boardShop;
        [SerializeField] PopupShowInfo_Skill_HasIntrinsic popupShowInfo_Skill;
        [SerializeField] private TextMeshPro biographyText;

        public void ShowHero(HeroItem heroItem)
        {
            // Inactive items only show a notice and change nothing.
            if (heroItem.Active)
            {
                if (this.heroItem != null) { this.heroItem.Selected(false); }
                heroDatabase = heroItem.heroDatabase;

                // A second tap on the item already shown puts that hero in use; this runs before
                // this.heroItem is replaced, with heroDatabase already set to the tapped hero.
                if (heroItem == this.heroItem) UseHero();

                this.heroItem = heroItem;
                heroItem.Selected(true);

                ShowInfo();

                AudioManager.PlaySoundStatic(heroDatabase.voice);
            }
            else
            {
                boardNotice.ShowInfo("Coming soon", 1);
            }
        }

        private void ShowInfo()
        {
            ChangeSpr(changeSprControl, iconPreview, heroDatabase.largeIconHero);

            textLevel.text = levelHero.ToString();
            int exp = StaticData.GetExpExtra(heroDatabase.typeHero);
            // The bar's x scale is current experience over the amount needed at this level; e.g.
            // 30 of 120 gives 0.25.
            int expNextLevel = StaticData.GetExpForLevel(heroDatabase.typeHero, levelHero);
            textExpCurrent.text = exp.ToString() + "/" + expNextLevel.ToString();
            expBar.transform.localScale = new Vector3((exp * 1.0f) / expNextLevel, 1, 1);
            textNameHero.text = heroDatabase.nameHero;
            // Select shows only for a bought hero that isn't in use, and the selected label only
            // for the one in use; unbought heroes get the unlock button instead.
            buttonSelect.SetActive(heroItem.IsBoughtHero && StaticData.heroUsed != heroDatabase.typeHero);
            textSelected.SetActive(heroItem.IsBoughtHero && StaticData.heroUsed == heroDatabase.typeHero);
            buttonReset.SetActive(heroItem.IsBoughtHero);
            buttonRuneSettings.SetActive(heroItem.IsBoughtHero);
            buttonUnlockHero.SetActive(!heroItem.IsBoughtHero);
            // Crystal-priced heroes show the cost after sprite 3; store heroes show the store's
            // price string, which is left as it was when no Purchaser instance exists.
            if (!heroDatabase.buyInApp)
            {
                textCostHero.text = "<sprite=3> " + heroDatabase.costHero.ToString();
            }
            else
            if(Purchaser.Instance)
            {
                textCostHero.text = Purchaser.Instance.GetPriceString(heroDatabase.productId);
            }

            iconHero.sprite = heroDatabase.iconHero;
            iconSkill1.sprite = heroDatabase.iconSkill1;
            iconSkill2.sprite = heroDatabase.iconSkill2;

            ShowInfoSkill();
            ShowProperty();
            ShowBiography();
        }

        private void ShowInfoSkill()
        {
            //show count point upgrade
            textCountPointUpgrade.text = countPointUpgrade.ToString();

            //display level 3 skills
            SetDisplayLevelSkill(0);
            SetDisplayLevelSkill(1);
            SetDisplayLevelSkill(2);

            //show name + level skill hero
            textNameIntrinsic.text = LanguageManager.GetText("damage") + ": " + PropertySkillHero.GetDescribePropertySkill(heroDatabase.typeHero, 0, GetLevelSkill(0));
            textNameSkill1.text = LanguageManager.GetText("nameSkill1-" + heroDatabase.typeHero.ToString()) + ": " + PropertySkillHero.GetDescribePropertySkill(heroDatabase.typeHero, 1, GetLevelSkill(1));
            textNameSkill2.text = LanguageManager.GetText("nameSkill2-" + heroDatabase.typeHero.ToString()) + ": " + PropertySkillHero.GetDescribePropertySkill(heroDatabase.typeHero, 2, GetLevelSkill(2));

            //active button upgrade
            ActiveButtonUpgrade(buttonUpgradeIntrinsic, canUpgrade(0));
            ActiveButtonUpgrade(buttonUpgradeSkill1, canUpgrade(1));
            ActiveButtonUpgrade(buttonUpgradeSkill2, canUpgrade(2));
        }

        private void SetDisplayLevelSkill(int skillIndex)
        {
            int level = GetLevelSkill(skillIndex);
            // Each child of a skill's display stands for one level, and the children below the
            // level are shown; e.g. level 3 shows the first three.
            for (int i = 0; i < skillDisplays[skillIndex].childCount; i++)
            {
                skillDisplays[skillIndex].GetChild(i).gameObject.SetActive(i < level);
            }
        }

        private void ShowProperty()
        {
            Color defaultColor = Color.white;
            Color textColor = Color.green;
            // defaultColor stays white if the hex string fails to parse.
            ColorUtility.TryParseHtmlString("#DEDEDE", out defaultColor);

            int levelTemp = StaticData.GetLevelSkillHero(heroDatabase.typeHero, 0);
            // Base stats are built from the hero level and the intrinsic skill's (index 0) level.
            HeroData heroData = Hero_Data.ForceDataWithLevel(heroItem.HeroData, levelHero, heroDatabase.typeHero, levelTemp);

            damageText.text = LanguageManager.GetText("propertyHero-Damage").ForceColor(defaultColor) + " " + heroData.damage + (" +" + runeData.Damage).ForceColor(textColor);

            // Attack speed is shown as attacks per second, the inverse of timeAttack; e.g. 0.5 s
            // gives 2, and a rune RatioSpeedAttack of 10 adds 0.2.
            float speedAttack = 1.0f / heroData.timeAttack;
            speedAttackText.text = LanguageManager.GetText("propertyHero-SpeedAttack").ForceColor(defaultColor) + " " + speedAttack + (" +" + speedAttack * runeData.RatioSpeedAttack/100.0f).ForceColor(Color.green);
            ratioCritText.text = LanguageManager.GetText("propertyHero-Crit").ForceColor(defaultColor) + (" +" + runeData.RatioCrit + "%").ForceColor(textColor);
            ratioCoolDownText.text = LanguageManager.GetText("propertyHero-CoolDown").ForceColor(defaultColor) + (" -" + runeData.RatioCoolDown + "%").ForceColor(textColor);
            
            // The move speed bonus is likewise a percentage of the base, while the crit, cooldown,
            // prevent-damage and reborn lines show the rune values directly.
            speedMoveText.text = LanguageManager.GetText("propertyHero-SpeedMove").ForceColor(defaultColor) + " " + heroData.speedMove + (" +" + heroData.speedMove * runeData.RatioSpeedMove/100.0f).ForceColor(Color.green);
            timeRebornText.text = LanguageManager.GetText("propertyHero-TimeReborn").ForceColor(defaultColor) + " " + heroData.timeReborn + "s" + (" -" + runeData.TimeReborn + "s").ForceColor(Color.green);
            
            // Heal is shown as 2% of max HP; e.g. 500 HP shows 10.
            healText.text = LanguageManager.GetText("propertyHero-Heal").ForceColor(defaultColor) + " " + heroData.maxHp * 0.02f + (" +" + runeData.Heal).ForceColor(textColor);
            
            hpText.text = LanguageManager.GetText("propertyHero-Hp").ForceColor(defaultColor) + " " + heroData.maxHp + (" +" + runeData.Hp).ForceColor(textColor);
            
            ratioPreventDamageText.text = LanguageManager.GetText("propertyHero-PreventDamage").ForceColor(defaultColor) + (" +" + runeData.RatioPreventDamage + "%").ForceColor(textColor);
            rangerText.text = LanguageManager.GetText("propertyHero-Ranger").ForceColor(defaultColor) + " " + heroData.ranger;
        }

        /// <summary>
        /// While the board is visible, the swap runs as a fade coroutine; when it is hidden a
        /// coroutine can't start, so the sprite is set directly.
        /// </summary>
        private void ChangeSpr(Coroutine control, SpriteRenderer render, Sprite sprite)
        {
            if(gameObject.activeInHierarchy)
            {
                if (control != null)
                {
                    StopCoroutine(control);
                }
                control = StartCoroutine(ChangeSprControl(render, sprite));
            }
            else
            {
                render.sprite = sprite;
            }
        }

        private IEnumerator ChangeSprControl(SpriteRenderer render, Sprite sprite)
        {
            float strength = 0.0f;
            // Strength climbs in steps of 0.1 per frame, the sprite switches at the peak, and
            // strength then falls back the same way.
            while (strength < 1)
            {
                render.material.SetFloat("_Strength", strength);
                strength += 0.1f;

                yield return null;
            }
            render.sprite = sprite;

            while (strength > 0)
            {
                render.material.SetFloat("_Strength", strength);
                strength -= 0.1f;

                yield return null;
            }
        }

        private void ActiveButtonUpgrade(ButtonAvatar button, bool active)
        {
            // Sprite 0 marks an upgrade that is available and sprite 1 one that isn't.
            button.SetSprite(active? 0 : 1);
        }

        int GetLevelSkill(int skillIndex)
        {
            return StaticData.GetLevelSkillHero(heroDatabase.typeHero, skillIndex);
        }

        void SetLevelSkill(int skillIndex, int level)
        {
            StaticData.SetLevelSkillHero(heroDatabase.typeHero, skillIndex, level);
        }

        bool enoughGems { get { return true; } }
        bool canUpgradeLevel
        { get { return (levelHero < 21) && enoughGems; } }

        int levelHero
        { get { return StaticData.GetLevelHero(heroDatabase.typeHero); } }
        public void UpgradeLevelHero()
        {
            if (canUpgradeLevel)
            {
                int level = levelHero;
                StaticData.SetLevelHero(heroDatabase.typeHero, ++level);
                ShowInfo();
            }
            else if (!enoughGems)
            {
                boardConfirm.Confirm(LanguageManager.GetText("crystalsRequest"), () =>
                {
                    Menu_BoardManager.Instance.OpenBoardShop();
                }, null);
            }
        }

        private bool canUpgrade(int skillIndex)
        {
            // A skill can be raised only on a bought hero, below level 14, with at least one point
            // left.
            return heroItem.IsBoughtHero && GetLevelSkill(skillIndex) < 14 && countPointUpgrade > 0;
        }

        public void UpgradeSkill(int skillIndex)
        {
            if(canUpgrade(skillIndex))
            {
                int level = GetLevelSkill(skillIndex);
                level++;
                // One point is spent per level, and the matching icon then replays the fade with
                // its own sprite.
                countPointUpgrade--;
                SetLevelSkill(skillIndex, level);
                if (skillIndex == 0)
                {
                    ChangeSpr(changeSprIconNormal, iconHero, heroDatabase.iconHero);
                }
                else if (skillIndex == 1)
                {
                    ChangeSpr(changeSprIconSkill1, iconSkill1, heroDatabase.iconSkill1);
                }
                else if (skillIndex == 2)
                {
                    ChangeSpr(changeSprIconSkill2, iconSkill2, heroDatabase.iconSkill2);
                }

                ShowInfoSkill();
                ShowProperty();
                AudioManager.PlaySoundStatic("BoardHero_Upgrade");
            }
            else
            {
                AudioManager.PlaySoundStatic("BoardHero_UpgradeFail");
            }
        }

        public void ResetSkill()
        {
            // Reset refunds two points per hero level and clears all three skills; e.g. level 5
            // gives 10 points.
            countPointUpgrade = levelHero*2;
            SetLevelSkill(0,0);
            SetLevelSkill(1,0);
            SetLevelSkill(2,0);

            ChangeSpr(changeSprIconNormal, iconHero, heroDatabase.iconHero);
            ChangeSpr(changeSprIconSkill1, iconSkill1, heroDatabase.iconSkill1);
            ChangeSpr(changeSprIconSkill2, iconSkill2, heroDatabase.iconSkill2);

            ShowInfoSkill();
            ShowProperty();
            AudioManager.PlaySoundStatic("BoardHero_Reset");
        }

        int Crystals
        {
            // The crystal balance lives in MenuManager, so writes here change it there.
            get { return (MenuManager.Crystals); }
            set { MenuManager.Crystals = (value); }
        }

        public void UnlockHero()
        {
            if (!heroDatabase.buyInApp)
            {
                if (heroDatabase.costHero <= Crystals)
                {
                    string text = LanguageManager.GetText("requestBuyHero");
                    // The localized request has its @ replaced by the styled cost; crystals are
                    // taken and the hero saved only when the player confirms.
                    boardConfirm.Confirm(text.Replace("@", ("<sprite=3> " + heroDatabase.costHero.ToString()).ForceColor(Color.white).ForceSize(3.5f)), () =>
                    {
                        Crystals -= heroDatabase.costHero;
                        StaticData.UnlockHero(heroDatabase.typeHero);
                        heroItem.IsBoughtHero = true;
                        AudioManager.PlaySoundStatic("BoardHero_UnlockHero");
                        ShowInfo();
                    }, null);
                }
                else
                {
                    // With too few crystals, the player is offered the shop opened on tab 3.
                    boardConfirm.Confirm(LanguageManager.GetText("crystalsRequest"), () =>
                    {
                        Menu_BoardManager.Instance.OpenBoardShop();
                        boardShop.tabShop = 3;
                    }, null);
                }
            }
            else
            {
                string productID = heroDatabase.productId;
                MenuManager.BuyProduct(productID, (string productId) =>
                {
                    // The store callback unlocks the hero only when the returned product id
                    // matches the one requested.
                    if (productID == productId)
                    {
                        StaticData.UnlockHero(heroDatabase.typeHero);
                        heroItem.IsBoughtHero = true;
                        AudioManager.PlaySoundStatic("BoardHero_UnlockHero");
                        ShowInfo();
                    }
                });
            }
        }

        public void UseHero()
        {
            // Only bought heroes can be put in use, and the avatar then shows that hero's icon.
            if (heroItem.IsBoughtHero)
            {
                StaticData.heroUsed = heroDatabase.typeHero;
                AudioManager.PlaySoundStatic("BoardHero_SelectHero");
                ShowInfo();
                showAvatarHero.Setup(heroDatabase.iconHero);
            }
        }

        public void ShowInfoSkill(int skillIndex)
        {
            // Text keys are built from the skill index and hero type; e.g. index 1 gives
            // "nameSkill1-" followed by the type name.
            string nameSkill = LanguageManager.GetText("nameSkill" + skillIndex + "-" + heroDatabase.typeHero.ToString());
            string describeSkill = LanguageManager.GetText("describeSkill" + skillIndex + "-" + heroDatabase.typeHero.ToString());
            int level = GetLevelSkill(skillIndex);
            string propertySkill = PropertySkillHero.GetNameProperty(heroDatabase.typeHero, skillIndex) + PropertySkillHero.GetDescribePropertySkill(heroDatabase.typeHero, skillIndex, level);
            // The three intrinsic texts are picked by skillIndex, so skillIndex must be 0–2.
            string[] describeIntrinsic = {
            LanguageManager.GetText("describeIntrinsic1-" + heroDatabase.typeHero.ToString()),
            LanguageManager.GetText("describeIntrinsic2-" + heroDatabase.typeHero.ToString()),
            LanguageManager.GetText("describeIntrinsic3-" + heroDatabase.typeHero.ToString()) };

            Sprite sprite = heroDatabase.iconLargeSkills[skillIndex];
            popupShowInfo_Skill.gameObject.SetActive(true);
            // level > 13 tells the popup that the skill has reached the level 14 cap used by
            // canUpgrade.
            popupShowInfo_Skill.ShowInfo(nameSkill, describeSkill, describeIntrinsic[skillIndex], level > 13, propertySkill, sprite, skillIndex);
            AudioManager.PlaySoundStatic("BoardHero_ShowInfoSkill");
        }

        public void ShowBiography()
        {
            // Every line of the biography, including the first, is indented by ten spaces.
            biographyText.text = LanguageManager.GetText("biography-" + heroDatabase.typeHero.ToString()).Replace("\n", "\n          ").Insert(0,"          ");
        }
    }
}
