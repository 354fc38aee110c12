namespace GameCapture
{

    /// <summary>
    /// The edit state enum
    /// </summary>
    public enum StateEdit
    {
        /// <summary>
        /// Invalid state
        /// </summary>
        Invalid = 0x00000000,

        /// <summary>
        /// initialized sidebar
        /// </summary>
        SidebarInitialized = 0x00000001,

        /// <summary>
        /// Library content loaded
        /// </summary>
        LibraryContentLoaded = 0x00000002,

        /// <summary>
        /// Library has clips
        /// </summary>
        LibraryHasClips = 0x00000004,

        /// <summary>
        /// One clip is selected in the library
        /// </summary>
        ClipSelected = 0x00000008,

        /// <summary>
        /// The active clip has opened in the editor
        /// </summary>
        ClipOpened = 0x00000010,

        /// <summary>
        /// The active clip has opened in the editor and playback is active
        /// </summary>
        ClipPlaying = 0x00000020,

        /// <summary>
        /// The active clip is ready in the editor
        /// </summary>
        ClipReady = 0x00000040
    };
}
