/*
 * Contract for a manager that creates, selects and resets an item, reports availability and
 * exposes a z value, camera and count.
 */
using UnityEngine;

public interface IAdditionManager
{
    GameObject CreateItem();
    void Select();
    void ResetParam();
    bool CanGet();
    float zItemMove { get;}
    Camera cameraMoveObj { get; }
    int countTimes { get; }

}
