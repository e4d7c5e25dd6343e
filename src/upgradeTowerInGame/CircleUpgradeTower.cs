/*
 * Provides the world-space upgrade circle for a tower plot. One handler performs sell, normal
 * upgrade, extra-branch upgrade, soldier move and stat previews on the plot's towers. The item
 * buttons share a two-tap pattern: the first Action shows a confirm object, and the second one
 * runs the bound onAction event. The upgrade items subscribe to money changes and grey themselves
 * out when the player cannot afford them. Previews of the next extra level raise the tower's extra
 * counters, read the data, and then restore the counters.
 */
using System.Collections.Generic;
using UnityEngine;
using showInfo;
using UnityEngine.Events;
using TMPro;
using tower;

namespace upgradeTowerInGame
{
    /// <summary>
    /// Reads the current plot through the sibling CircleUpgradeTower_Control and calls its Setup
    /// again after each change so the circle shows the new state.
    /// </summary>
    public class CircleUpgradeTower_HandleTower : MonoBehaviour
    {
        CircleUpgradeTower_Control circleUpgradeTower_Control;


        [SerializeField] ShowInfoSell showInfoSell;
        [SerializeField] GameObject extraUpradeObj;

        [SerializeField] ItemUpgradeTowerExtra[] itemsUpgradeTowerExtra;
        [SerializeField] Transform[] towersUpgradeObj;

        /// <summary>
        /// Set only by ShowExtraUpgrade, and read by UpgradeExtra, ShowInfoExtra and OffInfoExtra,
        /// so the extra panel must be opened before those are used.
        /// </summary>
        int indexTowerSelected;
        void Awake()
        {
            circleUpgradeTower_Control = GetComponent<CircleUpgradeTower_Control>();
        }

        public void ConfirmSell()
        {
            showInfoSell.gameObject.SetActive(true);
            showInfoSell.SetValue(circleUpgradeTower_Control.iTowerLand.costSell);
        }

        /// <summary>
        /// Places the effect slightly closer to the camera on z so it draws over the tower, sells
        /// through the plot, and then clears the circle by calling Setup with null.
        /// </summary>
        public void SellTower()
        {
            GameObject sellEffect=CallEffect.Call(2);
            sellEffect.SetActive(true);
            sellEffect.transform.position=circleUpgradeTower_Control.iTowerLand.position+new Vector3(0,0,-0.1f);
            circleUpgradeTower_Control.iTowerLand.SellTower();
            circleUpgradeTower_Control.Setup(null);
            AudioManager.PlaySoundStatic("Tower_Sell");
        }
        /// <summary>
        /// A setter-only property, so assigning it hands the manager to the GetObject singleton.
        /// </summary>
        IAdditionManager iAdditionManager { set { GetObject.Instance.iAdditionManager = value; } }
        public void MoveSoldier()
        {
            // The plot is kept in a local because the circle is reset with null before the soldier
            // tower is looked up on it.
            ITowerLand iTowerLand = circleUpgradeTower_Control.iTowerLand;
            circleUpgradeTower_Control.Setup(null);

            // Takes the first soldier tower on the plot and makes its move-soldier manager the
            // active one.
            iAdditionManager = (iTowerLand.listTower.Find(x => x.TypeTower == TypeTower.towerSoldier) as ITowerSoldier).iAdditionMoveSoldierManager;
            // Random.Range with int arguments excludes the upper bound, so the sound suffix is 1,
            // 2 or 3.
            AudioManager.PlaySoundStatic("Tower_ControlSoldier" + UnityEngine.Random.Range(1, 4));
        }

        Dictionary<string, GameObject> dictionaryShowInfoTowerObj => circleUpgradeTower_Control.dictionaryShowInfoTowerObj;

