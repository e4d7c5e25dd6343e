/// <summary>
/// Tower contract for soldier towers that adds soldier selection, per-level soldier data and a move
/// manager.
/// </summary>
public interface ITowerSoldier : ITower, ITower_Data, ITower_Action, ITower_HellFire, ITower_Activation, Itower_Display, ITowerSoldier_DataSoldier
{
    void SelectSoldier(bool selected);
    IAdditionManager iAdditionMoveSoldierManager { get; set; }
}
