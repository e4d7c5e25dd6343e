/*
 * Turns the attack cycle into area healing. Starting an attack snapshots every collider in range
 * and loops the attack animation. Each attack event then heals every accepted collider from that
 * snapshot and attaches a heal effect to it. The pulse count decides both when the cycle stops and
 * when the next turn may begin.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;

public class EnemyHeal_Attack : Enemy_Attack
{
    [SerializeField, SpineAnimation] string stateAttack;
    [SerializeField, SpineAnimation] string stateIdle;
    [SerializeField, SpineEvent] protected string eventAttack;

    Collider2D[] cols;
    float heal => enemy_Control.enemyData.damage;
    int countHeal = 0;
    int maxCountHeal = 4;

    protected override void Start()
    {
        base.Start();

        enemy_Control.AddEvent(OnEvent);
    }

    protected override IEnumerator WaitNextTurn()
    {
        // Holds the next turn until the fourth pulse has raised countHeal to maxCountHeal.
        yield return new WaitWhile(() => countHeal < maxCountHeal);
        yield return base.WaitNextTurn();
    }

    protected override void AttackOpponent(GameObject opponent)
    {
        base.AttackOpponent(opponent);
        enemy_Control.RotateFollow(opponent.transform.position);
        enemy_Control.CallAnimation(stateAttack, true, 1, true);
        // Targets are fixed here: units entering range later are not healed this cycle, and units
        // that leave are still healed.
        cols = Physics2D.OverlapCircleAll(posCheckAttack, ranger, layerOpponent);
        countHeal = 0;
    }

    protected override bool AcceptOpponent(GameObject opponent)
    {
        ICharacter iCharacter = opponent.GetComponent<ICharacter>();
        return base.AcceptMultiOpponent(opponent) && iCharacter.isCanHeal();
    }

    protected virtual void OnEvent(Spine.TrackEntry trackEntry, Spine.Event e)
    {
        if (e.Data.Name == eventAttack)
        {
            for (int i = 0; i < cols.Length; i++)
            {
                if (AcceptOpponent(cols[i].gameObject))
                {
                    GameObject opponent = cols[i].gameObject;
                    ICharacter iCharacter = opponent.GetComponent<ICharacter>();
                    iCharacter.Heal(heal);
                    GameObject eff = CallEffect.Call(10);
                    eff.SetActive(true);
                    eff.transform.position = iCharacter.center.position + new Vector3(0, 0, -0.01f);
                    eff.transform.SetParent(opponent.transform);
                    // If the healed unit dies while the effect is still its child, the effect is
                    // detached instead of staying with the unit.
                    iCharacter.AddEventOnDie(() =>
                    {
                        if (eff.transform.parent == opponent.transform)
                        {
                            eff.transform.SetParent(null);
                        }
                    });
                    AudioManager.PlaySoundStatic("Enemy_Heal");
                }
            }
            // Pulses 1 to 4 raise countHeal from 0 to 4. The fifth pulse still heals, then ends
            // the cycle and queues idle, so one attack heals five times.
            if (countHeal < maxCountHeal)
            {
                countHeal++;
            }
            else
            {
                hasOpponent = false;
                enemy_Control.AddAnimation(stateIdle, true, 1, true);
            }
        }
    }
}
