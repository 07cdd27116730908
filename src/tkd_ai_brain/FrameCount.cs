namespace tkd_ai_brain
{
    /// <summary>
    /// A count of frames. Span fills both fields of FrameCountSpan with it.
    /// </summary>
    public struct FrameCount
    {
        public uint Value;
    }
}
