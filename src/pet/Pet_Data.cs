/*
 * Pet stats. Init takes the level stored for this pet type. SetDataWithLevel rebuilds armyData
 * from a clone of the first data entry, adds 1000 max HP per level above 1 and records the base
 * move speed.
 */
using UnityEngine;

namespace pet
{
    public class Pet_Data : Army_Data
    {
        [SerializeField] private string[] voices;
        [SerializeField] internal TypePet typePet;

        /// <summary>
        /// Picks a random voice on each read. An empty array throws, since Range(0, 0) gives index
        /// 0.
        /// </summary>
        public string voice => voices[UnityEngine.Random.Range(0, voices.Length)];
        public PetUI_Control petUI_Control { get; set; }
        public override void Init()
        {
            base.Init();
            Level = StaticData.GetLevelPet(typePet);
        }
        public static new ArmyData ForceDataWithLevel(ArmyData armyData, int level)
        {
            ArmyData armyData_ = (ArmyData)armyData.Clone();
            // Example: level 3 adds 2000 to maxHp, and level 1 adds nothing.
            armyData_.maxHp += 1000 * (level - 1);
            return armyData_;
        }
        public override void SetDataWithLevel(int level)
        {
            this.armyData = (ArmyData)data[0].Clone();
            this.armyData = ForceDataWithLevel(this.armyData, level);
            speedMoveMaster = this.armyData.speedMove;
        }
    }
}
