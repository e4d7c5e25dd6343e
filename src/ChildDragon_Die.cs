/*
 * On death, runs the base one-hit-point death and grants the player 5 money.
 */
using UnityEngine;

public class ChildDragon_Die : CharacterOneHp_Die
{
    public override void CallDie()
    {
        base.CallDie();
        this.gamePlay_Control().Money += 5;
    }
}
