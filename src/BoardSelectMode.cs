/*
 * Mode selection board: the defense-fort and campaign buttons open their boards through
 * Menu_BoardManager, while gold mine only shows a "Coming soon" notice.
 */
using com.ootii.Messages;
using UnityEngine;

public class BoardSelectMode : MonoBehaviour
{
    [SerializeField] private BoardNotice boardNotice;
    public void SelectModeDefenseFort()
    {
        Menu_BoardManager.Instance.OpenBoardDefenseFort();
    }
    public void SelectModeCampaign()
    {
        Menu_BoardManager.Instance.OpenBoardCampaign();
    }
    public void SelectModeGoldMine()
    {
        boardNotice.ShowInfo("Coming soon", 1);
    }
}
