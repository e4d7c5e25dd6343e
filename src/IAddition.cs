/// <summary>
/// Contract for an add-on that can act, be dragged or be cancelled.
/// </summary>
public interface IAddition
{
    void Action();
    void OnDrag();
    void Cancel();
}
