/*
 * Lets callers register an action to run when the character dies.
 */
using System;

public interface ICharacter_Die
{
    void AddEventOnDie(Action action);
}
