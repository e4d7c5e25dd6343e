using Firebase.Database;
using TMPro;
using UnityEngine;

namespace Game.Tests.Menu
{
    /// <summary>
    /// Base of the menu tests: the menu's shared boards (notice, confirm, processing) and services,
    /// built as the menu scene holds them. Game statics that outlive Engine.Reset (the cached
    /// language, the sign-in flag) and the server's data are cleared per test.
    /// </summary>
    public abstract class MenuTest : GameTest
    {
        protected MenuTest()
        {
            Set(typeof(language.LanguageManager), "languageSave", null);
            Set(typeof(ServiceManager), "isSignin", false);
            FirebaseDatabase.DropAll();
            Store.Billing.ResetAccount();
        }

        public override void Dispose()
        {
            base.Dispose();
            Set(typeof(language.LanguageManager), "languageSave", null);
            Set(typeof(ServiceManager), "isSignin", false);
            FirebaseDatabase.DropAll();
        }

        protected static TextMeshPro Text(Component parent, string name = "text")
        {
            return Child(parent, name).AddComponent<TextMeshPro>();
        }

        protected static SpriteRenderer Renderer(Component parent, string name = "icon")
        {
            return Child(parent, name).AddComponent<SpriteRenderer>();
        }

        protected static Sprite Sprite(string name)
        {
            return new Sprite { name = name };
        }

        /// <summary>A button look with its normal (0) and selected (1) sprites.</summary>
        protected static UIButton.ButtonAvatar Avatar(Component parent, string name = "button")
        {
            GameObject go = Child(parent, name);
            go.AddComponent<SpriteRenderer>();
            UIButton.ButtonAvatar avatar = go.AddComponent<UIButton.ButtonAvatar>();
            Set(avatar, "sprites", new[] { Sprite("normal"), Sprite("selected") });
            return avatar;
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

        protected static Board Board(string name = "board")
        {
            return MakeInactive<Board>(name);
        }

        /// <summary>The menu scene's MenuManager (currencies, purchases) with its processing board.</summary>
        protected static Board Menu()
        {
            MenuManager menu = MakeInactive<MenuManager>();
            Board processing = Board("processing");
            Set(menu, "processing", processing);
            menu.gameObject.SetActive(true);
            return processing;
        }

        /// <summary>The first scene's persistent services: sign-in and the online database.</summary>
        protected static void Services(bool signIn)
        {
            Make<ServiceManager>();
            Make<FirebaseDatabaseManager>();
            if (signIn) ServiceManager.SignInService(null);
        }

        protected static string ServerJson(string path)
        {
            DataSnapshot snapshot = FirebaseDatabase.DefaultInstance.GetReference(path).GetValueAsync().Result;
            return snapshot.Value == null ? null : snapshot.GetRawJsonValue();
        }
    }
}
