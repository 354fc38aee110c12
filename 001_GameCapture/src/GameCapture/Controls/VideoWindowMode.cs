/*
 * Display states for a video window, covering device, format, HDCP and library conditions; Invalid
 * is zero, the default value.
 */
namespace GameCapture.Controls
{
    public enum VideoWindowMode
    {
        Invalid,
        NoDevice,
        DeviceInUse,
        Waiting,
        NoVideo,
        UnsupportedFormat,
        DolbyNotSupported,
        VideoPreview,
        EditOverlays,
        EmptyLibrary,
        NoClipSelected,
        HDCPFailed,
        HDCPNotSupported,
        HDCPScreenCapFound,
        PreviewDisabled,
        Usb3Required
    }
}
