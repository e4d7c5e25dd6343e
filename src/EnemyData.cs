using UnityEngine;
using TMPro;
using language;
[CreateAssetMenu(menuName = "Enemy/Enemy Data")]
public class EnemyData : CharacterData
{
    //
    //gold when enemy die
    public int costDie;
    //
    //child enemy
    public EnemyData child;
    //
    //Index
    [Header("Index")]
    public int index;
    //
    //Database
    [Header("Database")]
    public EnemyType enemyType;
    public TypeCharacterMove typeRoad;
    //
    //icon to show in task view, every room, gift item, market place, data wiki
    public Sprite icon;
    //
    //name when show in task view, data wiki
    public string enemyName;
    /// <summary>
    /// Stored per enemy index, so two assets sharing an index share the unlocked flag.
    /// </summary>
    public bool showInfo 
    { 
        get => StaticData.GetShowInfoEnemy(index);
        set { StaticData.SetShowInfoEnemy(index, value); } 
    }
    public string describe
    {
        get
        {
            string describe;
            describe = LanguageManager.GetText("describeEnemy" + index.ToString());
            // Missing translations, empty or reported as "no key", fall back to "Coming soon".
            if (string.IsNullOrEmpty(describe) || describe.Contains("no key"))
            {
                describe = "Coming soon";
            }
            return describe;
        }
    }
    //
    //time between two attack(attack/time)
    public float timeAttack = 1;
    //
    //time spawn
    [Header("Create data spawn")]
    public float timeSpawn;
}
