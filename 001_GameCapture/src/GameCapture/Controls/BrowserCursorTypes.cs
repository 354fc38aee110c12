namespace GameCapture.Controls
{
    /// <summary>
    /// The cursor the embedded browser asks for at the mouse position, as Browser_EventMouseMove
    /// answers it (the order of Chromium Embedded's cursor types).
    /// </summary>
    public enum BrowserCursorTypes
    {
        CT_POINTER = 0,
        CT_CROSS,
        CT_HAND,
        CT_IBEAM,
        CT_WAIT,
        CT_HELP
    }
}
