namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Gravity options for positioning the achievement toast popup.
    /// These match the values in Gravity.java
    /// </summary>
    public enum Gravity
    {
        /// <summary>
        /// The values are bit flags, e.g. TOP | CENTER_HORIZONTAL gives 0x30 | 0x01 = 0x31.
        /// </summary>
        TOP = 0x30,
        BOTTOM = 0x50,
        LEFT = 0x03,
        RIGHT = 0x05,
        CENTER_HORIZONTAL = 0x01,
    }
}
