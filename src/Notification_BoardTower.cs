/*
 * Lights the tower-board badge when some tower below level 3 can be upgraded with the star pool
 * for its current tier.
 */
using System.Collections.Generic;
using UnityEngine;

public class Notification_BoardTower : MonoBehaviour
{
    [SerializeField] private GameObject noticeObj;

    private void Start()
    {
        CheckNotice();
    }

    public void CheckNotice()
    {
        bool active = false;

        List<tower.TypeTower> allTower = StaticData.allTowers;
        // The pools are indexed by a tower's current level: level 0 spends normal stars, level 1
        // hard stars and level 2 very hard stars.
        int[] stars =
        {
            StaticData.countStarNormalUpgradeTower, StaticData.countStarHardUpgradeTower,
            StaticData.countStarVeryHardUpgradeTower
        };

        for (int i = 0; i < allTower.Count; i++)
        {
            int levelTower = StaticData.GetLevelTower(allTower[i]);

            // Level 3 towers are skipped. A level 1 tower, for example, compares the hard stars
            // against its cost for level 2.
            if (levelTower < 3)
            {
                int starsToUpgrade = StaticData.GetStarToUpgradeTower(allTower[i], levelTower + 1);
                active = active || stars[levelTower] >= starsToUpgrade;
            }
        }

        noticeObj.SetActive(active);
    }
}
