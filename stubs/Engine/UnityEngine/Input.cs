// Stands in for UnityEngine.Input, Touch, TouchPhase and KeyCode: the player's touches and keys,
// which the host feeds in. The touches stay as the host last set them; key presses, releases and
// typed text last the one frame EngineLoop.Step runs next.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TouchPhase
    {
        Began,
        Stationary,
        Ended,
    }

    public struct Touch
    {
        public Vector2 position { get; set; }

        public TouchPhase phase { get; set; }
    }

    public enum KeyCode
    {
        Backspace = 8,
        Return = 13,
        Escape = 27,
    }

    public static class Input
    {
        private static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        private static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();

        /// <summary>
        /// The touches on the screen; the host sets them.
        /// </summary>
        public static Touch[] touches { get; set; } = new Touch[0];

        /// <summary>
        /// The text typed this frame; the host sets it.
        /// </summary>
        public static string inputString { get; set; } = string.Empty;

        public static bool GetKeyDown(KeyCode key)
        {
            return keysDown.Contains(key);
        }

        public static bool GetKeyUp(KeyCode key)
        {
            return keysUp.Contains(key);
        }

        /// <summary>
        /// The host's part: the key goes down (or up) in the coming frame.
        /// </summary>
        public static void SendKey(KeyCode key, bool down)
        {
            (down ? keysDown : keysUp).Add(key);
        }

        internal static void EndFrame()
        {
            keysDown.Clear();
            keysUp.Clear();
            inputString = string.Empty;
        }
    }
}
