/*
 * Shows the frame rate about once per second, taken from the last frame's unscaled delta.
 */
using UnityEngine;
using TMPro;

public class LogGame : MonoBehaviour
{
    [SerializeField]
    private TextMeshPro textMesh;
    private float t;

    void Update()
    {
        if (t < 1)
        {
            // This uses scaled time, so a timeScale of zero stops updates.
            t += Time.deltaTime;
        }
        else
        {
            t = 0;
            textMesh.text = "FPS " + (int)(1f / Time.unscaledDeltaTime);
        }
    }
}
