using UnityEngine;
namespace tower
{
    public class Tower_Data : MonoBehaviour
    {
        //
        //Sets up the action tower
        // Type Tower
        [SerializeField]
        private TypeTower typeTower;
        //
        //tower data with level
        [SerializeField]
        private TowerData[] datas;
        [SerializeField]
        private TowerData[] datasExtra1;
        [SerializeField]
        private TowerData[] datasExtra2;
        [SerializeField]
        private string voiceUpgrade1, voiceUpgrade2;
        //level tower for level infomation
        private int level;

        //already was push that tower to battle
        public bool active { get; set; }
        //
        //place where tower go conquer in, that was a land
        public ITowerLand iTowerLand { get; set; }
        //
        //data from script and calculator upgrade data
        //first tower lv1 => lv3
        //later lv4, lv5 get update more
        //level extra 1
        public int LevelExtra1 { get; set; }
        //level extra 2
        public int LevelExtra2 { get; set; }
        //
        //level init of tower from saved data
        private int levelInit;
        public TowerData towerData { get; set; }
        private void Awake()
        {
            levelInit = StaticData.GetLevelTower(TypeTower);
        }
        //
        //get data from level tower
        public virtual TowerData GetDataWithLevel(int level)
        {
            //normal level
            if (level <= 3)
            {
                return (TowerData)datas[level - 1].Clone();
            }
            //extra 1
            else if (level == 4)
            {
                int _l = LevelExtra1;
                // Levels 4 and 5 each pick a sub-level clamped to 1 through the array length, e.g.
                // LevelExtra1 = 7 with 3 entries uses entry 3.
                if (_l < 1)
                {
                    _l = 1;
                }
                if (_l > datasExtra1.Length)
                {
                    _l = datasExtra1.Length;
                }
                // Returns a clone so upgrades applied in battle never change the asset.
                return (TowerData)datasExtra1[_l - 1].Clone();
            }
            //extra 2
            else if (level == 5)
            {
                int _l = LevelExtra2;
                if (_l < 1)
                {
                    _l = 1;
                }
                if (_l > datasExtra2.Length)
                {
                    _l = datasExtra2.Length;
                }
                return (TowerData)datasExtra2[_l - 1].Clone();
            }
            else
            {
                Debug.Log("Khong  ton tai level " + level);
                // Levels above 5 return null, and callers must handle that.
                return null;
            }


        }
        //
        //level show in battle
        public virtual int Level
        {
            get => level;
            set
            {
                level = value;
                // Reaching level 4 or 5 plays that upgrade's voice each time the value is set.
                if (value == 4)
                {
                    AudioManager.PlaySoundStatic(voiceUpgrade1);
                }
                else if (value == 5)
                {
                    AudioManager.PlaySoundStatic(voiceUpgrade2);
                }
            }
        }

        public int LevelInit { get => levelInit; }
        public TypeTower TypeTower { get => typeTower;}
    }
}
