/*
 * Shows or hides a land plot's build, hell-fire and upgrade hints. The build and hell-fire hints
 * sit just above the top tower and appear only when asked for and the land allows it. From Start
 * onward, the upgrade hint is recomputed on every money change. It is on when any tower has an
 * affordable next step.
 */
using System;
using tower;
using towerLand;
using UnityEngine;
using Random = UnityEngine.Random;

namespace towerLand
{
    public class TowerLand_Hint : MonoBehaviour
    {
        [SerializeField] private GameObject hintBuildObj = null, hintHellFireObj = null, hintUpgrade = null;

        private TowerLand towerLand;

        private void Awake()
        {
            towerLand = GetComponent<TowerLand>();
        }

        private void Start()
        {
            HintBuild(TypeTower.towerSoldier, false);
            HintHellFire(false);
            HintUpgrade(false);
            this.gamePlay_Control().AddEventOnChangeMoney(CheckHintUpgrade);
        }

        public void HintBuild(TypeTower typeTower, bool hint)
        {
            hintBuildObj.transform.localPosition = new Vector3(0, StaticSetup.towerHeight * towerLand.listTower.Count + 0.1f, -0.1f);
            // Because && short-circuits, CanBuild is not called when hint is false, as happens in
            // Start.
            hintBuildObj.SetActive(hint && towerLand.CanBuild(typeTower));
        }

        public void HintHellFire(bool hint)
        {
            hintHellFireObj.transform.localPosition = new Vector3(0, StaticSetup.towerHeight * towerLand.listTower.Count + 0.1f, -0.1f);
            hintHellFireObj.SetActive(hint && towerLand.CanHellFire());
        }

        public void ResetParam()
        {
            HintUpgrade(false);
        }

        public void HintUpgrade(bool hint)
        {
            hintUpgrade.SetActive(hint);
        }

        private void CheckHintUpgrade(int money)
        {
            var checkHint = false;
            var listTower = towerLand.listTower;
            // When GameSetup.openUpgrade is false, the loop is skipped and the hint is hidden.
            if (GameSetup.openUpgrade)
                for (var i = 0; i < listTower.Count; i++)
                {
                    var tower = listTower[i];
                    var isMax = tower.Level == 4 && tower.LevelExtra1 == 2 || tower.Level == 5 && tower.LevelExtra2 == 2;
                    if (!isMax)
                        if (tower.Level < 3)
                        {
                            // Below level 3 only the next level's cost is checked. For example,
                            // with 500 money, a level 2 tower whose level 3 costs 400 turns the
                            // hint on. An equal price also counts.
                            var priceUpgrade = tower.GetDataWithLevel(tower.Level + 1).cost;
                            if (!(priceUpgrade > money))
                                checkHint = true;
                        }
                        else
                        {
                            // The two price lookups below run with both extra levels raised by
                            // one, and both are lowered right after, so the net change to the
                            // tower is zero.
                            tower.LevelExtra1++;
                            tower.LevelExtra2++;
                            
                            
                            var priceUpgrade = tower.GetDataWithLevel(4).cost;
                            // A level 3 tower can get the hint from either cost. A level 4 tower
                            // can get it only from the level 4 cost, and a level 5 tower only from
                            // the level 5 cost.
                            if (!(priceUpgrade > money) && tower.Level != 5)
                                checkHint = true;
                            priceUpgrade = tower.GetDataWithLevel(5).cost;
                            if (!(priceUpgrade > money) && tower.Level != 4)
                                checkHint = true;
                            
                            
                            tower.LevelExtra1--;
                            tower.LevelExtra2--;
                        }
                }

            HintUpgrade(checkHint);
        }
    }
}
