/*
 * Contract for a build site: hinting and building towers, hell-fire hints and activation, upgrade
 * hints, selling, costs, and the list of towers placed on it. It also combines the data, display,
 * soldier and hell-fire contracts of a site.
 */
using System.Collections.Generic;
using UnityEngine;

public interface ITowerLand : ITowerLand_Data, iTowerLand_Display, ITowerLand_SoldierData, ITowerLand_HellFire
{
    void HintBuild(tower.TypeTower typeTower, bool hint);
    void BuildTower(GameObject tower, float timeBuilding = 0);
    bool CanBuild(tower.TypeTower typeTower);
    void HintHellFire(bool hint);
    void HellFire(float timeHellFire);
    bool CanHellFire();
    void HintUpgrade(bool hint);
    List<ITower> listTower { get; }
    int costSell { get; }
    int cost { get; set; }
    void SellTower();
    GameObject towerLand { get; }
}
