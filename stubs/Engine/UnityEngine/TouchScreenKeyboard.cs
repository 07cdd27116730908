// Stands in for UnityEngine.TouchScreenKeyboard: the phone's on-screen keyboard. None shows here:
// the host types into the keyboard opened last (text) and ends the input (done or wasCanceled).
namespace UnityEngine
{
    public enum TouchScreenKeyboardType
    {
        NamePhonePad = 6,
    }

    public class TouchScreenKeyboard
    {
        public static bool hideInput { get; set; }

        /// <summary>
        /// The keyboard opened last, for the host to type into.
        /// </summary>
        public static TouchScreenKeyboard opened { get; private set; }

        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType keyboardType, bool autocorrection, bool multiline, bool secure, bool alert, string textPlaceholder)
        {
            return opened = new TouchScreenKeyboard { text = text, active = true };
        }

        public string text { get; set; }

        public bool active { get; set; }

        public bool done { get; set; }

        public bool wasCanceled { get; set; }
    }
}
