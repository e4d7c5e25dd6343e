/*
 * One row of the quest list. Setup fills rank, name, progress, reward text and bar from a
 * QuestData and allows a claim only when progress equals the target. Claim has two stages: a first
 * tap on a claimable row grants the reward, and if a Unity video ad is loaded it shows the video
 * icon and holds back onClaim. A second tap plays the video and, in its callback, grants the
 * reward again and calls onClaim. Without a loaded video, onClaim runs at once; QuestPage uses it
 * to rebuild the list.
 */
using System;
using TMPro;
using UnityEngine;

public class ItemQuest : MonoBehaviour
{
    [SerializeField] TextMeshPro rankText;
    [SerializeField] TextMeshPro nameQuestText;
    [SerializeField] TextMeshPro progressText;
    [SerializeField] TextMeshPro bonusText;
    [SerializeField] GameObject bar;
    [SerializeField] GameObject maskClaim;
    [SerializeField] Collider2D colClaim;

    QuestData questData;
    bool canClaim;
    public bool CanClaim
    {
        get
        {
            return canClaim;
        }
    }

    Action onClaim;
    public void Setup(int rank, QuestData questData, Action onClaim)
    {
        this.questData = questData;

        this.onClaim = onClaim;

        // GetRank pads single digits: 7 becomes "07", 12 stays "12".
        rankText.text = GetRank(rank);
        nameQuestText.text = questData.questName;
        progressText.text = questData.Getcurrent().ToString() + "/" + questData.max;
        
        // "gem" uses TMP sprite 0 and any other type sprite 3; sprite 1 precedes the exp amount.
        string text_item = questData.typeBonus == "gem" ? "<sprite=0> " : "<sprite=3> ";
        bonusText.text = text_item + questData.Bonus + "   <sprite=1> " + ExpValue.expQuestComplete;

        bar.transform.localScale = new Vector3(questData.Getcurrent() * 1f / questData.max, 1, 1);

        // Progress must equal max exactly for the row to be claimable.
        canClaim = questData.Getcurrent() == questData.max;
        maskClaim.SetActive(!canClaim);
        colClaim.enabled = canClaim;
        // Reset the video stage so a reused row starts in its first stage.
        ActiveVideoReward = false;
    }
    string GetRank(int rank)
    {
        if (rank <= 9)
        {
            return "0" + rank;
        }
        return rank.ToString();
    }

    [SerializeField] BoardNotice boardNotice;
    [SerializeField] GameObject iconVideo;
    public void Claim()
    {
        if (canClaim && activeVideoReward == false)
        {
            ClaimBonus();

            if (hasVideo)
            {
                ActiveVideoReward = true;
            }
            else
            {
                if (onClaim != null) onClaim.Invoke();
            }
        } else if(activeVideoReward == true)
        {
            // The row stays in the video stage until onClaim's rebuild calls Setup again.
            WatchAds.ShowVideoUnity(delegate ()
            {
                ClaimBonus();

                if (onClaim != null) onClaim.Invoke();
            });
        }
    }

    void ClaimBonus()
    {
        // Saving the claim flag makes QuestPage skip this quest on later builds.
        questData.claim = true;
        // A typeBonus other than "gem" or "crystal" adds no currency, but experience is still
        // added.
        if (questData.typeBonus == "gem")
        {
            MenuManager.Gems += questData.Bonus;
        } else if(questData.typeBonus == "crystal")
        {
            MenuManager.Crystals += questData.Bonus;
        }

        //Add Exp
        ExpPlayerStatic.AddExp(ExpValue.expQuestComplete);

        string text_item = questData.typeBonus == "gem" ? "<sprite=0> " : "<sprite=3> ";
        boardNotice.ShowInfo(text_item + questData.Bonus + "   <sprite=1> " + ExpValue.expQuestComplete, 2);

        AudioManager.PlaySoundStatic("BoardDailyGift_Claim");
    }

    bool hasVideo { get { return WatchAds.IsLoadedVideoUnity(); } }

    bool activeVideoReward = false;
    bool ActiveVideoReward
    {
        get
        {
            return activeVideoReward;
        }
        set
        {
            iconVideo.SetActive(value);
            activeVideoReward = value;
        }
    }

}
