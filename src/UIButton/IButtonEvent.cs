namespace UIButton
{
    /// <summary>
    /// Receives the pointer events that ButtonEventSystem finds for its collider.
    /// </summary>
    public interface IButtonEvent
    {
        void OnEvent(TypeEvent typeEvent);
    }
}
