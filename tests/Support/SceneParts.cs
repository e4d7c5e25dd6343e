using System;
using Firebase.Database;
using TMPro;
using UnityEngine;

namespace Game.Tests
{
    /// <summary>
    /// Scene parts that tests of several areas build (texts, notice and confirm boards, buttons,
    /// badges, the menu's manager, the profile and wiki boards) and the server's records.
    /// </summary>
    public abstract partial class GameTest
    {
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

        /// <summary>The tutorials' pointing hand, inactive until it points.</summary>
        protected static Hand MakeHand()
        {
            Hand hand = MakeInactive<Hand>();
            Set(hand, "circle", Child(hand, "circle"));
            Set(hand, "bg", Child(hand, "bg"));
            Set(hand, "handAnimation", hand.gameObject.AddComponent<HandAnimation>());
            Set(hand, "anim", hand.gameObject.AddComponent<Animator>());
            Set(hand, "line", hand.gameObject.AddComponent<LineRenderer>());
            return hand;
        }

        /// <summary>A tutorial's talking character (CharacterTalk), inactive until it talks.</summary>
        protected static CharacterTalk Talker()
        {
            CharacterTalk talk = MakeInactive<CharacterTalk>();
            Set(talk, "anim", talk.gameObject.AddComponent<Animator>());
            return Set(talk, "describeText", Text(talk));
        }

        /// <summary>A sprite-swapping button (ButtonAvatar) whose sprites have the given names, in order.</summary>
        protected static UIButton.ButtonAvatar Avatar(Component parent, string name, params string[] sprites)
        {
            GameObject go = Child(parent, name);
            go.AddComponent<SpriteRenderer>();
            UIButton.ButtonAvatar avatar = go.AddComponent<UIButton.ButtonAvatar>();
            return Set(avatar, "sprites", Array.ConvertAll(sprites, sprite => new Sprite { name = sprite }));
        }

        protected static string SpriteOf(UIButton.ButtonAvatar avatar)
        {
            return avatar.GetComponent<SpriteRenderer>().sprite.name;
        }

        /// <summary>The VIP badge (Armorial), with a badge slot for each VIP level 0-12.</summary>
        protected static Armorial Badge(Component parent = null)
        {
            Armorial armorial = Make<Armorial>("armorial", parent?.transform);
            Set(armorial, "gameObjectRenderer", armorial.gameObject.AddComponent<GameObjectRenderer>());
            return Set(armorial, "badges", new GameObject[13]);
        }

        /// <summary>
        /// A profile board (another player's BoardProfileOther, or the player's own BoardProfile)
        /// with the parts both show: the texts, the flag with its flag board (flags "flag0" and
        /// "flag1"), the hero, pet and item rows and the level bar with its VIP badge.
        /// </summary>
        protected static T ProfileBoard<T>() where T : BoardProfileOther
        {
            T board = MakeInactive<T>();
            foreach (string part in new[] { "scene", "notice", "loading", "mask", "buttonCap" }) Set(board, part, Child(board, part, false));
            foreach (string text in new[] { "nameText", "countMap", "countStartNormal", "countStarHard", "countStarVeryHard", "progressExp" }) Set(board, text, Text(board, text));
            Set(board, "iconNational", Child(board, "national").AddComponent<SpriteRenderer>());
            BoardNational national = Child(board, "boardNational", false).AddComponent<BoardNational>();
            Set(national, "sprites", new[] { new Sprite { name = "flag0" }, new Sprite { name = "flag1" } });
            Set(national, "spriteRenderers", new[] { Child(national, "flag0").AddComponent<SpriteRenderer>(), Child(national, "flag1").AddComponent<SpriteRenderer>() });
            Set(national, "iconDefault", new Sprite { name = "default" });
            Set(board, "boardNational", national);
            Set(board, "heroObjSource", CharacterRow("hero"));
            Set(board, "petObjSource", CharacterRow("pet"));
            BoardProfile_Item item = MakeInactive<BoardProfile_Item>("item");
            Set(item, "countText", Text(item));
            Set(item, "icon", Child(item, "icon").AddComponent<SpriteRenderer>());
            Set(item, "countObj", Child(item, "count"));
            Set(board, "itemObjSource", item.gameObject);
            foreach (string parent in new[] { "heroParent", "petParent", "itemParent" }) Set(board, parent, Child(board, parent).transform);
            ExpPlayer exp = Child(board, "exp").AddComponent<ExpPlayer>();
            Set(exp, "progressBar", Child(exp, "bar"));
            Set(exp, "countExpText", Text(exp));
            Set(exp, "armorial", Badge(exp));
            return Set(board, "expPlayer", exp);
        }

