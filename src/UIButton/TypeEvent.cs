namespace UIButton
{
    /// <summary>
    /// Pointer events that ButtonEventSystem sends to the IButtonEvent components of a collider.
    /// </summary>
    public enum TypeEvent
    {
        down,
        up,
        upOver,
        upOverStay,
        exit
    }
}
