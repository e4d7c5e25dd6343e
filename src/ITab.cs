/*
 * Contract for a tab that reacts to being opened and runs its cache step.
 */
using UnityEngine;

public interface ITab
{
    void OnOpenTab();
    void RunCache();
}
