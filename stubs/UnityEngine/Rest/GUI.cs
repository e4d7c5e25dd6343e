// Stand-in for Unity's immediate-mode GUI (GUI, GUILayout, GUISkin, GUIStyle, GUILayoutOption, TextAnchor): nothing is drawn; a caller may click a button or type into the text fields.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class GUI
    {
        public static bool enabled { get; set; } = true;
        public static GUISkin skin { get; set; } = new GUISkin();

        static GUI()
        {
            Engine.OnReset += () =>
            {
                enabled = true;
                skin = new GUISkin();
            };
        }
    }

    public static class GUILayout
    {
        static readonly List<string> clicks = new List<string>();
        static readonly Queue<string> typed = new Queue<string>();

        static GUILayout()
        {
            Engine.OnReset += () =>
            {
                clicks.Clear();
                typed.Clear();
            };
        }

        // Stand-in only: the next enabled Button with this text returns true.
        public static void Click(string text)
        {
            clicks.Add(text);
        }

        // Stand-in only: each text answers the next enabled TextField in turn; null keeps the field's text.
        public static void Type(params string[] texts)
        {
            foreach (string t in texts) typed.Enqueue(t);
        }

        public static bool Button(string text, params GUILayoutOption[] options)
        {
            // A Click is used up by the first enabled Button with its text. Until then it stays
            // queued until reset, whereas in Unity a click is an event of one frame only.
            return GUI.enabled && clicks.Remove(text);
        }

        public static bool Button(string text, GUIStyle style, params GUILayoutOption[] options)
        {
            // The style is ignored, since nothing is drawn.
            return Button(text, options);
        }

        public static string TextField(string text, GUIStyle style, params GUILayoutOption[] options)
        {
            if (!GUI.enabled || typed.Count == 0) return text;
            return typed.Dequeue() ?? text;
        }

        public static void Label(string text, params GUILayoutOption[] options)
        {
        }

        public static void Space(float pixels)
        {
        }

        public static void FlexibleSpace()
        {
        }

        public static void BeginHorizontal(params GUILayoutOption[] options)
        {
        }

        public static void BeginHorizontal(GUIStyle style, params GUILayoutOption[] options)
        {
        }

        public static void EndHorizontal()
        {
        }

        public static void BeginVertical(GUIStyle style, params GUILayoutOption[] options)
        {
        }

        public static void EndVertical()
        {
        }

        public static Vector2 BeginScrollView(Vector2 scrollPosition, params GUILayoutOption[] options)
        {
            // Returned unchanged, unlike Unity, where the player's scrolling moves it.
            return scrollPosition;
        }

        public static void EndScrollView()
        {
        }

        public static GUILayoutOption Width(float width)
        {
            return new GUILayoutOption();
        }
    }

    public sealed class GUILayoutOption
    {
        internal GUILayoutOption()
        {
        }
    }

    public sealed class GUISkin
    {
        public GUIStyle box { get; } = new GUIStyle();
        public GUIStyle button { get; } = new GUIStyle();
        public GUIStyle label { get; } = new GUIStyle();
        public GUIStyle textField { get; } = new GUIStyle();
    }

    public class GUIStyle
    {
        public TextAnchor alignment { get; set; }

        public GUIStyle()
        {
        }

        public GUIStyle(GUIStyle other)
        {
            alignment = other.alignment;
        }
    }

    public enum TextAnchor
    {
        MiddleLeft = 3,
        MiddleCenter = 4
    }
}
