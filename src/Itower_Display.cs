/// <summary>
/// Lets callers set which lock effect index a tower shows.
/// </summary>
public interface Itower_Display
{
    int effectLockIndex { set; }
}
