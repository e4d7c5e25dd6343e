/*
 * Approach used before an attack: the pet walks straight along the line toward the opponent until
 * it is its range plus half the opponent's body size away. On the move callback it faces the
 * target and plays one weighted random attack, then queues idle.
 */
using hero;
using UnityEngine;

namespace pet
{
    public class PetCarry_Attack : Pet_Attack
    {
        protected override void AttackOpponent(GameObject opponent)
        {
            base.AttackOpponent(opponent);
            ICharacter_Body characterBody = opponent.GetComponent<ICharacter_Body>();
            // Moves from the opponent toward this pet by ranger plus half the body size. Example:
            // ranger 1 and sizeBody 2 stop 2 units short of the opponent, or at the pet's own spot
            // if it is already closer than that.
            Vector3 posGo = Vector3.MoveTowards(opponent.transform.position, transform.position, ranger + characterBody.sizeBody / 2);
            // Cleared while walking and set again when the move callback runs, whatever the
            // arrived flag says.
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
