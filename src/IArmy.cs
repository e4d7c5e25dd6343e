/*
 * Combines the character, movement, attack, data and idle contracts, and adds a level and a
 * control flag.
 */
using UnityEngine;

public interface IArmy : ICharacter, IArmy_Movement, IArmy_Attack, IArmy_Data, IArmy_ActionIdle
{
    int Level { get; set; }
    bool canControl { get; }
}
