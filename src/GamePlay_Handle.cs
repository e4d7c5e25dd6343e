/*
 * Pauses the game through the sibling control component whenever the application loses focus;
 * regaining focus does not resume it.
 */
using UnityEngine;

public class GamePlay_Handle : MonoBehaviour
{
    private GamePlay_Control gamePlay_Control;

    private void Awake()
    {
        gamePlay_Control = GetComponent<GamePlay_Control>();
    }

    private void OnApplicationFocus(bool forcus)
    {
        if(!forcus)
        {
            gamePlay_Control.PauseGame();
        }
    }
}
