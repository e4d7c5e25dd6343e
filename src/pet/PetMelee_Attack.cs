/*
 * Melee approach: the pet moves level with the opponent on the x axis only and takes the
 * opponent's y. On the move callback it faces the target, plays a weighted random attack and
 * queues idle.
 */
using hero;
using UnityEngine;

namespace pet
{
    public class PetMelee_Attack : Pet_Attack
    {
        protected override void AttackOpponent(GameObject opponent)
        {
            base.AttackOpponent(opponent);
            ICharacter_Body characterBody = opponent.GetComponent<ICharacter_Body>();
            Vector3 posGo = opponent.transform.position;
            // The pet stops on the side it comes from. Example: opponent at x 5 to the pet's
            // right, ranger 1 and sizeBody 2 give a stop at x 3.
            posGo.x = opponent.transform.position.x > this.transform.position.x ? posGo.x - ranger - characterBody.sizeBody / 2 : posGo.x + ranger + characterBody.sizeBody / 2;
            moveToAttack = false;
            army_Control.MoveTo(posGo, (bool arrived) =>
            {
                moveToAttack = true;
                if (canAttack)
                {
                    army_Control.RotateFollow(opponent.transform.position);
                    string stateAttack = GetRandomStateAttack();
                    army_Control.CallAnimation(stateAttack, false);
                    army_Control.AddAnimation(stateIdle);
                }
            });
        }
    }
}
