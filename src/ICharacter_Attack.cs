/*
 * Exposes a character's current opponent object and whether it has one.
 */
using UnityEngine;

public interface ICharacter_Attack
{
    GameObject opponent { get; }
    bool hasOpponent { get; }
}
