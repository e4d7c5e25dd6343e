/*
 * Contract for moving to a destination, reporting the outcome through a bool callback and
 * returning a position.
 */
using System;
using UnityEngine;

public interface IArmy_Movement
{
    Vector3 MoveTo(Vector3 destination, Action<bool> onMoveTo);
}
