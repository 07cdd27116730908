namespace tkd
{
    /// <summary>
    /// One button of a player as seen by the simulation: held now, and whether this tick pressed or
    /// released it. Reads as true while held.
    /// </summary>
    public struct KeyState
    {
        public readonly bool IsDown;
        public readonly bool WasPressed;
        public readonly bool WasReleased;

        private KeyState(bool down, bool pressed, bool released)
        {
            IsDown = down;
            WasPressed = pressed;
            WasReleased = released;
        }

        public KeyState Update(bool down, int frame)
        {
            return new KeyState(down, down && !IsDown, !down && IsDown);
        }

        public static implicit operator bool(KeyState k)
        {
            return k.IsDown;
        }
    }
}
