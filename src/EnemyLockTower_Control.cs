/*
 * Stops the enemy from attacking or moving while its Enemy_LockTower lock action runs. Init starts
 * the lock loop after the base setup, and destroying the character clears the action flag.
 */
using UnityEngine;

public class EnemyLockTower_Control : Enemy_Control
{
    Enemy_LockTower enemy_LockTower;
    protected override void Awake()
    {
        base.Awake();
        enemy_LockTower = GetComponent<Enemy_LockTower>();
    }
    public override void Init()
    {
        base.Init();
        enemy_LockTower.Init();
    }

    public override bool canAttack => base.canAttack && !enemy_LockTower.IsAction;
    public override bool canMove => base.canMove && !enemy_LockTower.IsAction;
    public override void DestroyCharacter()
    {
        base.DestroyCharacter();
        enemy_LockTower.ResetParam();
    }
}