        /// <summary>
        /// Shows the preview panel for the tower's type with the stats of the next level and makes
        /// the panel follow this circle. Attack speed is shown as 1 / timeAttack, so a timeAttack
        /// of 0.5 shows as 2. The preview range is the larger of the current range and the next
        /// level's range.
        /// </summary>
        public void ShowInfoTower(int towerIndex)
        {
            ITower tower = GetITower(towerIndex);

            GameObject info = dictionaryShowInfoTowerObj[tower.TypeTower.ToString()];

            info.GetComponent<FollowObj>().SetTarget(transform);

            TowerData towerData = tower.GetDataWithLevel(tower.Level + 1);
            if (tower.TypeTower == TypeTower.towerSoldier)
            {
                SoldierData soldierData = (tower as ITowerSoldier).GetDataSoldierWithLevel(tower.Level + 1);
                info.SetActive(true);
                info.GetComponent<ShowInfoTowerSoldierUpgrade>().SetValue(tower.TypeTower.ToString(), soldierData.damage, soldierData.maxHp, 1f / soldierData.timeAttack, "-Level" + (tower.Level + 1).ToString());
                (tower as ITowerSoldier).SelectSoldier(true);
            }
            else
            {
                info.SetActive(true);
                info.GetComponent<ShowInfoTowerUpgrade>().SetValue(tower.TypeTower.ToString(), towerData.damage, 1f / towerData.timeAttack, "-Level" + (tower.Level + 1).ToString());
            }
            tower.iTowerLand.nextRanger = tower.iTowerLand.ranger > towerData.ranger ? tower.iTowerLand.ranger : towerData.ranger;
            tower.iTowerLand.ShowNextRanger(true);
        }
        /// <summary>
        /// Raises the level, reads the new level's data and animates the range from min(previous,
        /// new) to max(current, new). For example, going from 3 to 4 scales 3 to 4, and a new range
        /// of 2 under a current 3 scales 2 to 3. The cost is read after the level change, added to
        /// the plot's cost and taken from the player's money.
        /// </summary>
        public void UpgradeNormal(int towerIndex)
        {
            ITower tower = GetITower(towerIndex);

            float rangerPrevious = tower.iTowerLand.ranger;

            tower.Level++;

            GameObject upgradeEffect=CallEffect.Call(2);
            upgradeEffect.SetActive(true);
            upgradeEffect.transform.position=tower.position+new Vector3(0,0,-0.1f);
            TowerData towerData = tower.GetDataWithLevel(tower.Level);

            float rangerUpgrade = tower.iTowerLand.ranger > towerData.ranger ? tower.iTowerLand.ranger : towerData.ranger;
            tower.iTowerLand.ScaleRanger(rangerPrevious > towerData.ranger ? towerData.ranger : rangerPrevious, rangerUpgrade);

            tower.iTowerLand.cost += tower.towerData.cost;
            this.gamePlay_Control().Money -= tower.towerData.cost;
            circleUpgradeTower_Control.Setup(circleUpgradeTower_Control.iTowerLand);
            AudioManager.PlaySoundStatic("Tower_UpgradeCompleted");
        }
        public void OffInfoTower(int towerIndex)
        {
            // Skips everything while no preview panels are registered.
            if (dictionaryShowInfoTowerObj.Count > 0)
            {
                ITower tower = GetITower(towerIndex);
                dictionaryShowInfoTowerObj[tower.TypeTower.ToString()].SetActive(false);

                tower.iTowerLand.ShowNextRanger(false);
                if (tower.TypeTower == TypeTower.towerSoldier)
                    (tower as ITowerSoldier).SelectSoldier(false);
            }
        }

        /// <summary>
        /// Returns null for an index past the end of the plot's tower list.
        /// </summary>
        ITower GetITower(int towerIndex)
        {
            if (towerIndex >= circleUpgradeTower_Control.iTowerLand.listTower.Count)
            {
                return null;
            }
            return circleUpgradeTower_Control.iTowerLand.listTower[towerIndex];
        }

        /// <summary>
        /// Moves the extra panel onto the button for that tower and fills its two items with the
        /// branch icons registered for the tower's type name.
        /// </summary>
        public void ShowExtraUpgrade(int towerIndex)
        {
            extraUpradeObj.SetActive(true);
            indexTowerSelected = towerIndex;
            extraUpradeObj.transform.position = towersUpgradeObj[towerIndex].position;
            ITower tower = GetITower(towerIndex);

            itemsUpgradeTowerExtra[0].Setup(tower, circleUpgradeTower_Control.dictionaryTowerUpgradeInGame[tower.TypeTower.ToString()].iconExtra1);
            itemsUpgradeTowerExtra[1].Setup(tower, circleUpgradeTower_Control.dictionaryTowerUpgradeInGame[tower.TypeTower.ToString()].iconExtra2);

            if (tower.TypeTower == TypeTower.towerSoldier)
                (tower as ITowerSoldier).SelectSoldier(true);
        }

