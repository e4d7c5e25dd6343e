/*
 * Runs the title screen. It plays the start music and asks for confirmation before quitting on
 * Escape. On StartGame it plays an exit animation and, after 0.7 seconds, loads the game menu and
 * signs in if needed.
 */
using UnityEngine;

public class GameStart_Manager : MonoBehaviour
{
    [SerializeField]
    GameObject loading;
    /// <summary>
    /// Static, so it keeps its value across scene loads; the loading object is hidden only on the
    /// first Start.
    /// </summary>
    public static bool start;

    [SerializeField]
    BoardConfirm boardConfirm;

    [SerializeField] Animator startGameAnimator;

    void Start()
    {
        if (!start)
        {
            start = true;
            loading.SetActive(false);
        }
        AudioManager.PlayMusicStatic("StartMusic");
    }

    void Update()
    {
        // Checking the board's active state stops a second prompt from opening.
        if (Input.GetKeyUp(KeyCode.Escape) && !boardConfirm.gameObject.activeSelf)
        {
            boardConfirm.Confirm("DO YOU WANT TO QUIT GAME?", () =>
            {
                Application.Quit();
            }, null);
        }
    }

    public void StartGame()
    {
        startGameAnimator.SetTrigger("Out");
        Invoke("LoadMenu", 0.7f);
    }

    void LoadMenu()
    {
        LoadingManager.LoadScene("GameMenu");
        if (!ServiceManager.IsSignInService())
        {
            ServiceManager.SignInService(null);
        }
    }
}
