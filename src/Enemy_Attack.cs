/*
 * Target-and-attack loop for an enemy. Init starts AttackControl, which waits one frame and then
 * checks every half second while the enemy can attack. It takes the first collider within twice
 * its range that is free or already engaged with it. A valid target is attacked, and the loop then
 * waits the longer of the attack interval and the attack animation time; an invalid target is
 * dropped. While dizzy, the enemy targets its own layer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Enemy_Attack : Character_Attack
{
    [SerializeField]
    private LayerMask layerOpp;

    protected Enemy_Control enemy_Control;

    protected float timeAnimationAttack;

    protected virtual void Awake()
    {
        enemy_Control = GetComponent<Enemy_Control>();
    }

    protected virtual void Start()
    {

    }

    public void Init()
    {
        StartCoroutine(AttackControl());
    }

    protected float ranger
    {
        get
        {
            return enemy_Control.enemyData.ranger;
        }
    }

    protected LayerMask layerOpponent
    {
        get
        {
            // While dizzy, the mask comes from Extension.layerMask of this object instead of the
            // serialized one.
            if (!enemy_Control.isDizzy)
            {
                return layerOpp;
            }
            else
            {
                return Extension.layerMask(gameObject);
            }
        }
    }

    protected Vector3 posCheckAttack { get { return transform.position; } }

    protected float timeAttack
    {
        get
        {
            return enemy_Control.enemyData.timeAttack;
        }
    }

    protected virtual bool canAttack
    {
        get
        {
            return enemy_Control.canAttack;
        }
    }

    public bool isAttacking { get { return hasOpponent; } }

    protected virtual IEnumerator WaitNextTurn()
    {
        // Example: timeAttack 1.2 and animation time 0.8 give a 1.2 second wait.
        yield return new WaitForSeconds(Mathf.Max(timeAttack, timeAnimationAttack));
    }

    private IEnumerator AttackControl()
    {
        hasOpponent = false;

        WaitForSeconds waitDelayUpdate = new WaitForSeconds(0.5f);

        yield return new WaitForEndOfFrame();

        while (true)
        {
            if (!hasOpponent && canAttack)
            {
                // The search is twice the range wide, but AcceptMultiOpponent only passes targets
                // within ranger plus half this enemy's body size.
                Collider2D[] contactColliders = Physics2D.OverlapCircleAll(posCheckAttack, ranger * 2f, layerOpponent);
                // The colliders are not sorted, so the first acceptable one in overlap order wins.
                for (int i = 0; i < contactColliders.Length; i++)
                {
                    if (AcceptOpponent(contactColliders[i].gameObject))
                    {
                        hasOpponent = true;
                        opponent = contactColliders[i].gameObject;
                        break;
                    }
                }
            }

            if (hasOpponent)
            {
                // Unlike the boss parts, a held target must still pass the stricter AcceptOpponent
                // check on every turn.
                if (AcceptOpponent(opponent))
                {
                    AttackOpponent(opponent);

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

    protected virtual bool AcceptOpponent(GameObject opponent)
    {
        ICharacter_Attack character_Attack = opponent.GetComponent<ICharacter_Attack>();

        // This keeps the enemy from taking a target that is already fighting someone else.
        return AcceptMultiOpponent(opponent) && (!character_Attack.hasOpponent || character_Attack.opponent == gameObject);
    }

    protected virtual bool AcceptMultiOpponent(GameObject opponent)
    {
        ICharacter_Healthy healthyCharacter = opponent.GetComponent<ICharacter_Healthy>();

        return canAttack && opponent != gameObject && Extension.CompareLayer(opponent, layerOpponent)
            && healthyCharacter.isLife() && Vector3.Distance(posCheckAttack, opponent.transform.position) <= ranger + 
            enemy_Control.sizeBody / 2 && isInListCanAttack(opponent);
    }

    protected virtual void AttackOpponent(GameObject opponent)
    {
        // The base attack deals zero damage; the method is virtual so subclasses can replace it.
        opponent.GetComponent<ICharacter>().Hit(0f, gameObject, 0f);
    }
}
