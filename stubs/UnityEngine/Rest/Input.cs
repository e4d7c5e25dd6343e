// Stand-in for Unity's Input, Touch and KeyCode: state that the caller sets (nothing pressed by default); Down/Up last until Input.EndFrame, which Engine.Tick calls at the end of each frame.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        static Vector3 mouse;
        static readonly HashSet<int> buttonsHeld = new HashSet<int>();
        static readonly HashSet<int> buttonsDown = new HashSet<int>();
        static readonly HashSet<int> buttonsUp = new HashSet<int>();
        static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
        static Touch[] touches = new Touch[0];

        static Input()
        {
            Engine.OnReset += Clear;
        }

        public static Vector3 mousePosition => mouse;
        public static int touchCount => touches.Length;

        public static bool GetMouseButton(int button) { return buttonsHeld.Contains(button); }
        public static bool GetMouseButtonDown(int button) { return buttonsDown.Contains(button); }
        public static bool GetMouseButtonUp(int button) { return buttonsUp.Contains(button); }
        public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }

        public static Touch GetTouch(int index)
        {
            return touches[index];
        }

        // Stand-in only: what the player does.
        public static void SetMouse(Vector3 position)
        {
            mouse = position;
        }

        public static void PressMouse(int button)
        {
            if (buttonsHeld.Add(button)) buttonsDown.Add(button);
        }

        public static void ReleaseMouse(int button)
        {
            if (buttonsHeld.Remove(button)) buttonsUp.Add(button);
        }

        public static void PressKey(KeyCode key)
        {
            keysHeld.Add(key);
        }

        public static void ReleaseKey(KeyCode key)
        {
            if (keysHeld.Remove(key)) keysUp.Add(key);
        }

        // The touches of the current frame, in order (none to lift every finger).
        public static void SetTouches(params Touch[] current)
        {
            touches = (Touch[])current.Clone();
        }

        // Stand-in only: called by Engine.Tick at the end of a frame, so Down/Up hold for one frame.
        internal static void EndFrame()
        {
            buttonsDown.Clear();
            buttonsUp.Clear();
            keysUp.Clear();
        }

        static void Clear()
        {
            mouse = Vector3.zero;
            buttonsHeld.Clear();
            keysHeld.Clear();
            EndFrame();
            touches = new Touch[0];
        }
    }

    public struct Touch
    {
        public Vector2 position { get; set; }
    }

    public enum KeyCode
    {
        Escape = 27
    }
}