        /// <summary>
        /// A level of 4 advances the first extra branch and 5 advances the second, and the tower's
        /// Level is then set to that value. The range and cost steps match UpgradeNormal. The extra
        /// panel is refreshed before the circle.
        /// </summary>
        public void UpgradeExtra(int level)
        {
            ITower tower = GetITower(indexTowerSelected);
            float rangerPrevious = tower.iTowerLand.ranger;
            
            if (level == 4)
                tower.LevelExtra1++;
            else if (level == 5)
                tower.LevelExtra2++;
            tower.Level = level;

            GameObject extraUpgradeEffect = CallEffect.Call(47);
            extraUpgradeEffect.SetActive(true);
            extraUpgradeEffect.transform.position = tower.position + new Vector3(0, 0, -0.1f);

            TowerData towerData = tower.GetDataWithLevel(tower.Level);

            float rangerUpgrade = tower.iTowerLand.ranger > towerData.ranger ? tower.iTowerLand.ranger : towerData.ranger;
            tower.iTowerLand.ScaleRanger(rangerPrevious > towerData.ranger ? towerData.ranger : rangerPrevious, rangerUpgrade);

            tower.iTowerLand.cost += tower.towerData.cost;
            this.gamePlay_Control().Money -= tower.towerData.cost;
            ShowExtraUpgrade(indexTowerSelected);
            circleUpgradeTower_Control.Setup(circleUpgradeTower_Control.iTowerLand);
        }

        public void ShowInfoExtra(int level)
        {
            ITower tower = GetITower(indexTowerSelected);

            GameObject info = dictionaryShowInfoTowerObj[tower.TypeTower.ToString()];
            info.SetActive(true);
            info.GetComponent<FollowObj>().SetTarget(transform);

            // Both extra counters are raised only while the next step's data is read and are put
            // back straight away, so the preview leaves the tower unchanged. For example, with
            // LevelExtra1 at 1, the data is read as if it were 2.
            tower.LevelExtra1++;
            tower.LevelExtra2++;
            TowerData towerData = tower.GetDataWithLevel(level);
            tower.LevelExtra1--;
            tower.LevelExtra2--;

            if (tower.TypeTower == TypeTower.towerSoldier)
            {
                tower.LevelExtra1++;
                tower.LevelExtra2++;
                SoldierData soldierData = (tower as ITowerSoldier).GetDataSoldierWithLevel(level);
                tower.LevelExtra1--;
                tower.LevelExtra2--;
                info.SetActive(true);
                info.GetComponent<ShowInfoTowerSoldierUpgrade>().SetValue(tower.TypeTower.ToString(), soldierData.damage, soldierData.maxHp, 1f / soldierData.timeAttack, "-Level" + (level).ToString());
            }
            else
            {
                info.GetComponent<ShowInfoTowerUpgrade>().SetValue(tower.TypeTower.ToString(), towerData.damage, 1f / towerData.timeAttack, "-Level" + (level).ToString());
            }
            tower.iTowerLand.nextRanger = tower.iTowerLand.ranger > towerData.ranger ? tower.iTowerLand.ranger : towerData.ranger;
            tower.iTowerLand.ShowNextRanger(true);

            // Re-runs ShowExtraUpgrade so the items and soldier selection stay shown while the
            // preview is open.
            ShowExtraUpgrade(indexTowerSelected);
        }

