/*
 * Exposes a character's body size and its center transform.
 */
using UnityEngine;

public interface ICharacter_Body
{
    float sizeBody { get; }
    Transform center { get; }
}
