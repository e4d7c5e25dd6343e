/*
 * Holds the game state and speed and turns them into Time.timeScale: any change to either sets the
 * time scale to speed times the state's factor. Setting the state also shows the UI and opens the
 * upgrade circle only while playing. startGame turns true one second after Start.
 */
using UnityEngine;

public class GamePlay_GameState : MonoBehaviour
{
    public enum GameState
    {
        playing,
        pause,
        endGame,
        free
    }

    [SerializeField]
    private upgradeTowerInGame.CircleUpgradeTower_Setup circleUpgradeTower_Setup;

    GamePlay_Control gamePlay_Control;

    GameState gS;

    float speed = 1;

    /// <summary>
    /// Factors follow GameState order: playing 1, pause 0, endGame 0, free 1. Example: speed 2
    /// gives timeScale 2 while playing and 0 while paused.
    /// </summary>
    float[] timeScaleState = new float[4] {
        1f,0f,0f,1f
    };

    private void Awake()
    {
        gamePlay_Control = GetComponent<GamePlay_Control>();
    }

    private void Start()
    {
        mainCamera.Camera_Sub.Instance.AddEventDragScreen(() => { return gameState == GameState.playing; });

        Invoke("StartGame", 1f);
    }

    public GameState gameState
    {
        get
        {
            return gS;
        }
        set
        {
            gS = value;

            gamePlay_Control.ShowUI(value == GameState.playing);

            circleUpgradeTower_Setup.Open(value == GameState.playing);

            ReloadTimeScale();
        }
    }

    public float speedGame
    {
        get { return speed; }
        set
        {
            speed = value;

            ReloadTimeScale();
        }
    }

    public bool startGame { get; set; }

    private void StartGame()
    {
        startGame = true;
    }

    #region media

    private void ReloadTimeScale()
    {
        Time.timeScale = timeScale;
    }

    private float timeScale { get { return speed * timeScaleState[(int)gameState]; } }

    #endregion
}
