/*
 * Combines the character, movement, data and wait-attack contracts, and adds an off-event
 * listener.
 */
using System;
using UnityEngine;

public interface IEnemy : ICharacter, IEnemy_Movement, IEnemy_Data, iEnemy_WaitAttack
{
    void AddEventOnOff(Action action);
}
