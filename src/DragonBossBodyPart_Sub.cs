/*
 * Body part extension of Character_Sub with nothing of its own.
 */
using UnityEngine;

public class DragonBossBodyPart_Sub : Character_Sub
{
}
