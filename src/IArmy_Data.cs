/*
 * Exposes a settable standing position for an army unit.
 */
using UnityEngine;

public interface IArmy_Data
{
    Vector3 posStand { get; set; }
}
