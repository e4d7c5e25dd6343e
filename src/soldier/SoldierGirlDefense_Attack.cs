/*
 * Melee attack for a defending soldier. It walks to a point just outside the opponent's body on
 * the near side and swings a random attack animation. When the Spine attack event fires, it
 * applies damage and plays a pan-hit sound. If the unit can no longer attack when the walk ends,
 * it clears hasOpponent instead of swinging.
 */
using Spine;
using Spine.Unity;
using UnityEngine;

namespace soldier
{
    public class SoldierGirlDefense_Attack : Army_Attack
    {
        [SerializeField, SpineAnimation] private string[] stateAttacks;
        [SerializeField, SpineAnimation] private string stateIdle;
        [SerializeField, SpineEvent] private string eventAttack;
        private float damage { get { return army_Control.armyData.damage; } }

        protected override void Start()
        {
            base.Start();
            army_Control.AddEvent(OnEvent);
        }

        protected override void AttackOpponent(GameObject opponent)
        {
            base.AttackOpponent(opponent);
            ICharacter_Body character_Body = opponent.GetComponent<ICharacter_Body>();
            Vector3 destination = opponent.transform.position;
            // The standoff is ranger plus half the opponent's body width, on whichever side of the
            // opponent along x this unit stands.
            destination.x = destination.x > transform.position.x ? destination.x - ranger - character_Body.sizeBody / 2 : destination.x + ranger + character_Body.sizeBody / 2;

            moveToAttack = false;
            army_Control.MoveTo(destination, (isSuccess) =>
            {
                moveToAttack = true;
                if (canAttack)
                {
                    army_Control.RotateFollow(opponent.transform.position);
                    army_Control.CallAnimation(stateAttacks[UnityEngine.Random.Range(0, stateAttacks.Length)], false, 1f, true);
                    army_Control.AddAnimation(stateIdle, true, 1f, true);
                }
                else
                    hasOpponent = false;
            });
        }

        void OnEvent(TrackEntry trackEntry, Spine.Event e)
        {
            if (e.Data.Name == eventAttack && opponent != null)
            {
                opponent.GetComponent<ICharacter_Receive>().Hit(damage, gameObject, timeAttack);
                // Integer Random.Range(1, 3) yields 1 or 2, so one of two sounds plays.
                AudioManager.PlaySoundStatic("Soldier_PanHit" + Random.Range(1, 3).ToString());
            }
        }
    }
}
