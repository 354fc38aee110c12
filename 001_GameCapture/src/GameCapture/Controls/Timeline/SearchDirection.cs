namespace GameCapture.Controls.Timeline
{
    /// <summary>
    /// which direction to search in MoveToNextCut/Snapshot...
    /// </summary>
    public enum SearchDirection
    {
        /// <summary>
        /// Both searches in each direction from the current position.
        /// </summary>
        Forward,
        Backward,
        Both
    }
}
