/// <summary>
/// Exposes whether a next-wave marker is currently selected.
/// </summary>
public interface INextWave_Handle
{
    bool isSelected { get; }
}
