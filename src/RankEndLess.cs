/*
 * Drives the endless ranking board. Init fetches the leaderboard once and the season setup on
 * every call, both from Firebase Realtime Database through asynchronous callbacks. The setup's
 * start and end times, compared with the online UTC clock, decide whether play is offered, a
 * countdown runs, or the reward button may open. Leaderboard entries are sorted, and the top 50,
 * plus the player's own row when it lies below that, are drawn from a reusable item pool. The
 * player's position is kept in myIndex, which later gates the top-three reward, and a claimed
 * reward is remembered in saved prefs until a running season resets it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Firebase.Database;
using gameServer;
using language;
using TMPro;
using UIButton;
using UnityEngine;

public class RankEndLess : MonoBehaviour
{
    [SerializeField] GameObject rankItemSource;
    List<GameObject> listRankItem = new List<GameObject>();
    List<rank.PlayerRank_Endless> listPlayerRank = new List<rank.PlayerRank_Endless>();
    EndlessSetupServer endlessSetupServer;
    string pathSetup => "Rank/RankEndless/Setup";
    /// <summary>
    /// Zero-based position of this player in the sorted list, or -1 until DisplayRank finds them;
    /// OnEnd and ReceiveReward both read it, so the reward stays closed if the setup arrives before
    /// the leaderboard.
    /// </summary>
    int myIndex = -1;

    [SerializeField] GameObject loadingSetup;
    
    [SerializeField] GameObject countTimeBar;
    [SerializeField] TextMeshPro countTimeTexts;
    [SerializeField] TextMeshPro notice;
    [SerializeField] GameObject buttonPlay;
    
    [SerializeField] Collider2D colliderButtonReward;
    [SerializeField] ButtonAvatar maskButtonReward;
    [SerializeField] BoardNotice boardNotice;

    #region Data
    [SerializeField] GameObject loading;
    [SerializeField] GameObject content;
    [SerializeField] Transform parentObj;

    string idSelf => StaticData.playerID;
    #endregion

    public void Init()
    {
        // The leaderboard is downloaded only while no entries are held, so later calls reuse it,
        // while the setup below is fetched every time.
        if (listPlayerRank.Count == 0)
        {
            LoadDataFromServer();
        }
        // Texts are cleared and both buttons disabled until OnLoad picks a state.
        notice.text = "";
        countTimeTexts.text = "";
        ActivePlay(false);
        ActiveReward(false);
        LoadSetupFromServer();
    }

    void LoadSetupFromServer()
    {
        loadingSetup.SetActive(true);
        FirebaseDatabaseManager.Instance.DownloadDatabse(pathSetup, OnLoad);
    }
    /// <summary>
    /// A null snapshot or null value counts as a failed load. Otherwise the window is read as:
    /// before start means not ready, from start up to end means running, and at or after end means
    /// over.
    /// </summary>
    void OnLoad(DataSnapshot dataSnapshot)
    {
        loadingSetup.SetActive(false);
        if (dataSnapshot != null && dataSnapshot.Value != null)
        {
            var jsonResult = dataSnapshot.GetRawJsonValue();
            endlessSetupServer = JsonParse.FromJson<EndlessSetupServer>(jsonResult);

            DateTime now = TimeOnline.UTCValue;
            if(now < endlessSetupServer.start)
            {
                OnNotReady();
            }
            else if(now < endlessSetupServer.end)
            {
                OnGoing();
            }
            else
            {
                OnEnd();
            }
        }
        else
        {
            NotLoaded();
        }
    }
    void NotLoaded()
    {
        notice.text = LanguageManager.GetText("noConnectionToGooglePlayRequest");
        countTimeTexts.text = "";
        ActivePlay(false);
        ActiveReward(false);
    }
    void OnNotReady()
    {
        notice.text = LanguageManager.GetText("rankNotReady");
        // Shows the time left until start once; unlike the running state, no coroutine refreshes
        // it.
        countTimeTexts.text = (endlessSetupServer.start - TimeOnline.UTCValue).ToString();
        ActivePlay(false);
        ActiveReward(false);
    }
    void OnGoing()
    {
        notice.text = LanguageManager.GetText("rankGoOn");
        ActivePlay(true);
        ActiveReward(false);
        // Clearing the claimed flag while a season runs lets the next finished season be claimed
        // again.
        receiveReward = false;
        StartCoroutine(CountTime(endlessSetupServer.end));
    }
    void OnEnd()
    {
        notice.text = LanguageManager.GetText("rankEnd");
        countTimeTexts.text = "";
        ActivePlay(false);
        // Only ranks 1 to 3 (indices 0 to 2) can open the reward button, and ActiveReward still
        // closes it if the reward was already claimed.
        ActiveReward((myIndex == 0) || (myIndex == 1) || (myIndex == 2));
    }
    /// <summary>
    /// Ticks once per second by advancing its own copy of the clock rather than rereading it. The
    /// bar scale is time left over season length, e.g. 25 s left of a 100 s season gives 0.25. When
    /// the loop ends the season is treated as over.
    /// </summary>
    IEnumerator CountTime(DateTime end)
    {
        WaitForSeconds wait = new WaitForSeconds(1f);
        DateTime now = TimeOnline.UTCValue;
        DateTime start = endlessSetupServer.start;
        countTimeBar.transform.localScale = new Vector3(0, 1, 1);
        while (now < end)
        {
            now = now.AddSeconds(1);
            countTimeTexts.text = (end - now).ToString();
            float value = (float)((end - now).TotalSeconds / (end - start).TotalSeconds);
            countTimeBar.transform.localScale = new Vector3(value, 1, 1);
            yield return wait;
        }
        countTimeBar.transform.localScale = new Vector3(0, 1, 1);
        OnEnd();
    }
    void ActivePlay(bool active)
    {
        buttonPlay.SetActive(active);
    }

    /// <summary>
    /// Stored as 1 or 0 in saved prefs so a claim survives restarts.
    /// </summary>
    bool receiveReward
    {
        get
        {
            return SavePrefs.GetInt("ReceiveRewardEndLess", 0) == 1;
        }
        set
        {
            SavePrefs.SetInt("ReceiveRewardEndLess", value ? 1 : 0);
        }
    }

    void ActiveReward(bool active)
    {
        active = active && !receiveReward;
        colliderButtonReward.enabled = active;
        // Uses sprite index 0 when claimable and 1 otherwise.
        maskButtonReward.SetSprite(active ? 0 : 1);
    }
    /// <summary>
    /// Grants by position: first place gets 3000 gems and 1000 crystals, second 1500 and 500, third
    /// 1000 and 300, each with its matching experience award. A repeat attempt only shows the
    /// already-received notice.
    /// </summary>
    public void ReceiveReward()
    {
        if(!receiveReward)
        {
            int gem = 0;
            int crystal = 0;
            if(myIndex == 0)
            {
                gem = 3000;
                crystal = 1000;
                ExpPlayerStatic.AddExp(ExpValue.expRank1Complete);
            }
            if(myIndex == 1)
            {
                gem = 1500;
                crystal = 500;
                ExpPlayerStatic.AddExp(ExpValue.expRank2Complete);
            }
            if(myIndex == 2)
            {
                gem = 1000;
                crystal = 300;
                ExpPlayerStatic.AddExp(ExpValue.expRank3Complete);
            }
            MenuManager.Gems += gem;
            MenuManager.Crystals += crystal;
            receiveReward = true;
            boardNotice.ShowInfo(LanguageManager.GetText("congratulationGetReward"), 1f);
        }
        else
        {
            boardNotice.ShowInfo(LanguageManager.GetText("receivedRewardNotice"), 1f);
        }
        
    }

    public void Setup()
    {
    }
    string pathRank => StaticData.pathRankEndlessDatabase;

    void LoadDataFromServer()
    {
        FirebaseDatabaseManager.Instance.DownloadDatabse(pathRank, OnLoadData);
    }
    /// <summary>
    /// Each child of the rank node is parsed as one player entry, replacing the old list; the
    /// loading indicator is hidden whether or not data came back.
    /// </summary>
    void OnLoadData(DataSnapshot dataSnapShot)
    {
        if(dataSnapShot != null && dataSnapShot.Value != null)
        {
            List<DataSnapshot> listData = new List<DataSnapshot>(dataSnapShot.Children);
            listPlayerRank.Clear();
            for(int i = 0; i < listData.Count; i++)
            {
                var jsonResult = listData[i].GetRawJsonValue();
                rank.PlayerRank_Endless playerRank_Endless = JsonParse.FromJson<rank.PlayerRank_Endless>(jsonResult);
                listPlayerRank.Add(playerRank_Endless);
            }

            Setup(listPlayerRank);
        }
        else
        {
            Debug.Log("No Data");
        }
        loading.SetActive(false);
    }

    public void Setup(List<rank.PlayerRank_Endless> listPlayerRank_Endlesses)
    {
        SortRank(listPlayerRank_Endlesses);
        DisplayRank(listPlayerRank_Endlesses);
    }
    /// <summary>
    /// Orders by wave, highest first, and on equal waves by timeCurrent, largest first; e.g. (wave
    /// 12, 300 s) ranks above (12, 250 s), which ranks above (11, 900 s).
    /// </summary>
    void SortRank(List<rank.PlayerRank_Endless> listPlayerRank_Endlesses)
    {
        listPlayerRank_Endlesses.Sort((rank.PlayerRank_Endless x, rank.PlayerRank_Endless y) => 
        {   
            // Lớn hơn thì đẩy lên
            int result = -x.waveCurrent.CompareTo(y.waveCurrent);
            if(result == 0)
            {
                result = -x.timeCurrent.CompareTo(y.timeCurrent);
            }
            return result;
        });
    }
    void DisplayRank(List<rank.PlayerRank_Endless> listPlayerRank_Endlesses)
    {
        ClearObj();
        // At most 50 rows. If this player sits at index 50 or later, a 51st row shows them with
        // their real rank, e.g. index 72 is drawn as rank 73 in row 51 and marked as self.
        int count = Mathf.Min(listPlayerRank_Endlesses.Count, 50);
        int indexMySelf = listPlayerRank_Endlesses.FindIndex(x => x.id == idSelf);
        myIndex = indexMySelf;
        if (indexMySelf >= 50) count = 51;
        
        if(indexMySelf != -1)
        {
            // The player's own row takes the current local icon and name instead of the downloaded
            // values.
            listPlayerRank[indexMySelf].iconIndex = StaticData.iconIndex;
            listPlayerRank[indexMySelf].playerName = StaticData.playerName;
        }

        var heroDatabases = new List<HeroDatabase>(Resources.LoadAll<HeroDatabase>(""));
        var petDatabases = new List<PetDatabase>(Resources.LoadAll<PetDatabase>(""));
        for(int i = 0; i < count; i++)
        {
            rank.PlayerRank_Endless playerRank = listPlayerRank_Endlesses[i < 50 ? i : indexMySelf];
            GameObject item = GetFreeItem();
            item.transform.SetParent(parentObj.transform);
            // Rows are stacked downward, 1.3 units apart, from the parent.
            item.transform.localPosition = new Vector3(0, -i * 1.3f, 0);
            rank.ItemRankEndless itemRankEndless = item.GetComponent<rank.ItemRankEndless>();
            Sprite spriteHero = heroDatabases.Find(x => (int)x.typeHero == playerRank.typeHero).iconHero;
            // A pet type of -1 gives no sprite, and the item then falls back to its default pet
            // icon.
            Sprite spritePet = playerRank.typePet == -1 ? null : petDatabases.Find(x => (int)x.typePet == playerRank.typePet).icon;
            itemRankEndless.Setup(playerRank, spriteHero, spritePet, i < 50 ? i + 1 : indexMySelf + 1, (i == indexMySelf) || (i == 50) );
        }

        //Set size of content
        var holder = new GameObject();
        // Content is placed under a temporary holder, the holder is scaled, and content is moved
        // back. Because SetParent keeps world transforms by default, the holder's scale and offset
        // stay baked into content after the holder is destroyed.
        holder.transform.SetParent(content.transform.parent);
        content.transform.SetParent(holder.transform);
        content.transform.localPosition = new Vector3(0, -0.32f, 0);
        content.transform.localScale = Vector3.one;
        holder.transform.localPosition = new Vector3(0, 2.9f, 0);
        // Height grows by 2.03125 per row from 1.1, with a floor of 13: 3 rows give 7.19, which is
        // raised to 13, and 50 rows give 102.66.
        float height = 1.1f + (2.03125f * count);
        if (height < 13) height = 13f;
        holder.transform.localScale = new Vector3(1, height, 1);
        content.transform.SetParent(holder.transform.parent);
        Destroy(holder);
    }
    int index;
    /// <summary>
    /// ClearObj and GetFreeItem form a pool. Clearing hides every item and rewinds index, and each
    /// request reuses the next item in order or instantiates a new one when all are in use.
    /// </summary>
    void ClearObj()
    {
        index = 0;
        for(int i = 0; i < listRankItem.Count; i++)
        {
            listRankItem[i].SetActive(false);
        }
    }
    GameObject GetFreeItem()
    {
        GameObject item = null;
        if(index < listRankItem.Count)
        {
            item = listRankItem[index];   
        }
        else
        {
            item = Instantiate(rankItemSource);
            listRankItem.Add(item);
        }
        item.SetActive(true);
        index ++;
        return item;
    }

    int map => endlessSetupServer.map;

    /// <summary>
    /// Play is allowed only when the player ID is not an empty string.
    /// </summary>
    bool canPlay
    {
        get
        {
            return StaticData.playerID != "";
        }
    }
    public void PlayRank()
    {
        // Mode and map are written to GameSetup even when canPlay is false and the scene load is
        // skipped.
        GameSetup.gameMode = GameMode.rankEndless;
        GameSetup.map = map;
        if(canPlay)
            LoadingManager.LoadScene("GamePlay");
    }
}
