/*
 * Archer data, where each level's range grows by 25% once LevelInit exceeds 1. For example, 4
 * becomes 5.
 */
using UnityEngine;

namespace tower {
    public class TowerArcher_Data : Tower_Data {
        #region main
        public override TowerData GetDataWithLevel (int level) {
            TowerData data = base.GetDataWithLevel (level);
            if (data != null)
                data.ranger *= (LevelInit > 1) ? 1.25f : 1;
            return data;
        }
        #endregion
    }
}