        /// <summary>A hero or pet row of a profile board: level text, icon and level badge.</summary>
        static GameObject CharacterRow(string name)
        {
            BoardProfile_Character character = MakeInactive<BoardProfile_Character>(name);
            Set(character, "levelText", Text(character, "level"));
            Set(character, "icon", Child(character, "icon").AddComponent<SpriteRenderer>());
            return Set(character, "levelObj", Child(character, "levelObj")).gameObject;
        }

        /// <summary>
        /// The wiki board with four pages (page n is pages[n - 1], hidden until shown), the tab
        /// buttons of pages 2-4, the tag and the page icon.
        /// </summary>
        protected static BoardWiki Wiki(out GameObject[] pages)
        {
            BoardWiki wiki = MakeInactive<BoardWiki>();
            pages = new GameObject[4];
            for (int i = 0; i < pages.Length; i++) pages[i] = Child(wiki, "page" + (i + 1), false);
            Set(wiki, "pages", pages);
            Set(wiki, "tagPage", Child(wiki, "tag"));
            Set(wiki, "icon", Child(wiki, "icon").AddComponent<SpriteRenderer>());
            Set(wiki, "iconSprs", new[] { new Sprite { name = "tips" }, new Sprite { name = "towers" }, new Sprite { name = "enemies" } });
            Set(wiki, "selected", Child(wiki, "selected"));
            return Set(wiki, "buttonPages", new[] { Child(wiki, "b2"), Child(wiki, "b3"), Child(wiki, "b4") });
        }

        /// <summary>An enemy kind's data as the wiki shows it.</summary>
        protected static EnemyData EnemyInfo(int index, string name, float maxHp = 0, float damage = 0, float timeAttack = 0)
        {
            EnemyData data = ScriptableObject.CreateInstance<EnemyData>();
            data.index = index;
            data.enemyName = name;
            data.maxHp = maxHp;
            data.damage = damage;
            data.timeAttack = timeAttack;
            return data;
        }

        /// <summary>The wiki's enemy page on page: the enemy's details and one enemy button, the page's default, for entry.</summary>
        protected static PageEnemies EnemiesPage(GameObject page, EnemyData entry)
        {
            PageEnemies enemies = page.AddComponent<PageEnemies>();
            EnemiesWiki button = Child(enemies, entry.enemyName).AddComponent<EnemiesWiki>();
            Set(button, "enemyData", entry);
            Set(button, "icon", button.gameObject.AddComponent<SpriteRenderer>());
            Set(enemies, "allEnemies", page);
            Set(enemies, "enemiesWiki", button);
            foreach (string text in new[] { "nameText", "describeText", "hpText", "damageText", "speedAttackText" })
                Set(enemies, text, Text(enemies, text));
            Set(enemies, "icon", Child(enemies, "icon").AddComponent<SpriteRenderer>());
            return Set(enemies, "selected", Child(enemies, "selected", false));
        }

        /// <summary>The menu scene's MenuManager (gems, crystals, purchases), whose processing board shows while a purchase runs.</summary>
        protected static MenuManager Menu()
        {
            MenuManager menu = MakeInactive<MenuManager>();
            Set(menu, "processing", MakeInactive<Board>("processing"));
            menu.gameObject.SetActive(true);
            return menu;
        }

        /// <summary>Puts a record on the server as another player's game (or the season editor) would, through the game's FirebaseDatabaseManager.</summary>
        protected static void Upload(string path, object value)
        {
            FirebaseDatabaseManager.Instance.UploadDatabse(path, JsonParse.ToJson(value));
        }

        /// <summary>What the server holds at path, as JSON (null where it holds nothing).</summary>
        protected static string ServerJson(string path)
        {
            DataSnapshot snapshot = FirebaseDatabase.DefaultInstance.GetReference(path).GetValueAsync().Result;
            return snapshot.Value == null ? null : snapshot.GetRawJsonValue();
        }

        protected static T Fetch<T>(string path)
        {
            string json = ServerJson(path);
            return json == null ? default : JsonParse.FromJson<T>(json);
        }
    }
}
