/*
 * Quest board with tabs: the tab setter shows one tab page and highlights its button, Setup
 * refreshes every QuestPage, and ShowNotice shows the board's notice when any page has a claimable
 * quest.
 */
using UnityEngine;

public class BoardQuest : MonoBehaviour
{
    [SerializeField] GameObject[] tabQuests;
    [SerializeField] UIButton.ButtonAvatar[] buttonTabs;

    [SerializeField] QuestPage[] questPages;
    [SerializeField] GameObject noticeObj;

    public int tab
    {
        set
        {
            // Tabs are 1-based: tab = 1 shows tabQuests[0] and gives buttonTabs[0] sprite 1, the
            // rest sprite 0.
            for (int i = 0; i < tabQuests.Length; i++)
                tabQuests[i].SetActive(i == value - 1);

            for (int i = 0; i < buttonTabs.Length; i++)
                buttonTabs[i].SetSprite(i == value - 1 ? 1 : 0);
        }
    }

    public void OnOpenBoardQuest()
    {
        tab = 1;
        Setup();
    }

    public void RunCache()
    {
        Setup();
        ShowNotice();
    }

    void Setup()
    {
        for (int i = 0; i < questPages.Length; i++)
        {
            questPages[i].Setup();
        }
    }

    public void ShowNotice()
    {
        bool has = false;
        for (int i = 0; i < questPages.Length; i++)
        {
            // HasClaim is computed in each page's Setup, so ShowNotice must follow Setup to show
            // current state.
            has |= questPages[i].HasClaim;
        }

        noticeObj.SetActive(has);
    }
}
