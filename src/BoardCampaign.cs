/*
 * Campaign mode board: it stays visible only while campaign mode is selected, resets the mode to
 * normal on close and opens a platform leaderboard.
 */
using com.ootii.Messages;
using UnityEngine;
using static Purchaser;

public class BoardCampaign : MonoBehaviour
{
    public void CheckInit()
    {
        gameObject.SetActive(GameSetup.gameMode == GameMode.campaign);
    }
    public void OnCloseBoard()
    {
        GameSetup.gameMode = GameMode.normal;
    }
    public void ShowLeaderboard()
    {
        ServiceManager.ShowLeaderboardUI("YOUR_LEADERBOARD_ID");
    }
}
