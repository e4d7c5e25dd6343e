/*
 * Returns a copy of the soldier stats for a tower level: levels 1 to 3 read datas directly, and 4
 * and 5 pick from datasExtra1 or datasExtra2 by the extra level taken from TowerSoldier_Control on
 * the same object, clamped to the table. The copy is then scaled by the initial level, so the
 * serialized assets are never changed.
 */
using UnityEngine;

namespace tower
{
    public class TowerSoldier_DataSoldier : MonoBehaviour
    {
        //
        //defect data soldier from level
        [SerializeField]
        private SoldierData[] datas;
        [SerializeField]
        private SoldierData[] datasExtra1;
        [SerializeField]
        private SoldierData[] datasExtra2;
        //
        //action this tower
        private TowerSoldier_Control towerSoldier_Control;
        private void Awake()
        {
            towerSoldier_Control = GetComponent<TowerSoldier_Control>();
        }
        //
        //level tower extra 1
        private int LevelExtra1
        {
            get
            {
                // Before Awake or without a TowerSoldier_Control the extra level reads 0, which
                // the clamp below turns into the first entry.
                if (!towerSoldier_Control)
                {
                    return 0;
                }
                return towerSoldier_Control.LevelExtra1;
            }
        }
        //
        //level tower extra 2
        private int LevelExtra2
        {
            get
            {
                if (!towerSoldier_Control)
                {
                    return 0; 
                }
                return towerSoldier_Control.LevelExtra2;
            }
        }
        //
        //data soldier from index level
        public SoldierData GetDataSoldierWithLevel(int level)
        {
            SoldierData soldierData = null;
            if (level <= 3)
            {
                // Level 1 maps to datas[0], up to level 3 at datas[2].
                soldierData = (SoldierData)datas[level - 1].Clone();
            }
            else if (level == 4)
            {
                int _l = LevelExtra1;
                // A LevelExtra1 of 5 with three entries uses datasExtra1[2]; 0 uses
                // datasExtra1[0].
                if (_l > datasExtra1.Length)
                {
                    _l = datasExtra1.Length;
                }
                if(_l < 1)
                {
                    _l = 1;
                }
                soldierData = (SoldierData)datasExtra1[_l - 1].Clone();
            }
            else if (level == 5)
            {
                int _l = LevelExtra2;
                if (_l > datasExtra2.Length)
                {
                    _l = datasExtra2.Length;
                }
                if (_l < 1)
                {
                    _l = 1;
                }
                soldierData = (SoldierData)datasExtra2[_l - 1].Clone();
            }
            else
            {
                Debug.Log("Khong  ton tai level " + level);
                // Any other level logs and returns null, and no scaling is applied.
                return null;
            }
            //check level with badge
            if(towerSoldier_Control)
            {
                // LevelInit above 0 adds 20% hp and above 1 also 15% damage: 100 hp and 10 damage
                // at LevelInit 2 become 120 and 11.5.
                soldierData.maxHp *= towerSoldier_Control.LevelInit > 0 ? 1.2f : 1;
                soldierData.damage *= towerSoldier_Control.LevelInit > 1 ? 1.15f : 1;
            }
            return soldierData;
        }
    }
}
