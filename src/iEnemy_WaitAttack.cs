/*
 * Contract for an enemy that waits on a target under a condition and exposes its waiting state and
 * target.
 */
using System;
using UnityEngine;

public interface iEnemy_WaitAttack
{
    void WaitAttack(GameObject target, Func<bool> waitWhile);
    bool isWaiting { get; }
    GameObject targetWaiting { get; }
}
