/// <summary>
/// Tower stacking: towers on one land stand one above the other, towerHeight apart, at most
/// maxCountCombineTower of them (the code's examples stop at three: a stack of 3 towers, index 2).
/// </summary>
public static class StaticSetup
{
    public const float towerHeight = 0.5f;
    public const int maxCountCombineTower = 3;
}
