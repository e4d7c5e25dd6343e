// Stand-in for Unity's TouchScreenKeyboard and TouchScreenKeyboardType: holds the text; stays Visible until the caller sets Done or Canceled.
namespace UnityEngine
{
    public class TouchScreenKeyboard
    {
        public enum Status
        {
            Visible = 0,
            Done = 1,
            Canceled = 2
        }

        static TouchScreenKeyboard()
        {
            Engine.OnReset += () => current = null;
        }

        // Stand-in only: the keyboard opened last (null before any).
        public static TouchScreenKeyboard current { get; private set; }

        public string text { get; set; }

        // The setter is stand-in only: the player finishes (Done) or dismisses (Canceled) the keyboard.
        public Status status { get; set; }

        public static TouchScreenKeyboard Open(string text)
        {
            return Open(text, TouchScreenKeyboardType.Default);
        }

        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType)
        {
            current = new TouchScreenKeyboard { text = text, status = Status.Visible };
            return current;
        }
    }

    public enum TouchScreenKeyboardType
    {
        Default = 0,
        NamePhonePad = 6
    }
}
