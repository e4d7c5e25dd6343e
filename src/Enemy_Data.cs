/*
 * Keeps an enemy's stats as a level-scaled clone of its serialized EnemyData. Reading enemyData,
 * and so characterData, builds the clone from GameSetup.level on first use. Setting Level rebuilds
 * it.
 */
using TMPro;
using UnityEngine;

public class Enemy_Data : Character_Data
{
    [SerializeField] private EnemyData data;

    private EnemyData DataClone;

    public EnemyData enemyData
    {
        get
        {
            if (DataClone == null)
            {
                Init();
            }

            return DataClone;
        }
    }


    public override CharacterData characterData
    {
        get { return enemyData; }
    }


    public void Init()
    {
        Level = GameSetup.level;
    }

    public int Level
    {
        set
        {
            // Clamps the level to 1..3 so that value - 1 always indexes the three-entry tables
            // below.
            value = Mathf.Max(value, 1);
            value = Mathf.Min(value, 3);


            DataClone = (EnemyData) data.Clone();


            // Level 2, for example, gives 1.8× max HP and 1.4× damage. On map 1 in normal mode,
            // index 7 then gets a further ÷2.5, so at level 1 it ends at 0.4× HP.
            var hp = new[] { 1, 1.8f, 2.6f };
            var damage = new[] { 1, 1.4f, 1.8f };
            DataClone.maxHp *= hp[value - 1];
            DataClone.damage *= damage[value - 1];


            if (GameSetup.map == 1)
            {
                if (GameSetup.gameMode == GameMode.normal)
                {
                    if (DataClone.index == 7)
                    {
                        DataClone.maxHp /= 2.5f;
                    }
                }
            }
        }
    }

    private void OnDrawGizmosSelected()
    {
        Gizmos.color = new Color(0.6367924f, 1, 0.9753929f, 1);
        Gizmos.DrawWireSphere(transform.position, data.ranger);
    }
}
