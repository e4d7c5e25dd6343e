using System;

public partial class TimeOnline
{
    /// <summary>
    /// The current local time. No online clock is set up, so it is the device clock.
    /// </summary>
    public static DateTime Value => DateTime.Now;
}
