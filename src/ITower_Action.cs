/*
 * Contract for a tower performing its action and reporting whether it is attacking.
 */
using System;

public interface ITower_Action
{
    void Action();
    bool IsAttacking();
}
