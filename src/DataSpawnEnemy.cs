/*
 * Asset describing enemy spawning. Each wave holds an array of spawn entries, and each entry gives
 * an enemy index, a count and two timing values. The hidden fields hold settings that are set up
 * before play: level, wave base HP, a level ratio, maximum waves, enemy data, default counts and
 * per-wave index lists.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class InfoIndexEnemiesOfWave
{
    /// <summary>
    /// Enemy indexes for one wave, kept in a serializable wrapper so the outer list can hold one
    /// list per wave.
    /// </summary>
    [HideInInspector] public List<int> listEnemiesIndex = new List<int>();
}
[CreateAssetMenu(menuName = "Enemy/DataSpawnEnemy")]
public class DataSpawnEnemy : ScriptableObject
{
    // custom before play
    [HideInInspector] public int level = 1;
    [HideInInspector] public int hpBaseOfWave;
    [HideInInspector] public float ratioLevelForWave;
    [HideInInspector] public int maxWaves = 1;
    [HideInInspector] public List<EnemyData> listEnemiesData = new List<EnemyData>();
    [HideInInspector] public List<int> listCountDefaultEnemies = new List<int>();
    [HideInInspector] public List<InfoIndexEnemiesOfWave> listEnemiesIndexs = new List<InfoIndexEnemiesOfWave>();
    [HideInInspector] public bool customRange;
    public Wave[] waves;
    [System.Serializable]
    public class Wave
    {
        [System.Serializable]
        public class InfoEnemySpawn
        {
            public float timeSpawnGroup;
            public int enemyIndex;
            public float timeSpawn;
            /// <summary>
            /// Defaults to one enemy when an entry is created.
            /// </summary>
            public int countEnemy = 1;
        }
        public InfoEnemySpawn[] infoEnemySpawnsInWave;
    }
}
