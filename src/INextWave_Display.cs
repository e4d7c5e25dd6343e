/// <summary>
/// Contract to update a marker's display when it becomes selected or unselected.
/// </summary>
public interface INextWave_Display
{
    void OnSelected(bool onSelected);
}
