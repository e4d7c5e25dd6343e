/*
 * Same setup as ArmyInMap_Init; the boss leg rocket looks this component up on the units it
 * spawns.
 */
using UnityEngine;

public class ChildDragon_Init : ArmyInMap_Init
{
}
