using System;

/// <summary>
/// Player experience (VIP coins) and player level over StaticData, which carries the level-ups;
/// every change raises the change event.
/// </summary>
public static class ExpPlayerStatic
{
    private static Action onChange;

    public static void AddExp(int exp)
    {
        StaticData.SetExpExtraPlayer(StaticData.GetExpExtraPlayer() + exp);
        OnChange();
    }

    public static void SetLevel(int level)
    {
        StaticData.SetLevelPlayer(level);
        OnChange();
    }

    public static void AddEventOnChange(Action action)
    {
        onChange += action;
    }

    public static void RemoveEventOnChange(Action action)
    {
        onChange -= action;
    }

    private static void OnChange()
    {
        if (onChange != null)
        {
            onChange();
        }
    }
}
