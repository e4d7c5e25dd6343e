/*
 * GetVersion returns null on every call and reads no version data.
 */
using UnityEngine;

public class VersionChecker
{
    public static string GetVersion()
    {
        return null;
    }
}
