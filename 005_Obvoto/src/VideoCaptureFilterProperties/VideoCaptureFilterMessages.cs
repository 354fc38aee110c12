using System.Runtime.InteropServices;

namespace VideoCaptureFilterProperties
{
    /// <summary>
    /// What the dialog asks of the filter. Each message carries the dialog's current settings.
    /// </summary>
    public enum VIDEO_CAPTURE_FILTER_MESSAGE
    {
        GetCurrentSettings,
        SetCustomProperties,
        ResetToDefaults,
        RefreshMediaTypes,
    }

    public enum VIDEO_CAPTURE_FILTER_SIGNAL_STATE
    {
        NothingAttached,
        IsPresentable,
        ModeChanging,
        IsBlocked,
        NoDisplayDeviceAttached,
        ModeUnknown,
    }

    public enum VIDEO_CAPTURE_FILTER_DEVICE_TYPE
    {
        Invalid,
        Dv,
        HdDx,
        HdPvr,
        LiveGamerVr,
    }

    /// <summary>
    /// The capture devices the filter reports; only the first numAvailableDevices caps are valid.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct VIDEO_CAPTURE_FILTER_DEVICE_LIST
    {
        public int numAvailableDevices;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public VIDEO_CAPTURE_FILTER_DEVICE_CAPS[] caps;
    }
}
