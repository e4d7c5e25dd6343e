using Firebase.Database;
using GooglePlayGames;
using TMPro;
using UnityEngine;

namespace Game.Tests.Boot
{
    /// <summary>
    /// Base of the boot, account, world-map and mode tests. The game keeps some state in statics
    /// and the database stand-in keeps the server's data across Engine.Reset, so both start clean;
    /// the small scene parts the boards share are built here.
    /// </summary>
    public abstract class SceneTest : GameTest
    {
        protected SceneTest()
        {
            CleanStatics();
        }

        public override void Dispose()
        {
            base.Dispose();
            CleanStatics();
        }

        static void CleanStatics()
        {
            FirebaseDatabase.DropAll();
            Set(typeof(ServiceManager), "isSignin", false);
            GameStart_Manager.start = false;
            BoardQuestKillEnemies.map = 0;
            GameSetup.gameMode = GameMode.normal;
            GameSetup.map = 24;
            GameSetup.level = 1;
        }

        protected static TextMeshPro Text(Component parent, string name = "text")
        {
            return Child(parent, name).AddComponent<TextMeshPro>();
        }

        protected static BoardNotice Notice()
        {
            BoardNotice notice = MakeInactive<BoardNotice>();
            Set(notice, "describeText", Text(notice));
            return notice;
        }

        protected static BoardConfirm Confirm()
        {
            BoardConfirm confirm = MakeInactive<BoardConfirm>();
            Set(confirm, "textDescribe", Text(confirm));
            return confirm;
        }

        protected static string TextOf(Component board, string field)
        {
            return Get<TextMeshPro>(board, field).text;
        }

        /// <summary>A sprite-swapping button; sprite i is named "i".</summary>
        protected static UIButton.ButtonAvatar Avatar(Component parent, int count = 4)
        {
            GameObject go = Child(parent, "avatar");
            go.AddComponent<SpriteRenderer>();
            UIButton.ButtonAvatar avatar = go.AddComponent<UIButton.ButtonAvatar>();
            Sprite[] sprites = new Sprite[count];
            for (int i = 0; i < count; i++) sprites[i] = new Sprite { name = i.ToString() };
            return Set(avatar, "sprites", sprites);
        }

        protected static string SpriteOf(UIButton.ButtonAvatar avatar)
        {
            return avatar.GetComponent<SpriteRenderer>().sprite.name;
        }

        /// <summary>The player signs in through the game's ServiceManager, as the title screen does.</summary>
        protected static void SignIn(string playerId)
        {
            PlayGamesPlatform.PlayerId = playerId;
            Make<ServiceManager>();
            ServiceManager.SignInService(null);
        }

        protected static FirebaseDatabaseManager Database()
        {
            return Make<FirebaseDatabaseManager>();
        }

        /// <summary>Puts a record on the server as another player's game (or the season editor) would.</summary>
        protected static void Store(string path, object value)
        {
            FirebaseDatabaseManager.Instance.UploadDatabse(path, JsonParse.ToJson(value));
        }

        /// <summary>What the server holds at path, read back through the game's database manager.</summary>
        protected static T Fetch<T>(string path)
        {
            string json = null;
            FirebaseDatabaseManager.Instance.DownloadDatabse(path, snapshot => json = snapshot.GetRawJsonValue());
            return json == null ? default : JsonParse.FromJson<T>(json);
        }
    }
}
