using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Scene changes: LoadScene opens a scene by name, ReloadScene opens the active scene again so
/// everything in it is built anew (e.g. texts after a language change). Time runs again in the
/// new scene: a level left from its pause or end board has stopped it (timeScale 0).
/// </summary>
public static class LoadingManager
{
    public static void LoadScene(string sceneName)
    {
        Time.timeScale = 1;
        SceneManager.LoadScene(sceneName);
    }

    public static void ReloadScene()
    {
        LoadScene(SceneManager.GetActiveScene().name);
    }
}
