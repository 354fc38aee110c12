/*
 * Carries dubbing audio settings to native code as a sequential Unicode struct, so field order and
 * fixed string sizes set the unmanaged layout.
 */
using System.Runtime.InteropServices;

namespace Obvoto.VideoCapture
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct VIDEO_CAPTURE_DUBBING_SETTINGS
    {
        /// <summary>
        /// Marshalled inline as a fixed 256-character buffer rather than a pointer.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string EndpointId;

        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string EndpointIdVAD;

        public float InputGainDb;
        public int   AudioDelayMsec;
        public float AttenuationDb;
        public bool  EnableDucking;
        public float DuckingThresholdDb;
        public int   DuckingFadeOutMsec;
        public int   DuckingFadeInMsec;
        public bool  CaptureVirtualAudioDriver;
    }
}
