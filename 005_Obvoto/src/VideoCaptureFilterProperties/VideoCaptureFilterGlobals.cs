/*
 * Public constants are copied into each assembly that uses them at compile time, so changing one
 * of these names takes effect only after those callers are rebuilt.
 */
namespace VideoCaptureFilterProperties
{
    public static class VideoCaptureFilterGlobals
    {
        /// <summary>
        /// File names, lower case and without extension, of the host programs that load the filter.
        /// </summary>
        public static class EXECUTABLE_NAMES
        {
            public const string OBS = "obs";
            public const string OBS_MP_32 = "obs32";
            public const string OBS_MP_64 = "obs64";
            /// <summary>
            /// The dot is part of the name: stripping only the last extension of "xsplit.core.exe"
            /// gives this value.
            /// </summary>
            public const string XSPLIT_BC = "xsplit.core";
            public const string XSPLIT_GC = "xsplit.gamecaster";
            public const string TS_GAMESHOW = "gameshow";
            public const string VMIX = "vmix";
            public const string VMIX64 = "vmix64";
            public const string INFINISCENE = "infiniscene";
            /// <summary>
            /// Names may contain spaces, so a match must compare the whole file name.
            /// </summary>
            public const string INFINISCENE_LIVE = "infiniscene live";
            public const string GRAPHEDT = "graphedt";
            public const string GRAPHEDT32 = "graphedt32";
            public const string GRAPHEDT64 = "graphedt64";
            public const string STREAMLABS_OBS = "streamlabs obs";
        }
    }
}
