/*
 * Aggregates all the character contracts and adds initialization, destruction, destroy callbacks
 * and a can-move flag.
 */
using System;
using UnityEngine;

public interface ICharacter : ICharacter_Data, ICharacter_Healthy, ICharacter_Receive, ICharacter_Body, ICharacter_Die, ICharacter_Attack
{
    void Init();
    void DestroyCharacter();
    void AddActionOnDestroy(Action action);
    bool canMove { get; }

}