        public void OffInfoExtra()
        {
            if (dictionaryShowInfoTowerObj.Count > 0)
            {
                ITower tower = GetITower(indexTowerSelected);
                dictionaryShowInfoTowerObj[tower.TypeTower.ToString()].SetActive(false);

                tower.iTowerLand.ShowNextRanger(false);
                if (tower.TypeTower == TypeTower.towerSoldier)
                    (tower as ITowerSoldier).SelectSoldier(false);
            }
        }
        /// <summary>
        /// Hides the sell confirmation and the extra panel.
        /// </summary>
        public void Reset()
        {
            showInfoSell.gameObject.SetActive(false);
            extraUpradeObj.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// An item for one extra branch, chosen by levelUpgrade, where 4 is the first branch and 5 the
    /// second. Each branch tops out at extra level 2, and once a tower is on one branch the other
    /// item is locked.
    /// </summary>
    public class ItemUpgradeTowerExtra : ItemUpgradeTower_Confirm
    {
        [SerializeField] int levelUpgrade;
        [SerializeField] SpriteRenderer spriteRenderer;

        [SerializeField] TextMeshPro textCostUpgrade;
        [SerializeField] GameObject boardCost;
        [SerializeField] GameObject[] levelObjs;

        int costUpgrade;

        bool canUpgrade = true;
        [SerializeField] GameObject lockBranch;
        protected override void Start()
        {
            base.Start();
            this.gamePlay_Control().AddEventOnChangeMoney(SetState);
        }

        public void Setup(ITower iTower, Sprite icon)
        {
            this.iTower = iTower;
            spriteRenderer.sprite = icon;

            // Reads the next step's cost by raising the extra counters for the lookup and then
            // restoring them, the same way ShowInfoExtra does.
            if (!isMaxLevel)
            {
                iTower.LevelExtra1++;
                iTower.LevelExtra2++;
                costUpgrade = iTower.GetDataWithLevel(levelUpgrade).cost;
                iTower.LevelExtra1--;
                iTower.LevelExtra2--;
            }
            else
            {
                costUpgrade = 0;
            }
            textCostUpgrade.text = !isMaxLevel ? costUpgrade.ToString() : "Max";

            for (int i = 0; i < levelObjs.Length; i++)
            {
                // Shows one pip per level reached on this item's own branch.
                levelObjs[i].SetActive(levelUpgrade == 4 ? i < levelExtra1Current : i < levelExtra2Current);
            }
            SetState(this.gamePlay_Control().Money);
        }

        ITower iTower { get; set; }
        /// <summary>
        /// The branch is finished only when the tower is on this branch's level and its counter has
        /// reached 2.
        /// </summary>
        bool isMaxLevel { get => (levelCurrent == 4 && levelExtra1Current == 2) || (levelCurrent == 5 && levelExtra2Current == 2); }
        int levelCurrent { get => iTower == null ? 0 : iTower.Level; }
        int levelExtra1Current { get => iTower == null ? 0 : iTower.LevelExtra1; }
        int levelExtra2Current { get => iTower == null ? 0 : iTower.LevelExtra2; }

        protected override void OnAction(int countAction)
        {
            base.OnAction(countAction);
            if (countAction == 2)
            {
                InvokeAction();
            }
        }

        protected override int countAction
        {
            get => base.countAction;
            set
            {
                if (!canUpgrade && value >= 1)
                {
                    AudioManager.PlaySoundStatic("ActionFail");
                }
                // When the item cannot be upgraded the count stays at 1 at most, so the confirm
                // can show but a second tap never reaches 2 and only plays the fail sound.
                value = canUpgrade ? value : Mathf.Min(value, 1);
                base.countAction = value;
            }
        }

        /// <summary>
        /// Open while the tower is at level 3 or below, or when it is already on this item's
        /// branch.
        /// </summary>
        bool isBranch { get => levelCurrent <= 3 || levelCurrent == levelUpgrade; }

        void SetState(int money)
        {
            bool canUpgrade = costUpgrade <= money && !isMaxLevel && isBranch;
            this.canUpgrade = canUpgrade;
            Color colorCost = canUpgrade ? Color.white : new Color(0.7f, 0.7f, 0.7f, 1);
            textCostUpgrade.faceColor = colorCost;

            // The shader amount is 0 for the branch the tower is on (affordable or finished), 0.6
            // for an affordable item not yet taken, and 1 otherwise.
            spriteRenderer.material.SetFloat("_EffectAmount", (canUpgrade || isMaxLevel) && levelCurrent == levelUpgrade ? 0 : canUpgrade ? 0.6f : 1);

            confirmObj.GetComponent<SpriteRenderer>().material.SetFloat("_EffectAmount", canUpgrade || (isMaxLevel && isBranch) ? 0 : 1);
            confirmObj.GetComponent<SpriteRenderer>().enabled = !isMaxLevel && isBranch;

            boardCost.SetActive(isBranch && !isMaxLevel);

            // Locked items shrink to 70 percent and show the lock object.
            transform.localScale = Vector3.one * (isBranch ? 1 : 0.7f);
            lockBranch.SetActive(!isBranch);
        }
    }
    /// <summary>
    /// Sells on the second tap, and Setup shows the refund with a plus sign.
    /// </summary>
    public class ItemSellTower : ItemUpgradeTower_Confirm
    {
        [SerializeField] TextMeshPro textCost;

        protected override void OnAction(int countAction)
        {
            base.OnAction(countAction);
            if (countAction == 2)
            {
                InvokeAction();
            }
        }

        public void Setup(int cost)
        {
            textCost.text = "+" + cost;
        }
    }
    /// <summary>
    /// The base class for every circle button. onAction fires only after Open(true); open starts
    /// false, so actions are ignored until the circle opens the item.
    /// </summary>
    public class ItemUpgradeTower : MonoBehaviour
    {
        [SerializeField] protected UnityEvent onAction;
        [SerializeField] GameObject lockObj;
        [SerializeField] protected UnityEvent onReset;
        bool open = false;
        protected virtual void Start()
        {
        }

        protected void InvokeAction()
        {
            if (open)
            {
                onAction.Invoke();
            }
        }
        protected void InvokeReset()
        {
            onReset.Invoke();
        }
        public void Open(bool open)
        {
            this.open = open;
            lockObj.SetActive(!open);
        }
    }
    /// <summary>
    /// The main upgrade button. Below level 3 it uses the normal two-tap upgrade, and at level 3 or
    /// above a tap opens the extra-branch panel instead.
    /// </summary>
    public class ItemUpgradeTowerNormal : ItemUpgradeTower_Confirm
    {
        [SerializeField] GameObject[] levelObjs;
        [SerializeField] SpriteRenderer spriteRenderer;
        [SerializeField] GameObject upHintExtra;
        [SerializeField] GameObject maxBG;
        [SerializeField] TextMeshPro textCostUpgrade;
        [SerializeField] UnityEvent onExtraUpgrade;
        int costUpgrade;

        ITower iTower;

        protected override void Start()
        {
            base.Start();
            this.gamePlay_Control().AddEventOnChangeMoney(SetState);
        }
        /// <summary>
        /// Level 3 ends the normal path, and levels 4 and 5 are the extra branches.
        /// </summary>
        bool isMaxLevel { get => iTower == null ? false : iTower.Level >= 3; }
        bool isMaxUpgrade { get => iTower == null ? false : (iTower.Level == 4 && iTower.LevelExtra1 == 2) || (iTower.Level == 5 && iTower.LevelExtra2 == 2); }
        bool canUpgrade = true;

        public void Setup(ITower iTower, Sprite icon)
        {
            this.iTower = iTower;
            spriteRenderer.sprite = icon;

            costUpgrade = !isMaxLevel ? iTower.GetDataWithLevel(iTower.Level + 1).cost : 0;
            // Shows the cost while normal levels remain, blank while an extra branch is still
            // open, and "MAX" once the chosen branch reaches 2.
            textCostUpgrade.text = !isMaxLevel ? costUpgrade.ToString() : !isMaxUpgrade ? "" : "MAX";

            upHintExtra.SetActive(isMaxLevel && !isMaxUpgrade);
            maxBG.SetActive(isMaxUpgrade);

            SetState(this.gamePlay_Control().Money);

            for (int i = 0; i < levelObjs.Length; i++)
            {
                levelObjs[i].SetActive(i < iTower.Level);
            }
        }

        protected override void OnAction(int countAction)
        {
            base.OnAction(countAction);
            if (countAction == 2)
            {
                InvokeAction();
            }
        }
        protected override int countAction
        {
            get => base.countAction;
            set
            {
                if (!canUpgrade && value >= 1)
                {
                    AudioManager.PlaySoundStatic("ActionFail");
                }
                value = canUpgrade ? value : Mathf.Min(value, 1);
                // The first tap at max level invokes onExtraUpgrade and resets the count to 0, so
                // no confirm is shown.
                if (value == 1)
                {
                    if (iTower == null || !isMaxLevel)
                    {
                        base.countAction = value;
                    }
                    else
                    {
                        onExtraUpgrade.Invoke();
                        base.countAction = 0;
                    }
                }
                else
                {
                    base.countAction = value;
                }
            }
        }

        void SetState(int money)
        {
            canUpgrade = costUpgrade <= money;
            Color colorCost = canUpgrade ? Color.white : new Color(0.7f, 0.7f, 0.7f, 1);
            textCostUpgrade.faceColor = colorCost;

            spriteRenderer.material.SetFloat("_EffectAmount", canUpgrade ? 0 : 1);
            confirmObj.GetComponent<SpriteRenderer>().material.SetFloat("_EffectAmount", canUpgrade ? 0 : 1);
        }
    }
    public class ItemMoveSoldier : ItemUpgradeTower, IItemUpgradeTower
    {
        public void Action()
        {
            InvokeAction();
        }

        public void Reset()
        {
            InvokeReset();
        }
    }
    /// <summary>
    /// Holds the tap counter for two-tap buttons: 0 is idle, 1 shows the confirm object, and 2
    /// fires the action.
    /// </summary>
    public class ItemUpgradeTower_Confirm : ItemUpgradeTower, IItemUpgradeTower
    {
        [SerializeField] protected GameObject confirmObj;
        int cA;
        [SerializeField] protected UnityEvent onConfirm;

        protected override void Start()
        {
            base.Start();
            Reset();
        }
        protected virtual int countAction
        {
            get => cA;
            set
            {
                // OnAction receives the new value before it is stored. Values of 2 or more are not
                // stored, so cA stays at 1 and each further Action produces 2 again until Reset.
                OnAction(value);
                if (value < 2)
                {
                    cA = value;
                }
            }
        }
        public void Action()
        {
            countAction++;
        }

        /// <summary>
        /// Setting 0 goes through the virtual setter, so subclasses see it and OnAction hides the
        /// confirm object before the reset event fires.
        /// </summary>
        public void Reset()
        {
            countAction = 0;
            this.InvokeReset();
        }

        protected virtual void OnAction(int countAction)
        {
            // onConfirm fires each time the count becomes 1, and the confirm object is visible
            // only at 1.
            if (countAction == 1)
            {
                onConfirm.Invoke();
            }
            if (confirmObj)
            {
                confirmObj.SetActive(countAction == 1);
            }
        }
    }
    /// <summary>
    /// The upgrade button for the main tower, with its price looked up from the tower for the
    /// displayed level.
    /// </summary>
    public class ItemUpgradeTowerMain : ItemUpgradeTower_Confirm
    {
        [SerializeField] GameObject[] levelObjs;
        [SerializeField] TextMeshPro costText;
        [SerializeField] towerMain.TowerMain towerMain;
        [SerializeField] SpriteRenderer icon;
        [SerializeField] SpriteRenderer iconConfirm;
        int level;
        int price { get => this.towerMain.GetPrice(level); }
        bool canUpgrade = false;
        protected override void Start()
        {
            base.Start();
            this.gamePlay_Control().AddEventOnChangeMoney(SetState);
        }

        public void SetLevelDisplay(int level)
        {
            for (int i = 0; i < levelObjs.Length; i++)
            {
                levelObjs[i].SetActive(i < level);
            }
            this.level = level;

            // Level 3 is the last, so the price is replaced with "Max".
            costText.text = level < 3 ? price.ToString() : "Max";
            SetState(this.gamePlay_Control().Money);
        }

        protected override void OnAction(int countAction)
        {
            base.OnAction(countAction);
            if (countAction == 2)
            {
                InvokeAction();
                // Resets straight after firing so the next tap starts a new confirm cycle.
                Reset();
            }
        }

        protected override int countAction
        {
            get => base.countAction;
            set
            {
                // At tower level 3 or above the count is forced to 0, so the button never
                // confirms. When the player cannot afford the upgrade, the count stops at 1.
                base.countAction = this.towerMain.Level < 3 ? canUpgrade ? value : Mathf.Min(value, 1) : 0;
            }
        }

        void SetState(int money)
        {
            this.canUpgrade = price <= money;
            icon.material.SetFloat("_EffectAmount", this.canUpgrade ? 0 : 1);
            iconConfirm.material.SetFloat("_EffectAmount", this.canUpgrade ? 0 : 1);
        }
    }
}
