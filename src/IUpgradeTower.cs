/*
 * Contract for setting up an upgrade element.
 */
using UnityEngine;

public interface IUpgradeTower
{
    void Setup();
}
