/*
 * Melee attack for a child dragon built on Army_Attack. AttackOpponent walks the unit to a point
 * beside the target and, on arrival, plays a random attack animation. Damage is applied later,
 * when the Spine attack event reaches OnEvent, so hits land only after Start has registered
 * OnEvent with army_Control.
 */
using UnityEngine;
using Spine.Unity;
using Spine;

public class ChildDragon_Attack : Army_Attack
{
    [SpineAnimation]
    [SerializeField]
    string[] stateAttacks;
    [SpineAnimation][SerializeField]
    string stateIdle;
    [SpineEvent][SerializeField]
    string eventAttack;

    float damage { get { return army_Control.armyData.damage; } }

    protected override void Start()
    {
        base.Start();
        army_Control.AddEvent(OnEvent);
    }

    protected override void AttackOpponent(GameObject opponent)
    {
        base.AttackOpponent(opponent);

        var ii = opponent.GetComponent<ICharacter_Body>();
        Vector3 posAttack = opponent.transform.position;
        // The stand point is on the side facing this unit, ranger plus half the target's body
        // width away; e.g. target at x = 10, unit at x = 4, ranger 1 and sizeBody 2 give x = 8.
        posAttack.x = posAttack.x > transform.position.x ? posAttack.x - ranger - ii.sizeBody/2f: posAttack.x + ranger + ii.sizeBody/2f;
        float dis = Vector3.Distance(posAttack, opponent.transform.position);
        moveToAttack = false;

        army_Control.posStand = army_Control.MoveTo(posAttack, (bool a) => { 

            moveToAttack = true;
            if (!canAttack)
            {
                return;
            }
            // Attacks only if the target is still within twice the planned gap; if it has moved
            // farther, the unit just idles.
            if (Vector3.Distance(opponent.transform.position, transform.position) < dis * 2)
            {
                army_Control.RotateFollow(opponent.transform.position);
                army_Control.CallAnimation(stateAttacks[Random.Range(0, stateAttacks.Length)], false, 1);
                army_Control.AddAnimation(stateIdle, true, 1);
            }
            else
            {
                army_Control.CallAnimation(stateIdle, true, 1);
            }
        });
    }

    void OnEvent(TrackEntry trackEntry, Spine.Event e)
    {
        if(e.Data.Name == eventAttack && opponent != null)
        {
            opponent.GetComponent<ICharacter_Receive>().Hit(damage, gameObject, timeAttack);
            AudioManager.PlaySoundStatic("ChildDragon_Attack" + Random.Range(1, 3));
        }
    }

}
