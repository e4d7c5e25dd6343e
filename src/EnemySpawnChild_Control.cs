/*
 * Enemy control that owns an Enemy_SpawnChild component, initialising it together with the enemy
 * and resetting it on death.
 */
using UnityEngine;

public class EnemySpawnChild_Control : Enemy_Control {

    private Enemy_SpawnChild enemy_SpawnChild;

    protected override void Awake() {
        base.Awake();
        enemy_SpawnChild = GetComponent<Enemy_SpawnChild>();
    }

    public override void Init() {
        base.Init();
        enemy_SpawnChild.Init();
    }

    public bool isActionSpawn {
        get {
            return enemy_SpawnChild.IsAction;
        }
    }

    /// <summary>
    /// The enemy cannot move while its spawn action is running.
    /// </summary>
    public override bool canMove {
        get {
            return base.canMove && !isActionSpawn;
        }
    }

    public override void Die() {
        base.Die();
        enemy_SpawnChild.ResetParam();
    }
}
