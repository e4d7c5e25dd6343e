/*
 * Stores the main tower's level and maps it to range and price: ranges 3, 4 and 5 for levels 1 to
 * 3, and a price of 10000 times the level.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

namespace towerMain
{
    public class TowerMain_Data : MonoBehaviour
    {
        private float[] rangerWithLevel = {3f, 4f, 5f};
        public int Level { get; set; }

        public float GetRanger()
        {
            // There is no clamping here, so Level must be 1 to 3.
            return rangerWithLevel[Level-1];
        }

        public float GetRanger(int Level)
        {
            // Out-of-range levels are clamped, so 0 reads as 1 and 7 reads as 3.
            if (Level > rangerWithLevel.Length)
                Level = rangerWithLevel.Length;
            if (Level < 1)
                Level = 1;
            return rangerWithLevel[Level-1];
        }

        public int GetPrice(int Level)
        {
            return 10000*Level;
        }
    }
}
