using UnityEngine.SceneManagement;

/// <summary>
/// Scene changes: LoadScene opens a scene by name, ReloadScene opens the active scene again so
/// everything in it is built anew (e.g. texts after a language change).
/// </summary>
public static class LoadingManager
{
    public static void LoadScene(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }

    public static void ReloadScene()
    {
        LoadScene(SceneManager.GetActiveScene().name);
    }
}
