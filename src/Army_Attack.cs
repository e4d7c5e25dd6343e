/*
 * Drives a soldier's automatic fighting. Init starts the AttackControl coroutine. While attacking
 * is allowed, that coroutine looks for the nearest valid target around posCheckAttack, strikes it,
 * and waits out WaitNextTurn before striking again. When the target leaves range or becomes
 * invalid, MoveToFlag walks the soldier back to its stand position and pauses attacking until the
 * movement callback reports arrival. The flags CanAttack and moveToAttack and the inherited
 * opponent state are shared by the coroutine, that arrival callback and the condition handed to an
 * enemy in AttackOpponent.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

public class Army_Attack : Character_Attack
{
    [SerializeField] LayerMask layerOpp;
    [SerializeField] bool meleeAttack = true;

    protected Army_Control army_Control;
    /// <summary>
    /// moveToAttack is also cleared while walking back to the stand position; CanAttack changes
    /// only through SetCanAttack.
    /// </summary>
    protected bool moveToAttack;
    private bool CanAttack;

    virtual protected void Awake()
    {
        army_Control = GetComponent<Army_Control>();
    }

    virtual protected void Start()
    {
    }

    /// <summary>
    /// Must run after Awake, because the coroutine reads army_Control; each call starts another
    /// AttackControl loop.
    /// </summary>
    public void Init()
    {
        SetCanAttack(true);
        StartCoroutine(AttackControl());
    }

    virtual protected float distanceCheckAttack => army_Control.armyData.distanceCheckAttack;
    protected float ranger => army_Control.armyData.ranger;
    /// <summary>
    /// While dizzy, the search and the layer check use a mask that Extension.layerMask builds from
    /// this object instead of layerOpp.
    /// </summary>
    protected LayerMask layerOpponent => !army_Control.isDizzy ? layerOpp : Extension.layerMask(gameObject);
    virtual protected Vector3 posCheckAttack => army_Control.posStand;
    virtual protected float timeAttack => army_Control.armyData.timeAttack;

    /// <summary>
    /// Switching off also drops the current target; switching on sets moveToAttack too, which ends
    /// a pending walk-back pause.
    /// </summary>
    public void SetCanAttack(bool canAttack)
    {
        CanAttack = canAttack;
        moveToAttack = CanAttack;
        if (!canAttack)
        {
            hasOpponent = false;
            opponent = null;
        }
    }

    /// <summary>
    /// Every check in the coroutine and in AcceptMultiOpponent goes through this, so a stun,
    /// freeze, death, switch-off or walk-back blocks new strikes at once.
    /// </summary>
    virtual protected bool canAttack => (moveToAttack && CanAttack && army_Control.isLife() && !army_Control.isStun && !army_Control.isFreeze);

    public bool isAttacking => hasOpponent;

    /// <summary>
    /// The wait runs in three steps: until any walk-back ends, then until attacking is allowed,
    /// then timeAttack seconds, so a stun lengthens the gap instead of being counted in it.
    /// </summary>
    IEnumerator WaitNextTurn()
    {
        yield return new WaitUntil(() => moveToAttack);
        yield return new WaitUntil(() => canAttack);
        yield return new WaitForSeconds(timeAttack);
    }

    IEnumerator AttackControl()
    {
        WaitForSeconds waitDelayUpdate = new WaitForSeconds(0.5f);
        yield return new WaitForSeconds(1);
        while (true)
        {
            if (canAttack)
            {
                // A search happens only with no target or one that fails the exclusive test; a
                // held target that fails it stays held if nothing better is found, and is then
                // rechecked below.
                if (!hasOpponent || !AcceptOpponent(opponent))
                {
                    // The search radius is two units wider than the acceptance range. With
                    // distanceCheckAttack 3 and a sizeBody of 2, colliders within 5 are gathered,
                    // but only those within 3 + 2 / 2 = 4 are accepted.
                    Collider2D[] cols = Physics2D.OverlapCircleAll(posCheckAttack, distanceCheckAttack + 2, layerOpponent);
                    List<Collider2D> lstSort = new List<Collider2D>(cols);
                    // Nearest first, so both passes pick the closest suitable collider.
                    lstSort.Sort((Collider2D x, Collider2D y) => Vector3.Distance(x.transform.position, posCheckAttack).CompareTo(Vector3.Distance(y.transform.position, posCheckAttack)));
                    cols = lstSort.ToArray();
                    for (int i = 0; i < cols.Length; i++)
                    {
                        if (AcceptOpponent(cols[i].gameObject))
                        {
                            hasOpponent = true;
                            opponent = cols[i].gameObject;
                            break;
                        }
                    }
                    // This second pass also allows targets already fighting someone else, and it
                    // runs only when nothing is held.
                    if (!hasOpponent)
                    {
                        for (int i = 0; i < cols.Length; i++)
                        {
                            if (AcceptMultiOpponent(cols[i].gameObject))
                            {
                                hasOpponent = true;
                                opponent = cols[i].gameObject;
                                break;
                            }
                        }
                    }
                }
            }
            if (hasOpponent && canAttack)
            {

                if (AcceptMultiOpponent(opponent))
                {
                    army_Control.StopActionIdle();
                    AttackOpponent(opponent);
                    yield return StartCoroutine(WaitNextTurn());
                }
                else
                {
                    // MoveToFlag clears moveToAttack, so the next pass falls into the half-second
                    // wait instead of looping without yielding.
                    MoveToFlag();
                    hasOpponent = false;
                    opponent = null;
                }
            }
            else
            {
                yield return waitDelayUpdate;
            }
        }
    }


    /// <summary>
    /// Adds to the shared checks that the target has no attack component, no opponent, or has this
    /// soldier as its opponent.
    /// </summary>
    bool AcceptOpponent(GameObject opponent)
    {
        ICharacter_Attack character_Attack = opponent.GetComponent<ICharacter_Attack>();
        var b = opponent.GetComponent<IEnemy>();
        return (AcceptMultiOpponent(opponent) && (character_Attack == null || character_Attack.opponent == null || character_Attack.opponent == gameObject));
    }

    /// <summary>
    /// The opponent's ICharacter_Healthy and ICharacter_Body are read directly, so every object on
    /// the opponent layer needs them, and its move type must be in listCanAttack.
    /// </summary>
    virtual protected bool AcceptMultiOpponent(GameObject opponent)
    {
        ICharacter_Healthy character_Healthy = opponent.GetComponent<ICharacter_Healthy>();
        ICharacter_Body character_Body = opponent.GetComponent<ICharacter_Body>();
        return (canAttack && opponent != gameObject && Extension.CompareLayer(opponent, layerOpponent)
                       && character_Healthy.isLife() && Vector3.Distance(posCheckAttack, opponent.transform.position) <= distanceCheckAttack + character_Body.sizeBody / 2
                       && isInListCanAttack(opponent));
    }

    /// <summary>
    /// The arrival callback re-enables attacking and restarts the idle action.
    /// </summary>
    virtual protected void MoveToFlag()
    {
        moveToAttack = false;
        army_Control.MoveTo(army_Control.posStand, (a) =>
        {
            moveToAttack = true;
            army_Control.ActionIdle();
        });
    }

    /// <summary>
    /// Only IEnemy targets are handled. The lambda is rechecked whenever WaitAttack evaluates it.
    /// It is true only for a melee soldier that is still targeting this enemy, is alive, is not the
    /// enemy's own target, and whose ranger does not exceed the enemy's.
    /// </summary>
    virtual protected void AttackOpponent(GameObject opponent)
    {
        var enemy = opponent.GetComponent<IEnemy>();
        if (enemy != null)
        {
            enemy.WaitAttack(gameObject, () =>
            {
                if (meleeAttack && (canAttack || !moveToAttack))
                {
                    if (hasOpponent && this.opponent == opponent && enemy.opponent != gameObject && army_Control.isLife())
                    {
                        return enemy.enemyData.ranger >= army_Control.armyData.ranger;
                    }
                }
                return false;
            });
        }
    }
}
