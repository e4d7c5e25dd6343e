/*
 * Exposes a road's point lists, one list per array entry, together with its movement type.
 */
using System.Collections.Generic;
using UnityEngine;

public interface IRoad_Data
{
    List<Vector3>[] ListPoint { get; }
    TypeCharacterMove typeMove { get; }
}
