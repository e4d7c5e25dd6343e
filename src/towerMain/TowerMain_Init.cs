/*
 * Starts the main tower at level 1 through TowerMain.Level, so the setter also applies the level 1
 * skin and range display.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

namespace towerMain
{
    public class TowerMain_Init : MonoBehaviour
    {
        private TowerMain towerMain_Bomb;

        private void Awake()
        {
            towerMain_Bomb = GetComponent<TowerMain>();
        }

        public void Init()
        {
            towerMain_Bomb.Level = 1;
        }
    }
}
