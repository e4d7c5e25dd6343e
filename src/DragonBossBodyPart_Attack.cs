/*
 * Base target-and-attack loop for each dragon boss body part. Init starts AttackControl, which
 * checks every half second while the part is active, alive and not reported as attacking by the
 * boss. It looks for the nearest opponent within range plus 2, first preferring one that is free
 * or already engaged with this part, and otherwise taking any valid one. For a valid target it
 * calls CallAttackOpponent, which subclasses override, then waits out WaitNextTurn before checking
 * again.
 */
using Spine.Unity;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class DragonBossBodyPart_Attack : Character_Attack
{
    [SerializeField]
    protected LayerMask layerOpponent;

    [SerializeField]
    protected DragonBoss_Control dragonBoss_Control;

    [SpineAnimation]
    [SerializeField]
    public string stateAttack;

    protected DragonBossBodyPart_Control dragonBossBodyPart_Control;

    private void Awake()
    {
        dragonBossBodyPart_Control = GetComponent<DragonBossBodyPart_Control>();
    }

    public void Init()
    {
        StartCoroutine(AttackControl());
    }

    private bool canAttack { get { return dragonBossBodyPart_Control.Active && dragonBossBodyPart_Control.isLife() && !dragonBoss_Control.IsAttacking(this); } }
    protected Vector3 posCheckAttack { get { return transform.position; } }
    protected float ranger { get { return dragonBossBodyPart_Control.characterData.ranger; } }
    protected float damage { get { return dragonBossBodyPart_Control.characterData.damage; } }
    /// <summary>
    /// The cast requires the part's data to be a BossDragonData.
    /// </summary>
    private float timeAttack { get { return ((BossDragonData)dragonBossBodyPart_Control.characterData).timeAttack; } }

    private IEnumerator WaitNextTurn()
    {
        // Example: with timeAttack 6, once the part can attack the target is cleared after 4
        // seconds and the turn ends 4 seconds later, 8 in all.
        yield return new WaitUntil(() => canAttack);
        yield return new WaitForSeconds(4f);
        hasOpponent = false;
        yield return new WaitForSeconds(timeAttack - 2);
    }

    private IEnumerator AttackControl()
    {
        WaitForSeconds waitDelayUpdate = new WaitForSeconds(0.5f);

        yield return new WaitForSeconds(1f);

        while (true)
        {
            if (canAttack)
            {
                // A search runs when there is no target or the current one is taken by another
                // attacker; a current target that still qualifies is kept.
                if (!hasOpponent || !AcceptOpponent(opponent))
                {
                    // The search radius is ranger + 2, but the final check uses ranger plus half
                    // the body size, so some colliders found here are rejected.
                    Collider2D[] contactColliders = Physics2D.OverlapCircleAll(posCheckAttack, ranger + 2, layerOpponent);
                    List<Collider2D> list = new List<Collider2D>(contactColliders);
                    // Sorted by distance, so the first accepted collider is the nearest.
                    list.Sort(delegate (Collider2D x, Collider2D y) {
                        return Vector3.Distance(x.transform.position, posCheckAttack).CompareTo(
                            Vector3.Distance(y.transform.position, posCheckAttack));
                    });
                    contactColliders = list.ToArray();

                    for (int i = 0; i < contactColliders.Length; i++)
                    {
                        if (AcceptOpponent(contactColliders[i].gameObject))
                        {
                            hasOpponent = true;
                            opponent = contactColliders[i].gameObject;
                            break;
                        }
                    }

                    // Fallback: any valid target, even one already fighting something else.
                    if (!hasOpponent)
                    {
                        for (int i = 0; i < contactColliders.Length; i++)
                        {
                            if (AcceptMultiOpponent(contactColliders[i].gameObject))
                            {
                                hasOpponent = true;
                                opponent = contactColliders[i].gameObject;
                                break;
                            }
                        }
                    }
                }
            }

            if (hasOpponent && canAttack)
            {
                // The target is rechecked just before attacking; a dropped target sends the loop
                // straight back to searching with no wait.
                if (AcceptMultiOpponent(opponent))
                {
                    CallAttackOpponent();
                    yield return StartCoroutine(WaitNextTurn());
                }
                else
                {
                    opponent = null;
                    hasOpponent = false;
                }
            }
            else
            {
                yield return waitDelayUpdate;
            }
        }
    }

    private bool AcceptOpponent(GameObject opponent)
    {
        ICharacter_Attack character_Attack = opponent.GetComponent<ICharacter_Attack>();
        // A target is preferred when it has no attack component, has no opponent, or is already
        // fighting this part.
        return AcceptMultiOpponent(opponent) && (character_Attack == null || character_Attack.opponent == null || 
            character_Attack.opponent == gameObject);
    }

    protected virtual bool AcceptMultiOpponent(GameObject opponent)
    {
        // A tower land is valid whenever it holds at least one tower, with no range, layer or life
        // check.
        ITowerLand landOpp = opponent.GetComponent<ITowerLand>();

        if (landOpp != null)
        {
            return landOpp.listTower.Count > 0;
        }
        else
        {
            ICharacter_Healthy healthyCharacter = opponent.GetComponent<ICharacter_Healthy>();
            ICharacter_Body bodyCharacter = opponent.GetComponent<ICharacter_Body>();

            // Example: ranger 3 and sizeBody 2 accept targets up to 4 units away.
            return canAttack && opponent != gameObject && Extension.CompareLayer(opponent, layerOpponent)
                && healthyCharacter.isLife() && Vector3.Distance(posCheckAttack, opponent.transform.position) <= ranger + 
                bodyCharacter.sizeBody / 2 && isInListCanAttack(opponent);
        }
    }

    protected virtual void CallAttackOpponent()
    {
        
    }

    public virtual void AttackOpponent()
    {
        
    }
}
