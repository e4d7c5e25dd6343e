/*
 * In campaign mode, this hooks each wave call. On wave 1 it starts a countdown of
 * GameSetup.timeMapEndless that ends in WinGame, and on every wave it shows the countdown object.
 */
using UnityEngine;

public class ModeMapEndlessManager : MonoBehaviour
{
    [SerializeField] private GameObject countDownTimeObj;

    private bool active => GameSetup.gameMode == GameMode.campaign;

    private void Start()
    {
        if (active)
        {
            var gamePlay_Control = this.gamePlay_Control();
            gamePlay_Control.onCallWave += (wave) =>
            {
                if (wave == 1)
                {
                    gamePlay_Control.CountTime(GameSetup.timeMapEndless, gamePlay_Control.WinGame);
                }
                countDownTimeObj.SetActive(true);
            };
        }
    }
}
