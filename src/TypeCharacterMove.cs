/*
 * Lists the ways a character can travel: run, fly, water and inLand.
 */
using UnityEngine;

public enum TypeCharacterMove
{
    run,
    fly,
    water,
    inLand
}
