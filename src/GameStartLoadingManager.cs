/*
 * Loads the GameData scene asynchronously on start and fills a loading bar by scaling its X from 0
 * to 1. Activation is held back until progress reaches 0.9, where Unity pauses a load that may not
 * activate, and is then allowed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameStartLoadingManager : MonoBehaviour
{
    [SerializeField]
    private float speedLoad = 1;

    [SerializeField]
    private GameObject loadingBar;
    void Start()
    {
        StartCoroutine(LoadAsync());
    }

    IEnumerator LoadAsync()
    {
        AsyncOperation operation = SceneManager.LoadSceneAsync("GameData");
        Application.backgroundLoadingPriority = ThreadPriority.High;
        operation.allowSceneActivation = false;

        float oldPercent = 0;

        while (operation.progress <= 0.9f)
        {
            float progress = operation.progress;

            // Progress is measured against 0.9, not 1, because that is where a held load stops;
            // for example, 0.45 gives 0.5, shown as 50 percent.
            float percent = Extension.Round(progress / 0.9f, 2) * 100;
            while (oldPercent != percent)
            {
                // The bar moves at most speedLoad percent per frame, so it can lag behind the real
                // load.
                oldPercent = Mathf.MoveTowards(oldPercent, percent, speedLoad);
                loadingBar.transform.localScale = new Vector3(oldPercent / 100, 1, 1);
                yield return null;
            }
            yield return new WaitForEndOfFrame();
            if (progress == 0.9f)
            {
                operation.allowSceneActivation = true;
            }
        }
    }
}
