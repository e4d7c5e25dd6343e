using System;
using System.Collections;
using UnityEngine;
using Device;

/// <summary>
/// Captures the screen once the current frame is drawn, so what callers hide in the same frame is
/// not in the picture, and hands the picture on.
/// </summary>
public class ScreenShot : MonoBehaviour
{
    /// <summary>
    /// Made on first use (callers only use the static call) and kept across scene loads, so a
    /// capture started just before a scene change still finishes.
    /// </summary>
    static ScreenShot instance;

    public static void TakeScreenShot(Action<Texture2D> onCaptured)
    {
        if (instance == null)
        {
            instance = new GameObject("ScreenShot").AddComponent<ScreenShot>();
            DontDestroyOnLoad(instance.gameObject);
        }
        instance.StartCoroutine(instance.Capture(onCaptured));
    }

    IEnumerator Capture(Action<Texture2D> onCaptured)
    {
        yield return new WaitForEndOfFrame();
        Texture2D image = DeviceScreen.Capture();
        if (onCaptured != null) onCaptured(image);
    }
}
