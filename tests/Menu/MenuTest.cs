using UnityEngine;

namespace Game.Tests.Menu
{
    /// <summary>
    /// Base of the menu tests: the menu's small scene parts (renderers, sprites, boards) and
    /// services, built as the menu scene holds them.
    /// </summary>
    public abstract class MenuTest : GameTest
    {
        protected static SpriteRenderer Renderer(Component parent, string name = "icon")
        {
            return Child(parent, name).AddComponent<SpriteRenderer>();
        }

        protected static Sprite Sprite(string name)
        {
            return new Sprite { name = name };
        }

        protected static Board Board(string name = "board")
        {
            return MakeInactive<Board>(name);
        }

        /// <summary>The first scene's persistent services: sign-in and the online database.</summary>
        protected static void Services(bool signIn)
        {
            Make<ServiceManager>();
            Make<FirebaseDatabaseManager>();
            if (signIn) ServiceManager.SignInService(null);
        }
    }
}
