using UnityEngine;

public class EnemiesWiki : MonoBehaviour
{
    [SerializeField]
    private EnemyData enemyData;
    [SerializeField]
    private SpriteRenderer icon;
    //
    //icon when enemy info is not shown yet
    [SerializeField]
    private Sprite lockSpr;

    public EnemyData EnemyData { get => enemyData; }

    public void Setup()
    {
        Setup(enemyData);
    }
    //
    //show icon enemy or lock icon
    public void Setup(EnemyData enemyData)
    {
        // Stores the data so the wiki page can read it back through EnemyData.
        this.enemyData = enemyData;
        if (enemyData.showInfo)
        {
            icon.sprite = enemyData.icon;
            return;
        }
        // Enemies whose info is not unlocked yet show the lock sprite instead of their icon.
        icon.sprite = lockSpr;
    }
}
