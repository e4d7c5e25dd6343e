/*
 * Shows a finished run's wave and elapsed time, and offers a return to the menu scene.
 */
using System;
using TMPro;
using UnityEngine;

public class BoardRankingStistics : MonoBehaviour
{
    [SerializeField] TextMeshPro waveText;
    [SerializeField] TextMeshPro timeText;

    public void Setup(int wave, float secondsTime)
    {
        waveText.text = wave.ToString();
        // Uses TimeSpan's default format, so 125.5 seconds shows as 00:02:05.5000000.
        timeText.text = TimeSpan.FromSeconds(secondsTime).ToString();
    }

    public void GoHome()
    {
        LoadingManager.LoadScene("GameMenu");
    }
}
