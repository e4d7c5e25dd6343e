/// <summary>
/// Names of the effect prefabs that CallEffect pools; each value is the prefab's name.
/// </summary>
public static class EffectName
{
    public const string EffectFire_3 = "EffectFire_3";
    public const string EffectFire_4 = "EffectFire_4";
    public const string EffectFreezedFly = "EffectFreezedFly";
    public const string EffectFreezedGround = "EffectFreezedGround";
    public const string EffectItemBomb_1 = "EffectItemBomb_1";
    public const string EffectItemFreeze_1 = "EffectItemFreeze_1";
    public const string EffectLightingStrick_4 = "EffectLightingStrick_4";
    public const string EffectSoldier_3 = "EffectSoldier_3";
    public const string MovingFlag = "MovingFlag";
}
