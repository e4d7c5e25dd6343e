using System;
using System.Reflection;
using UnityEngine;

namespace Game.Tests.Boards
{
    /// <summary>
    /// Base of the menu-board tests: builds a board's objects as its scene holds them.
    /// </summary>
    public abstract class BoardTest : GameTest
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        /// <summary>
        /// A component on a new object under parent: the given links are set first, every other
        /// serialized reference the scene fills is wired (see Wire), then the object wakes.
        /// </summary>
        protected static T Build<T>(Component parent = null, params (string field, object value)[] links) where T : Component
        {
            GameObject go = new GameObject(typeof(T).Name);
            go.SetActive(false);
            if (parent != null) go.transform.SetParent(parent.transform);
            T c = (T)AddWithRequired(go, typeof(T));
            foreach ((string field, object value) in links) Set(c, field, value);
            Wire(c);
            go.SetActive(true);
            return c;
        }

        /// <summary>
        /// An inactive source object for a pooled list (a prefab in the scene), wired like Build.
        /// </summary>
        protected static GameObject Source<T>(params (string field, object value)[] links) where T : Component
        {
            T c = Build<T>(null, links);
            c.gameObject.SetActive(false);
            return c.gameObject;
        }

        /// <summary>
        /// Fills each null serialized reference of c with a new child: a GameObject, Transform, text,
        /// renderer or collider, or one of the game's components (itself wired, depth levels down;
        /// boards and popups hidden); a null array becomes an empty one, as the inspector leaves it.
        /// Sprites and assets stay null; a ButtonAvatar gets its two (blank) sprites.
        /// </summary>
        protected static T Wire<T>(T c, int depth = 2) where T : Component
        {
            if (c is UIButton.ButtonAvatar && Get<Sprite[]>(c, "sprites") == null) Set(c, "sprites", new Sprite[2]);
            for (Type k = c.GetType(); k != null && k.Assembly == typeof(Board).Assembly; k = k.BaseType)
            {
                foreach (FieldInfo f in k.GetFields(Fields))
                {
                    if (!(f.IsPublic || f.IsDefined(typeof(SerializeField), false))) continue;
                    if (f.GetValue(c) != null) continue;
                    Type t = f.FieldType;
                    if (t.IsArray) { f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0)); continue; }
                    bool game = t.Assembly == typeof(Board).Assembly && typeof(MonoBehaviour).IsAssignableFrom(t);
                    if (t != typeof(GameObject) && !typeof(Component).IsAssignableFrom(t)) continue;
                    if (game && depth == 0) continue;
                    Type concrete = t == typeof(Renderer) ? typeof(SpriteRenderer) : t == typeof(Collider2D) ? typeof(BoxCollider2D) : t;
                    if (concrete.IsAbstract) continue;

                    GameObject go = new GameObject(f.Name);
                    go.SetActive(false);
                    go.transform.SetParent(c.transform);
                    if (t == typeof(GameObject)) f.SetValue(c, go);
                    else if (t == typeof(Transform)) f.SetValue(c, go.transform);
                    else
                    {
                        Component part = AddWithRequired(go, concrete);
                        if (game) Wire(part, depth - 1);
                        f.SetValue(c, part);
                    }
                    // Boards and popups stay hidden until the code opens them, as in the scene.
                    string n = f.Name.ToLowerInvariant();
                    go.SetActive(!n.StartsWith("board") && !n.StartsWith("popup"));
                }
            }
            return c;
        }

        static Component AddWithRequired(GameObject go, Type type)
        {
            foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                foreach (Type need in new[] { r.m_Type0, r.m_Type1, r.m_Type2 })
                {
                    if (need == null || go.GetComponent(need) != null) continue;
                    go.AddComponent(need == typeof(Collider2D) ? typeof(BoxCollider2D) : need);
                }
            }
            return go.AddComponent(type);
        }
    }
}
