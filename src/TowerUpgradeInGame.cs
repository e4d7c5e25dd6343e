/*
 * Asset holding three upgrade icons and a showInfObj object reference.
 */
using tower;
using UnityEngine;

[CreateAssetMenu(menuName = "Data Tower/TowerUpgradeInGame")]
public class TowerUpgradeInGame : ScriptableObject
{
    public Sprite iconNormal, iconExtra1, iconExtra2;
    public GameObject showInfObj;
}
