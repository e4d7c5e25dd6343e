/*
 * Runs an OnGUI admin panel for the endless ranking. Start downloads the setup at path (start, end
 * and map) and the player records at pathData. The user can edit the times and map and push them
 * back, delete one player, or delete all player data. GUI.enabled follows idle, which OnLoadSetup
 * sets and each push or reset clears until its callback arrives. TimeCustom splits a DateTime into
 * ints so each part can be edited in its own field, and players are listed by wave, then time,
 * both highest first.
 */
using Firebase.Database;
using rank;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
namespace gameServer
{
    /// <summary>
    /// ToDateTime needs fields that form a valid date. DateTime's constructor throws on e.g. month
    /// 0 or day 31 in April, and all fields are 0 until a setup loads or GetNow is pressed.
    /// </summary>
    class TimeCustom
    {
        public int year;
        public int month;
        public int day;
        public int hour;
        public int minute;
        public int second;
        /// <summary>
        /// Keeps whole seconds only, so milliseconds are dropped.
        /// </summary>
        public void LoadFromDateTime(DateTime dateTime)
        {
            this.year = dateTime.Year;
            this.month = dateTime.Month;
            this.day = dateTime.Day;
            this.hour = dateTime.Hour;
            this.minute = dateTime.Minute;
            this.second = dateTime.Second;
        }
        public DateTime ToDateTime()
        {
            return new DateTime(year, month, day, hour, minute, second);
        }
    }
    public class EndlessSetup : MonoBehaviour
    {
        /// <summary>
        /// Stays 1 until a setup arrives or the user edits it.
        /// </summary>
        private int map = 1;
        private string path = "Rank/RankEndless/Setup";
        private string pathData = "Rank/RankEndless/PlayerData";
        private TimeCustom start;
        private TimeCustom end;
        /// <summary>
        /// Gates the whole panel. It is false until the setup callback and during each push or
        /// reset.
        /// </summary>
        private bool idle = false;
        private List<PlayerRank_Endless> listPlayerDatas = new List<PlayerRank_Endless>();
        private Vector2 scrollDataPlayer = Vector2.zero;
        private PlayerRank_Endless playerRank_Endless;
        void Start()
        {
            Init();


        }
        void Init()
        {
            start = new TimeCustom();
            end = new TimeCustom();
            idle = false;
            FirebaseDatabaseManager.Instance.DownloadDatabse(path, OnLoadSetup);

            // Player records come through a query given the key waveCurrent and 50.
            // OnLoadPlayerData sorts them locally afterwards.
            FirebaseDatabaseManager.Instance.DownloadDatabseQuery(pathData, "waveCurrent", 50, OnLoadPlayerData);
        }
        private void OnLoadPlayerData(DataSnapshot dataSnapshot)
        {
            // An empty or missing node leaves the list as it was, but it is still sorted.
            if (dataSnapshot != null && dataSnapshot.Value != null)
            {
                // Each child holds one player's JSON, parsed into a record and appended.
                List<DataSnapshot> list = new List<DataSnapshot>(dataSnapshot.Children);
                for (int i = 0; i < list.Count; i++)
                {
                    PlayerRank_Endless playerRank_Endless = JsonParse.FromJson<PlayerRank_Endless>(list[i].GetRawJsonValue());
                    listPlayerDatas.Add(playerRank_Endless);
                }
            }
            listPlayerDatas.Sort(delegate (PlayerRank_Endless x, PlayerRank_Endless y)
            {
                // Higher wave first, and on equal waves higher timeCurrent first, e.g. (10, 30)
                // before (10, 20) before (9, 99).
                int point = -x.waveCurrent.CompareTo(y.waveCurrent);
                if (point == 0)
                {
                    point = -x.timeCurrent.CompareTo(y.timeCurrent);
                }
                return point;
            });
        }
        private void OnLoadSetup(DataSnapshot dataSnapshot)
        {
            // Set before parsing, so the panel unlocks even when the node is empty, leaving the
            // fields as they were.
            idle = true;
            if (dataSnapshot != null && dataSnapshot.Value != null)
            {
                EndlessSetupServer endless_SetupServer = JsonParse.FromJson<EndlessSetupServer>(dataSnapshot.GetRawJsonValue());
                start.LoadFromDateTime(endless_SetupServer.start);
                end.LoadFromDateTime(endless_SetupServer.end);
                this.map = endless_SetupServer.map;
                // Only logs where TimeOnline.UTCValue falls against the loaded start and end;
                // nothing else changes.
                DateTime time = TimeOnline.UTCValue;
                if (time < endless_SetupServer.start)
                {
                    Debug.Log("Not ready");
                }
                else if (time < endless_SetupServer.end)
                {
                    Debug.Log("Going on");
                }
                else
                {
                    Debug.Log("End");
                }
            }
        }
        void OnGUI()
        {
            // While idle is false every control below is drawn disabled.
            GUI.enabled = idle;
            GUIStyle panel = new GUIStyle(GUI.skin.box);
            GUIStyle label = new GUIStyle(GUI.skin.label);

            GUILayout.BeginHorizontal(panel);
            GUILayout.Label("Start", GUILayout.Width(100));
            // Each IntField re-reads its text every frame. Time parts are 20 px wide in the label
            // style, while date parts use a text-field style.
            start.hour = IntField(start.hour, label, GUILayout.Width(20));
            GUILayout.Label(":");
            start.minute = IntField(start.minute, label, GUILayout.Width(20));
            GUILayout.Label(":");
            start.second = IntField(start.second, label, GUILayout.Width(20));
            GUILayout.Space(20);

            // The date fields run day, month, year.
            start.day = IntField(start.day, GUILayout.Width(50));
            start.month = IntField(start.month, GUILayout.Width(50));
            start.year = IntField(start.year, GUILayout.Width(50));
            if (GUILayout.Button("GetNow", GUILayout.Width(70)))
            {
                // GetNow loads TimeOnline.UTCValue, so the times handled here are UTC.
                start.LoadFromDateTime(TimeOnline.UTCValue);
            }
            GUILayout.EndHorizontal();


            GUILayout.BeginHorizontal(panel);
            GUILayout.Label("End", GUILayout.Width(100));
            end.hour = IntField(end.hour, label, GUILayout.Width(20));
            GUILayout.Label(":");
            end.minute = IntField(end.minute, label, GUILayout.Width(20));
            GUILayout.Label(":");
            end.second = IntField(end.second, label, GUILayout.Width(20));
            GUILayout.Space(20);

            end.day = IntField(end.day, GUILayout.Width(50));
            end.month = IntField(end.month, GUILayout.Width(50));
            end.year = IntField(end.year, GUILayout.Width(50));

            if (GUILayout.Button("GetNow", GUILayout.Width(70)))
            {
                end.LoadFromDateTime(TimeOnline.UTCValue);
            }
            GUILayout.EndHorizontal();
            GUILayout.BeginHorizontal(panel);
            GUILayout.Label("Map", GUILayout.Width(100));
            this.map = IntField(this.map, label, GUILayout.Width(20));
            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();

            // A reset needs Reset database and then Yes. confirmResetData stays true after Yes, so
            // Yes and No stay on screen until No is pressed.
            if (!confirmResetData)
            {
                if (GUILayout.Button("Reset database"))
                {
                    confirmResetData = true;
                }
            }
            else
            {
                GUILayout.BeginHorizontal();

                if (GUILayout.Button("Yes"))
                {
                    ResetData();
                }
                if (GUILayout.Button("No"))
                {
                    confirmResetData = false;
                }
                GUILayout.EndHorizontal();
            }

            // Push sends the start, end and map currently shown, whether or not they were edited.
            if (GUILayout.Button("Push"))
            {
                PushDataToServer();
            }
            GUILayout.Space(50);
            GUILayout.BeginHorizontal();
            GUILayout.BeginVertical(panel);

            GUIStyle button = new GUIStyle(GUI.skin.button);
            button.alignment = TextAnchor.MiddleLeft;
            scrollDataPlayer = GUILayout.BeginScrollView(scrollDataPlayer);
            for (int i = 0; i < listPlayerDatas.Count; i++)
            {
                // Each button shows the list index and playerName, and clicking it selects that
                // record for the delete column.
                if (GUILayout.Button(i.ToString() + ". " + listPlayerDatas[i].playerName, button, GUILayout.Width(200)))
                {
                    playerRank_Endless = listPlayerDatas[i];
                }
            }
            GUILayout.EndScrollView();

            GUILayout.EndVertical();

            GUILayout.BeginVertical(panel, GUILayout.Width(500));


            // The Delete player button only appears once a record is selected.
            if (playerRank_Endless != null && GUILayout.Button("Delete player"))
            {
                // This local path hides the setup path field and points at the player's own node,
                // pathData/id.
                string path = pathData + "/" + playerRank_Endless.id;
                // The name is captured before the selection is cleared, so the callback can still
                // log it.
                string playerName = playerRank_Endless.playerName;
                FirebaseDatabaseManager.Instance.DeleteDatabse(path, (bool success) =>
                {
                    Debug.Log("Delete success: " + playerName);
                });
                // The record leaves the local list at once, without waiting for the server reply.
                listPlayerDatas.Remove(playerRank_Endless);
                playerRank_Endless = null;
            }

            GUILayout.EndVertical();
            GUILayout.EndHorizontal();

        }
        private void PushDataToServer()
        {
            EndlessSetupServer endless_SetupServer = new EndlessSetupServer();
            endless_SetupServer.start = start.ToDateTime();
            endless_SetupServer.end = end.ToDateTime();
            endless_SetupServer.map = this.map;
            string json = JsonParse.ToJson(endless_SetupServer);
            // The panel stays locked until the upload callback runs, which unlocks it whatever
            // success is.
            idle = false;
            FirebaseDatabaseManager.Instance.UploadDatabse(path, json, (bool success) =>
            {
                idle = true;
                Debug.Log("Push data: " + success);
            });
        }
        private bool confirmResetData = false;
        /// <summary>
        /// Deletes the whole pathData node on the server, but listPlayerDatas here is left
        /// unchanged.
        /// </summary>
        private void ResetData()
        {
            idle = false;
            FirebaseDatabaseManager.Instance.DeleteDatabse(pathData, (bool success) =>
            {
                idle = true;
                Debug.Log("Clear data: " + success);
            });
        }
        /// <summary>
        /// Empty text reads as 0, e.g. clearing a field sets it to 0. Text that int.Parse cannot
        /// read throws.
        /// </summary>
        private int IntField(int value, GUIStyle style, params GUILayoutOption[] options)
        {
            // This changes the caller's style. OnGUI builds a fresh label style each pass, so the
            // change lasts only for that pass.
            style.alignment = TextAnchor.MiddleCenter;
            string s = GUILayout.TextField(value.ToString(), style, options);
            return s == "" ? 0 : int.Parse(s);
        }
        private int IntField(int value, params GUILayoutOption[] options)
        {
            // This overload builds its own centred text-field style on every call.
            GUIStyle style = new GUIStyle(GUI.skin.textField);
            style.alignment = TextAnchor.MiddleCenter;
            string s = GUILayout.TextField(value.ToString(), style, options);
            return s == "" ? 0 : int.Parse(s);
        }
    }
}
