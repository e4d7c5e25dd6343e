/*
 * Contract for triggering a bonus action.
 */
using UnityEngine;

public interface IEnemyStealer_Gift
{
    void BonusAction();
}
