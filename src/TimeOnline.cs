/*
 * Shifts the online time Value by the device's local-to-UTC offset, e.g. subtracting seven hours
 * on a UTC+7 device.
 */
using System;
using UnityEngine;

public partial class TimeOnline
{
    public static DateTime UTCValue => Value + (DateTime.UtcNow - DateTime.Now);
}
