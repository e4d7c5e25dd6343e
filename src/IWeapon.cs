/*
 * Contract for firing at a target with a given damage, an optional delay and a collision callback.
 */
using System;
using UnityEngine;

public interface IWeapon
{
    void Fire(GameObject target, float damage, Action onCollision, float delay = 0);
}
