/*
 * Wiki entry for one tower type and level: Awake loads the TowerDatabase asset named after the
 * type from Resources and reads the icon, TowerData and attackable move types from the tower
 * prefab's components. Soldier towers also get SoldierData and are listed as attacking only run.
 */
using System.Collections.Generic;
using UnityEngine;
using tower;
public class TowerLevel : MonoBehaviour
{
    public TypeTower TypeTower
    {
        get => typeTower;
    }
    public int Level
    {
        get => level;
    }
    public Sprite iconSpr
    {
        get => icon.sprite;
    }
    public TowerData TowerData { get => towerData; }
    public SoldierData SoldierData { get => soldierData; }
    public List<TypeCharacterMove> ListCanAttack { get => listCanAttack; }
    [SerializeField]
    private TypeTower typeTower;
    [SerializeField]
    private int level;
    private TowerData towerData;
    private SoldierData soldierData;
    [SerializeField]
    private SpriteRenderer icon;
    List<TypeCharacterMove> listCanAttack = new List<TypeCharacterMove>();
    private void Awake()
    {
        Setup(typeTower, level);
    }
    public void Setup(TypeTower typeTower, int level)
    {
        this.typeTower = typeTower;
        this.level = level;
        // The Resources asset must be named exactly as the TypeTower value, for example
        // "towerSoldier".
        TowerDatabase database = Resources.Load<TowerDatabase>(typeTower.ToString());
        icon.sprite = database.GetIcon(level);
        // Levels 4 and 5 come from the extra tables, indexed by LevelExtra1 or LevelExtra2 clamped
        // to at least the first entry.
        towerData = database.towerSource.GetComponent<Tower_Data>().GetDataWithLevel(level);
        if(typeTower == TypeTower.towerSoldier)
        {
            soldierData = database.towerSource.GetComponent<TowerSoldier_DataSoldier>().GetDataSoldierWithLevel(level);
            // A fresh list is built here, so the soldier entry does not share any list with the
            // prefab.
            listCanAttack = new List<TypeCharacterMove>();
            listCanAttack.Add(TypeCharacterMove.run);
            return;
        }
        listCanAttack = database.towerSource.GetComponent<TowerAttack_Action>().ListCanAttack;
    }
}
