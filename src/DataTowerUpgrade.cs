/*
 * Asset pairing a tower type with its icons, a connect icon and a set of level icons.
 */
using tower;
using UnityEngine;

[CreateAssetMenu(menuName = "Data Tower/DataTowerUpgrade")]
public class DataTowerUpgrade : ScriptableObject
{
    public TypeTower typeTower;
    public Sprite icon, iconConnect;
    public Sprite[] iconLevels;
}
