/*
 * Shows and edits per-map tactics comments stored in Firebase Realtime Database under
 * TacticsRoom/mode/Map number, with one child per player id. LoadComment subscribes to that node,
 * and every value change rebuilds the list sorted by likes and then time, with the player's own
 * comment pinned first. OnDisable removes the subscription. UploadComment and LikeComment write a
 * whole comment back to its child and redraw the list locally. Both of them act only when the
 * player is signed in to the service.
 */
using Firebase.Database;
using System.Collections.Generic;
using UnityEngine;

public class BoardTacticsRoom : MonoBehaviour
{
    [SerializeField] private GameObject loadingObj;
    [SerializeField] private GameObject buttonComment;
    private List<TacticsComment> listTacticsComments = new List<TacticsComment>();
    private List<GameObject> listTacticsCommentItem = new List<GameObject>();
    private GameMode gameMode;
    private int map;
    private string path;
    /// <summary>
    /// The signed-in player's own comment from the last redraw, or null, and WriteComment uses it
    /// to prefill the editor.
    /// </summary>
    private TacticsComment tacticsComment_Me;

    [SerializeField] private GameObject tacticsCommentItemSource;
    [SerializeField] private Transform tacticsCommentParent;
    [SerializeField] private GameObject content;
    [SerializeField] private GameObject bgScrollView;

    [SerializeField] private BoardNotice boardNotice;
    [SerializeField] private BoardCommentTacticsRoom boardCommentTacticsRoom;

    public void LoadComment(GameMode gameMode, int map)
    {
        gameObject.SetActive(true);
        loadingObj.SetActive(true);
        buttonComment.SetActive(false);
        this.gameMode = gameMode;
        this.map = map;
        // Old items are hidden at once so comments from a previous map do not show while loading.
        for (int i = 0; i < listTacticsCommentItem.Count; i++)
        {
            listTacticsCommentItem[i].SetActive(false);
        }
        // The path is stored so OnDisable removes the handler from the same node it was added to.
        path = "TacticsRoom/" + gameMode.ToString() + "/Map" + map.ToString();
        if(FirebaseDatabaseManager.Instance)
            FirebaseDatabaseManager.Instance.AddEventOnChangeValue(path, OnChangeValue);
    }

    private void OnChangeValue(object sender, ValueChangedEventArgs e)
    {
        OnLoadedComment(e.Snapshot);
    }

    private void OnDisable()
    {
        // path stays null until LoadComment runs, so disabling a board that never loaded removes
        // nothing.
        if (FirebaseDatabaseManager.Instance && path != null)
            FirebaseDatabaseManager.Instance.RemoveEventOnChangeValue(path, OnChangeValue);
    }

    private void OnLoadedComment(DataSnapshot dataSnapshot)
    {
        loadingObj.SetActive(false);
        buttonComment.SetActive(true);
        for (int i = 0; i < listTacticsCommentItem.Count; i++)
        {
            listTacticsCommentItem[i].SetActive(false);
        }
        listTacticsComments.Clear();

        // A missing or empty node leaves the list empty and nothing is drawn, but the loading
        // indicator is still cleared.
        if (dataSnapshot != null && dataSnapshot.Value != null)
        {
            List<DataSnapshot> children = new List<DataSnapshot>(dataSnapshot.Children);
            for (int i = 0; i < children.Count; i++)
            {
                TacticsComment tacticsComment = JsonParse.FromJson<TacticsComment>(children[i].GetRawJsonValue());
                listTacticsComments.Add(tacticsComment);
            }
            listTacticsComments.Sort(delegate (TacticsComment x, TacticsComment y)
            {
                // Negating the like comparison puts the most liked comments first, and ties go to
                // the earlier timeComment.
                int result = -x.countLike.CompareTo(y.countLike);
                if (result == 0)
                    result = x.timeComment.CompareTo(y.timeComment);
                return result;
            });

            ShowComment(listTacticsComments);
        }
    }

