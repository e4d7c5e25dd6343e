/*
 * Lists the usable item kinds: freeze, meteors, bomb and airBalloon.
 */
using UnityEngine;

public enum TypeItem
{
    freeze,
    meteors,
    bomb,
    airBalloon
}
