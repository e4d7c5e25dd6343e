/*
 * Contract for a next-wave marker that follows a road position, exposes percent, bonus and road
 * info, acts as an addition manager and can be switched off.
 */
using UnityEngine;

public interface INextWave : INextWave_Display, INextWave_Handle, IAdditionManager
{
    void Follow(Vector3 posTarget, TypeCharacterMove typeMove, int indexRoad, bool fill);
    float Percent { get; }
    int Bonus { get; }
    void Off();
    TypeCharacterMove typeRoad { get; }
    int indexRoad { get; }
    Transform transform { get; }
}
