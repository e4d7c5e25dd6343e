/*
 * Gives an enemy a second life. After its death animation it waits timeDie seconds, switches off,
 * and spawns a replacement at the same spot. The replacement continues on the same road, lane and
 * point index, with the usual end-of-road and death-reward wiring. CallDie raises the map's enemy
 * count, and Off lowers it once the replacement exists.
 */
using UnityEngine;

public class Enemy2Healthy_Die : CharacterOneHp_Die
{
    [SerializeField] private EnemyData enemySpawnData;
    Enemy_Control enemy_Control;
    protected override void Awake()
    {
        base.Awake();
        enemy_Control = GetComponent<Enemy_Control>();
    }

    public override void CallDie()
    {
        this.gamePlay_Control().countAllEnemiesInMap++;
        base.CallDie();
    }
    protected override void OnEndStateDie()
    {
        Invoke(nameof(Off), timeDie);
    }

    protected override void Off()
    {
        base.Off();
        GameObject newEnemy = this.gamePlay_Control().CreateEnemy(enemySpawnData.index);
        newEnemy.transform.position = transform.position;
        this.gamePlay_Control().countAllEnemiesInMap--;
        IEnemy iEnemy = newEnemy.GetComponent<IEnemy>();
        iEnemy.Init();
        iEnemy.Move(enemy_Control.TypeRoad, enemy_Control.IndexRoad, enemy_Control.IndexLand, enemy_Control.indexCurrent, () =>
        {
            iEnemy.DestroyCharacter();
            this.gamePlay_Control().Healthy -= 1;
            this.gamePlay_Control().countAllEnemiesInMap--;
        });
        iEnemy.AddEventOnDie(() =>
        {
            this.gamePlay_Control().Money += iEnemy.enemyData.costDie;
        });
    }
}
