// The start: does Unity's part for the game's first scene. It builds the scene's objects with the
// game's own GameStartLoadingManager and its loading bar, runs the engine stand-in's frame loop and
// prints what the game does, until the scene "GameData" is active.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

static class Program
{
    static int Main()
    {
        Engine.LogHandler = line => Console.WriteLine("[game] " + line);
        Engine.StartScene("GameStart_Loading");
        SceneManager.sceneLoaded += (scene, mode) => Console.WriteLine("scene active: " + scene.name);

        // The first scene: a manager object holding the loading bar, as its serialized fields say.
        GameObject manager = new GameObject("GameStartLoadingManager");
        manager.SetActive(false);
        GameObject loadingBar = new GameObject("LoadingBar");
        loadingBar.transform.SetParent(manager.transform);
        loadingBar.transform.localScale = new Vector3(0, 1, 1);
        GameStartLoadingManager loading = manager.AddComponent<GameStartLoadingManager>();
        typeof(GameStartLoadingManager).GetField("loadingBar", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(loading, loadingBar);
        manager.SetActive(true);

        Console.WriteLine("scene active: " + SceneManager.GetActiveScene().name);
        float shown = -1;
        bool done = Engine.RunUntil(() =>
        {
            if (loadingBar)
            {
                float percent = Mathf.Round(loadingBar.transform.localScale.x * 100);
                if (percent != shown)
                {
                    shown = percent;
                    Console.WriteLine("loading " + percent + "%");
                }
            }
            return SceneManager.GetActiveScene().name == "GameData";
        }, 30f);
        Console.WriteLine(done ? "GameData is active" : "GameData was not reached");
        return done ? 0 : 1;
    }
}
