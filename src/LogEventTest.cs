/*
 * Draws a Log button one sixth of the screen wide that sends a Firebase Analytics test event with
 * Map set to 1.
 */
using UnityEngine;
using Firebase.Analytics;

public class LogEventTest : MonoBehaviour
{
    void OnGUI()
    {
        if (GUILayout.Button("Log", GUILayout.Width(Screen.width / 6)))
        {
            FirebaseAnalytics.LogEvent("TestEvent", "Map", 1);
            Debug.Log("Log event");
        }
    }
}
