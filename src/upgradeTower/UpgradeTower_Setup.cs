/*
 * One tower row on the upgrade board. It loads the tower's DataTowerUpgrade asset from Resources,
 * shows the tower icon, and lays out its three level slots. The tower's level is stored in
 * StaticData: levelCurrent reads it from there, and SetupLevel writes it before redrawing the
 * slots.
 */
using tower;
using UnityEngine;

namespace upgradeTower
{
    public class UpgradeTower_Setup : MonoBehaviour
    {
        TypeTower typeTower;
        [SerializeField] private SpriteRenderer icon;
        public UpgradeTower_Level_Setup[] upgradeTower_Level_Setup;
        private DataTowerUpgrade dataTower;
        public int levelCurrent { get { return StaticData.GetLevelTower(typeTower); } }
        public void Setup(TypeTower typeTower)
        {
            this.typeTower = typeTower;
            GetResources();
            icon.sprite = dataTower.icon;
            SetupLevel(levelCurrent);
        }

        void GetResources()
        {
            // The asset is looked up by the TypeTower enum name, so the resource must carry
            // exactly that name.
            dataTower = Resources.Load<DataTowerUpgrade>(typeTower.ToString());
        }

        public void SetupLevel(int level)
        {
            StaticData.SetLevelTower(typeTower, level);
            // Slots below the given level show as owned: level 2 activates slots 1 and 2, and
            // level 0 locks all three.
            for (int i = 0; i < 3; i++)
            {
                upgradeTower_Level_Setup[i].upgradeTower_Setup = this;
                upgradeTower_Level_Setup[i].level = i + 1;
                upgradeTower_Level_Setup[i].Active(i < level);
                upgradeTower_Level_Setup[i].Setup(dataTower.iconLevels[i], dataTower.iconConnect, typeTower, i + 1);
            }
        }

        public void ResetParam()
        {
            SetupLevel(0);
            AudioManager.PlaySoundStatic("BoardTower_Reset");
        }
    }
}