    private void ShowComment(List<TacticsComment> listTacticsComments)
    {
        // The argument is the same list as the field, so moving the player's entry to index 0 also
        // reorders the field that later uploads and likes redraw from.
        tacticsComment_Me = listTacticsComments.Find(x => x.id == StaticData.playerID);
        if(tacticsComment_Me != null)
        {
            listTacticsComments.Remove(tacticsComment_Me);
            listTacticsComments.Insert(0, tacticsComment_Me);
        }
        float height = 1.6f;
        for (int i = 0; i < listTacticsComments.Count; i++)
        {
            GameObject obj = StaticFunc.PoolingObj(listTacticsCommentItem, tacticsCommentItemSource);
            obj.SetActive(true);
            obj.transform.SetParent(tacticsCommentParent);
            obj.transform.localScale = Vector3.one;
            // Rows are stacked 1.6 units apart, going down from the parent's origin.
            obj.transform.localPosition = new Vector3(0, i * -height, 0);

            obj.GetComponent<TacticsCommentItem>().Setup(listTacticsComments[i]);
        }

        int row = listTacticsComments.Count;
        Vector3 scale = content.transform.localScale;
        // With 3 comments this is (1.6 * 3 / 2 + 1) / 0.64 + 1 = 6.3125, and the result is never
        // smaller than the scroll background height.
        scale.y = (height * row / 2 + 1) / 0.64f + 1;
        scale.y = Mathf.Max(scale.y, bgScrollView.transform.localScale.y);
        content.transform.localScale = scale;
        Vector3 localPos = content.transform.localPosition;
        localPos.y = 4.3f - 0.32f * content.transform.localScale.y;
        content.transform.localPosition = localPos;
    }

    /// <summary>
    /// Overload for a clicked item that shows its full comment text in a notice.
    /// </summary>
    public void ShowComment(TacticsCommentItem tacticsCommentItem)
    {
        boardNotice.ShowInfo(tacticsCommentItem.comment);
    }

    public void WriteComment()
    {
        boardCommentTacticsRoom.WriteComment(tacticsComment_Me != null ? tacticsComment_Me.comment : "");
    }

    public void UploadComment(string comment)
    {
        if (ServiceManager.IsSignInService())
        {
            string id = StaticData.playerID;
            string playerName = StaticData.playerName;
            string path = "TacticsRoom/" + gameMode.ToString() + "/Map" + map.ToString() + "/" + id;
            // Reusing the existing entry keeps the fields that are not set here, such as its like
            // list.
            TacticsComment tacticsComment = listTacticsComments.Find(x => x.id == id) ?? new TacticsComment();
            tacticsComment.id = id;
            tacticsComment.playerName = playerName;
            tacticsComment.comment = comment;
            tacticsComment.timeComment = System.DateTime.Now;
            string json = JsonParse.ToJson(tacticsComment) ;
            if (FirebaseDatabaseManager.Instance)
            {
                FirebaseDatabaseManager.Instance.UploadDatabse(path, json);
                // The local list is updated and redrawn right away instead of waiting for the
                // database event.
                int index = listTacticsComments.FindIndex(x => x.id == tacticsComment.id);
                if (index == -1)
                {
                    listTacticsComments.Add(tacticsComment);
                }
                else
                {
                    listTacticsComments[index] = tacticsComment;
                }

                for (int i = 0; i < listTacticsCommentItem.Count; i++)
                {
                    listTacticsCommentItem[i].SetActive(false);
                }
                ShowComment(listTacticsComments);
            }
        }
    }

    public void LikeComment(TacticsCommentItem tacticsCommentItem)
    {
        if (ServiceManager.IsSignInService())
        {
            TacticsComment tacticsComment = tacticsCommentItem.tacticsComment;
            string id = StaticData.playerID;
            // Each player can like a comment only once. The player's id is added to listUserLike
            // and the whole comment is uploaded again to its child.
            if(!tacticsComment.listUserLike.Contains(id))
            {
                tacticsComment.listUserLike.Add(StaticData.playerID);
                string idTacticsComment = tacticsComment.id;
                string path = "TacticsRoom/" + gameMode.ToString() + "/Map" + map.ToString() + "/" + idTacticsComment;
                string json = JsonParse.ToJson(tacticsComment);
                if (FirebaseDatabaseManager.Instance)
                {
                    FirebaseDatabaseManager.Instance.UploadDatabse(path, json);

                    for (int i = 0; i < listTacticsCommentItem.Count; i++)
                    {
                        listTacticsCommentItem[i].SetActive(false);
                    }
                    ShowComment(listTacticsComments);
                }
            }
        }
    }
}
