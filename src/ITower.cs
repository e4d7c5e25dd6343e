/*
 * Combines all the tower contracts and adds tower destruction and a world position.
 */
using UnityEngine;

public interface ITower : ITower_Data, ITower_Action, ITower_HellFire, ITower_Activation, Itower_Display
{
    void DestroyTower();
    Vector3 position { get; }
}
