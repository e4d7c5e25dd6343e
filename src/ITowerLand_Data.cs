/*
 * Tower site data: a settable range with a change callback, a position, timed disabling with an
 * optional effect index, and an active state.
 */
using System;
using UnityEngine;

public interface ITowerLand_Data
{
    float ranger { get; set; }
    Vector3 position { get; }
    Action<float> onChangeRanger { get; set; }
    void DisableTower(float time, int effectIndex = 38);
    bool Active { get; }
}
