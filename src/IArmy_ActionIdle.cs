/// <summary>
/// Contract for stopping an army unit's current action or switching it to idle.
/// </summary>
public interface IArmy_ActionIdle
{
    void StopAction();
    void IdleAction();
}
