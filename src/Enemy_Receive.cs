/*
 * Forwards hits only while the enemy is alive. When a hit is the killing one, it credits the kill
 * to each tower kind whose id appears on the attacker's ObjectID. Checking life before the hit
 * means a kill is counted once, not again for hits on a corpse.
 */
using UnityEngine;

public class Enemy_Receive : Character_Receive
{
    string idTowerSoldier = "soldier";
    string idTowerArcher = "archer";
    string idTowerWizart = "wizart";
    string idTowerCannon = "cannon";
    protected Enemy_Control enemy_Control;
    protected override void Awake()
    {
        base.Awake();
        enemy_Control = GetComponent<Enemy_Control>();
    }

    public override void Hit(float loss, GameObject attacker, float timeAttack)
    {
        if (enemy_Control.isLife())
        {
            base.Hit(loss, attacker, timeAttack);
            if (!enemy_Control.isLife()&&attacker!=null)
            {
                ObjectID objectID = attacker.GetComponent<ObjectID>();
                if (objectID != null)
                {
                    // List Contains compares whole entries, so an entry "archer" counts while
                    // "archer2" would not. An attacker listing several kinds raises several
                    // counters.
                    if (objectID.Id.Contains(idTowerSoldier))
                    {
                        StaticData.countKillEnemiesWithTowerSoldier++;
                    }
                    if (objectID.Id.Contains(idTowerArcher))
                    {
                        StaticData.countKillEnemiesWithTowerArcher++;
                    }
                    if (objectID.Id.Contains(idTowerWizart))
                    {
                        StaticData.countKillEnemiesWithTowerWizart++;
                    }
                    if (objectID.Id.Contains(idTowerCannon))
                    {
                        StaticData.countKillEnemiesWithTowerCannon++;
                    }
                }
            }
        }

    }
}
