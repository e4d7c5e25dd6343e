/*
 * Tracks the soldiers that belong to a tower site, selects them all together and holds their flag
 * position.
 */
using UnityEngine;

public interface ITowerLand_SoldierData
{
    void AddSoldier(ISoldier iSoldier);
    void RemoveSoldier(ISoldier iSoldier);
    void SelectAllSoldier(bool selected);
    Vector3 posFlagSoldier { get; set; }
    bool hasSoldier { get; }
}
