/*
 * Exposes the native video capture library's constants and helpers to C#, with every member
 * forwarding to a matching static call on SwigVideoCaptureApiPINVOKE. The static readonly fields
 * read their native values once, in declaration order, when the type initializes. The properties
 * further down call their native getter again on each access. The string helpers and
 * _IsIdenticalFile share one pattern: call native code, check SWIGPendingException.Pending, and
 * throw the retrieved exception before returning the result. CreateUniqueId, IncreaseUniqueIdBase,
 * the EGCW_TRACK_HAS_ predicates and the properties pass the native result straight back without
 * that check.
 */
namespace Obvoto.VideoCapture {
    /// <summary>
    /// Every member is static and no constructor is declared, so C# supplies a public parameterless
    /// one. An instance created from it carries no state of its own, and all values come from the
    /// native side.
    /// </summary>
    public class SwigVideoCaptureApi {
        /// <summary>
        /// Static readonly initializers run in textual order during type initialization, so each
        /// field is a snapshot taken once; a later change on the native side is not reflected here.
        /// If any of these initializer calls throws, the runtime wraps it in a
        /// TypeInitializationException, and every later use of SwigVideoCaptureApi fails the same
        /// way.
        /// </summary>
        public static readonly int _UP_WINDOWS = SwigVideoCaptureApiPINVOKE._UP_WINDOWS_get();
        /// <summary>
        /// The C# type of each field matches its native getter's return type: int, bool or string.
        /// This class performs no conversion or range check on any of them.
        /// </summary>
        public static readonly int EPL_DEBUG = SwigVideoCaptureApiPINVOKE.EPL_DEBUG_get();
        /// <summary>
        /// The only bool among the readonly fields. Like the others, it is fixed at type
        /// initialization and cannot be changed from C#.
        /// </summary>
        public static readonly bool EGC_TRACK_MEMORY_LEAKS = SwigVideoCaptureApiPINVOKE.EGC_TRACK_MEMORY_LEAKS_get();
        public static readonly int EGC_JSON_INDENT = SwigVideoCaptureApiPINVOKE.EGC_JSON_INDENT_get();
        /// <summary>
        /// String fields hold managed strings returned through marshaling, so comparing them with
        /// == compares their contents, not native addresses.
        /// </summary>
        public static readonly string EGC_JSON_SUFFIX = SwigVideoCaptureApiPINVOKE.EGC_JSON_SUFFIX_get();
        /// <summary>
        /// No literal value for any EGC_JSON_KEY_ field appears in C#. A key can only change if its
        /// native getter returns something different, and the new value is picked up only by a
        /// fresh process, because these fields are read once.
        /// </summary>
        public static readonly string EGC_JSON_KEY_ID = SwigVideoCaptureApiPINVOKE.EGC_JSON_KEY_ID_get();
        public static readonly string EGC_JSON_KEY_NAME = SwigVideoCaptureApiPINVOKE.EGC_JSON_KEY_NAME_get();
        public static readonly string EGC_JSON_KEY_TYPE = SwigVideoCaptureApiPINVOKE.EGC_JSON_KEY_TYPE_get();
        public static readonly string EGC_JSON_KEY_VIDEOTYPE = SwigVideoCaptureApiPINVOKE.EGC_JSON_KEY_VIDEOTYPE_get();
        public static readonly string EGC_JSON_KEY_VERSION = SwigVideoCaptureApiPINVOKE.EGC_JSON_KEY_VERSION_get();
        /// <summary>
        /// EGC_JSON_KEY_ITEMS and EGC_JSON_KEY_NUM_ITEMS are separate reads; nothing here ties one
        /// value to the other.
        /// </summary>
        public static readonly string EGC_JSON_KEY_ITEMS = SwigVideoCaptureApiPINVOKE.EGC_JSON_KEY_ITEMS_get();
        public static readonly string EGC_JSON_KEY_NUM_ITEMS = SwigVideoCaptureApiPINVOKE.EGC_JSON_KEY_NUM_ITEMS_get();
        public static readonly string EGC_JSON_KEY_LOCK_SIZE = SwigVideoCaptureApiPINVOKE.EGC_JSON_KEY_LOCK_SIZE_get();
        public static readonly string EGC_JSON_KEY_POSITION = SwigVideoCaptureApiPINVOKE.EGC_JSON_KEY_POSITION_get();
        public static readonly string EGC_JSON_KEY_SIZE = SwigVideoCaptureApiPINVOKE.EGC_JSON_KEY_SIZE_get();
        public static readonly string EGC_JSON_KEY_WIDTH = SwigVideoCaptureApiPINVOKE.EGC_JSON_KEY_WIDTH_get();
        public static readonly string EGC_JSON_KEY_HEIGHT = SwigVideoCaptureApiPINVOKE.EGC_JSON_KEY_HEIGHT_get();
        /// <summary>
        /// Each VIDEOTYPE value is a separate native read. Nothing here checks that they differ, so
        /// two equal native values would be indistinguishable when compared.
        /// </summary>
        public static readonly string EGC_JSON_KEY_VIDEOTYPE_GAME = SwigVideoCaptureApiPINVOKE.EGC_JSON_KEY_VIDEOTYPE_GAME_get();
        public static readonly string EGC_JSON_KEY_VIDEOTYPE_WEBCAM = SwigVideoCaptureApiPINVOKE.EGC_JSON_KEY_VIDEOTYPE_WEBCAM_get();
        public static readonly string EGC_JSON_KEY_VIDEOTYPE_BROWSER = SwigVideoCaptureApiPINVOKE.EGC_JSON_KEY_VIDEOTYPE_BROWSER_get();
        public static readonly string EGC_JSON_KEY_VIDEOTYPE_BROWSER_TEXT_STATIC = SwigVideoCaptureApiPINVOKE.EGC_JSON_KEY_VIDEOTYPE_BROWSER_TEXT_STATIC_get();
        public static readonly string EGC_JSON_KEY_VIDEOTYPE_BROWSER_TEXT_DYNAMIC = SwigVideoCaptureApiPINVOKE.EGC_JSON_KEY_VIDEOTYPE_BROWSER_TEXT_DYNAMIC_get();
        public static readonly string EGC_JSON_KEY_VIDEOTYPE_BROWSER_VIDEO = SwigVideoCaptureApiPINVOKE.EGC_JSON_KEY_VIDEOTYPE_BROWSER_VIDEO_get();
        public static readonly string EGC_JSON_KEY_VIDEOTYPE_BROWSER_CUSTOM_HTML = SwigVideoCaptureApiPINVOKE.EGC_JSON_KEY_VIDEOTYPE_BROWSER_CUSTOM_HTML_get();
        public static readonly string EGC_JSON_KEY_VIDEOTYPE_SCREENRECORDING_SCREEN = SwigVideoCaptureApiPINVOKE.EGC_JSON_KEY_VIDEOTYPE_SCREENRECORDING_SCREEN_get();
        public static readonly string EGC_JSON_KEY_VIDEOTYPE_SCREENRECORDING_WINDOW = SwigVideoCaptureApiPINVOKE.EGC_JSON_KEY_VIDEOTYPE_SCREENRECORDING_WINDOW_get();
        /// <summary>
        /// The CUSTOM_SOURCE fields follow the same one-time read; their grouping exists only in
        /// their names, with no structure linking them in C#.
        /// </summary>
        public static readonly string EGC_JSON_KEY_CUSTOM_SOURCE = SwigVideoCaptureApiPINVOKE.EGC_JSON_KEY_CUSTOM_SOURCE_get();
        public static readonly string EGC_JSON_KEY_CUSTOM_SOURCE_PATH = SwigVideoCaptureApiPINVOKE.EGC_JSON_KEY_CUSTOM_SOURCE_PATH_get();
        public static readonly string EGC_JSON_KEY_CUSTOM_SOURCE_TEXTFORMAT = SwigVideoCaptureApiPINVOKE.EGC_JSON_KEY_CUSTOM_SOURCE_TEXTFORMAT_get();
        public static readonly string EGC_JSON_KEY_CUSTOM_SOURCE_LOOP = SwigVideoCaptureApiPINVOKE.EGC_JSON_KEY_CUSTOM_SOURCE_LOOP_get();
        public static readonly string EGC_JSON_KEY_CUSTOM_SOURCE_DATA = SwigVideoCaptureApiPINVOKE.EGC_JSON_KEY_CUSTOM_SOURCE_DATA_get();
        public static readonly string EGC_JSON_KEY_CUSTOM_SOURCE_AUTOSCALING = SwigVideoCaptureApiPINVOKE.EGC_JSON_KEY_CUSTOM_SOURCE_AUTOSCALING_get();
        /// <summary>
        /// The EGCW_ prefix changes nothing about how these fields load: they are read in order
        /// with the EGC_ fields during the same type initialization.
        /// </summary>
        public static readonly string EGCW_JSON_REQUIREMENTS_IMAGEOVERLAY = SwigVideoCaptureApiPINVOKE.EGCW_JSON_REQUIREMENTS_IMAGEOVERLAY_get();
        public static readonly string EGCW_JSON_REQUIREMENTS_WEBCAMOVERLAY = SwigVideoCaptureApiPINVOKE.EGCW_JSON_REQUIREMENTS_WEBCAMOVERLAY_get();
        public static readonly string EGCW_JSON_REQUIREMENTS_WEBPAGEOVERLAY = SwigVideoCaptureApiPINVOKE.EGCW_JSON_REQUIREMENTS_WEBPAGEOVERLAY_get();
        public static readonly string EGCW_JSON_REQUIREMENTS_GAMEVIDEOOVERLAY = SwigVideoCaptureApiPINVOKE.EGCW_JSON_REQUIREMENTS_GAMEVIDEOOVERLAY_get();
        public static readonly string EGCW_JSON_REQUIREMENTS_OPACITY = SwigVideoCaptureApiPINVOKE.EGCW_JSON_REQUIREMENTS_OPACITY_get();
        public static readonly string EGCW_JSON_REQUIREMENTS_CHROMAKEY = SwigVideoCaptureApiPINVOKE.EGCW_JSON_REQUIREMENTS_CHROMAKEY_get();
        public static readonly string EGCW_JSON_REQUIREMENTS_CROP = SwigVideoCaptureApiPINVOKE.EGCW_JSON_REQUIREMENTS_CROP_get();
        public static readonly string EGCW_JSON_REQUIREMENTS_WINDOWSONLY = SwigVideoCaptureApiPINVOKE.EGCW_JSON_REQUIREMENTS_WINDOWSONLY_get();
        public static readonly string EGCW_JSON_REQUIREMENTS_MACONLY = SwigVideoCaptureApiPINVOKE.EGCW_JSON_REQUIREMENTS_MACONLY_get();
        /// <summary>
        /// The HTML_OVERLAYS_PARAMETERS_KEY_ fields and the VALUE_ fields after them are
        /// independent strings. Which key pairs with which value is not expressed in this class.
        /// </summary>
        public static readonly string EGC_HTML_OVERLAYS_PARAMETERS_KEY_OVERLAYID = SwigVideoCaptureApiPINVOKE.EGC_HTML_OVERLAYS_PARAMETERS_KEY_OVERLAYID_get();
        public static readonly string EGC_HTML_OVERLAYS_PARAMETERS_KEY_FILETYPE = SwigVideoCaptureApiPINVOKE.EGC_HTML_OVERLAYS_PARAMETERS_KEY_FILETYPE_get();
        public static readonly string EGC_HTML_OVERLAYS_PARAMETERS_KEY_SCENEID = SwigVideoCaptureApiPINVOKE.EGC_HTML_OVERLAYS_PARAMETERS_KEY_SCENEID_get();
        public static readonly string EGC_HTML_OVERLAYS_PARAMETERS_KEY_FILENAME = SwigVideoCaptureApiPINVOKE.EGC_HTML_OVERLAYS_PARAMETERS_KEY_FILENAME_get();
        public static readonly string EGC_HTML_OVERLAYS_PARAMETERS_KEY_LANGUAGE = SwigVideoCaptureApiPINVOKE.EGC_HTML_OVERLAYS_PARAMETERS_KEY_LANGUAGE_get();
        public static readonly string EGC_HTML_OVERLAYS_PARAMETERS_VALUE_SCENE = SwigVideoCaptureApiPINVOKE.EGC_HTML_OVERLAYS_PARAMETERS_VALUE_SCENE_get();
        public static readonly string EGC_HTML_OVERLAYS_PARAMETERS_VALUE_TIMELINE = SwigVideoCaptureApiPINVOKE.EGC_HTML_OVERLAYS_PARAMETERS_VALUE_TIMELINE_get();
        /// <summary>
        /// The EGC_OVL_KEY_ strings continue the same pattern. Any colour channel appears as four
        /// separate string keys (R, G, B, A) rather than one combined value.
        /// </summary>
        public static readonly string EGC_OVL_KEY_BITSPERPIXEL = SwigVideoCaptureApiPINVOKE.EGC_OVL_KEY_BITSPERPIXEL_get();
        public static readonly string EGC_OVL_KEY_FOURCC = SwigVideoCaptureApiPINVOKE.EGC_OVL_KEY_FOURCC_get();
        public static readonly string EGC_OVL_KEY_ORG_SIZE = SwigVideoCaptureApiPINVOKE.EGC_OVL_KEY_ORG_SIZE_get();
        public static readonly string EGC_OVL_KEY_SIZE_LOCKED = SwigVideoCaptureApiPINVOKE.EGC_OVL_KEY_SIZE_LOCKED_get();
        public static readonly string EGC_OVL_KEY_PATH = SwigVideoCaptureApiPINVOKE.EGC_OVL_KEY_PATH_get();
        public static readonly string EGC_OVL_KEY_WEBCAM_ID = SwigVideoCaptureApiPINVOKE.EGC_OVL_KEY_WEBCAM_ID_get();
        public static readonly string EGC_OVL_KEY_FPS = SwigVideoCaptureApiPINVOKE.EGC_OVL_KEY_FPS_get();
        public static readonly string EGC_OVL_KEY_BACKGROUND_R = SwigVideoCaptureApiPINVOKE.EGC_OVL_KEY_BACKGROUND_R_get();
        public static readonly string EGC_OVL_KEY_BACKGROUND_G = SwigVideoCaptureApiPINVOKE.EGC_OVL_KEY_BACKGROUND_G_get();
        public static readonly string EGC_OVL_KEY_BACKGROUND_B = SwigVideoCaptureApiPINVOKE.EGC_OVL_KEY_BACKGROUND_B_get();
        public static readonly string EGC_OVL_KEY_BACKGROUND_A = SwigVideoCaptureApiPINVOKE.EGC_OVL_KEY_BACKGROUND_A_get();
        public static readonly string EGC_OVL_KEY_SOURCE = SwigVideoCaptureApiPINVOKE.EGC_OVL_KEY_SOURCE_get();
        public static readonly string EGC_OVL_KEY_Z_ORDER = SwigVideoCaptureApiPINVOKE.EGC_OVL_KEY_Z_ORDER_get();
        public static readonly string EGC_OVL_KEY_ASPECTRATIO = SwigVideoCaptureApiPINVOKE.EGC_OVL_KEY_ASPECTRATIO_get();
        public static readonly string EGC_OVL_KEY_ORIGINAL_ASPECTRATIO = SwigVideoCaptureApiPINVOKE.EGC_OVL_KEY_ORIGINAL_ASPECTRATIO_get();
        public static readonly string EGC_OVL_KEY_FRIENDLY_NAME = SwigVideoCaptureApiPINVOKE.EGC_OVL_KEY_FRIENDLY_NAME_get();
        public static readonly string EGC_OVL_KEY_CROPPING = SwigVideoCaptureApiPINVOKE.EGC_OVL_KEY_CROPPING_get();
        public static readonly string EGC_OVL_KEY_TRANSPARENCY = SwigVideoCaptureApiPINVOKE.EGC_OVL_KEY_TRANSPARENCY_get();
        public static readonly string EGC_OVL_KEY_USE_CHROMA_KEY = SwigVideoCaptureApiPINVOKE.EGC_OVL_KEY_USE_CHROMA_KEY_get();
        /// <summary>
        /// The chroma key channels come as three separate keys with no alpha counterpart, unlike
        /// the BACKGROUND_ set above.
        /// </summary>
        public static readonly string EGC_OVL_KEY_CHROMAKEY_R = SwigVideoCaptureApiPINVOKE.EGC_OVL_KEY_CHROMAKEY_R_get();
        public static readonly string EGC_OVL_KEY_CHROMAKEY_G = SwigVideoCaptureApiPINVOKE.EGC_OVL_KEY_CHROMAKEY_G_get();
        public static readonly string EGC_OVL_KEY_CHROMAKEY_B = SwigVideoCaptureApiPINVOKE.EGC_OVL_KEY_CHROMAKEY_B_get();
        public static readonly string EGC_OVL_KEY_CHROMA_TOLERANCE = SwigVideoCaptureApiPINVOKE.EGC_OVL_KEY_CHROMA_TOLERANCE_get();
        public static readonly string EGC_OVL_KEY_CHROMA_FEATHER = SwigVideoCaptureApiPINVOKE.EGC_OVL_KEY_CHROMA_FEATHER_get();
        public static readonly string EGC_OVL_KEY_CHROMACORRECT = SwigVideoCaptureApiPINVOKE.EGC_OVL_KEY_CHROMACORRECT_get();
        public static readonly string EGC_OVL_KEY_DELTACSCALE = SwigVideoCaptureApiPINVOKE.EGC_OVL_KEY_DELTACSCALE_get();
        public static readonly string EGC_OVL_KEY_TIMESTAMP = SwigVideoCaptureApiPINVOKE.EGC_OVL_KEY_TIMESTAMP_get();
        public static readonly string EGC_OVL_KEY_EVENT = SwigVideoCaptureApiPINVOKE.EGC_OVL_KEY_EVENT_get();
        /// <summary>
        /// An int rather than a string, so it can be compared numerically against a version number
        /// read elsewhere. Like the other fields, it is fixed at type initialization.
        /// </summary>
        public static readonly int EGC_OVL_FILE_FORMAT_VERSION = SwigVideoCaptureApiPINVOKE.EGC_OVL_FILE_FORMAT_VERSION_get();
        /// <summary>
        /// This field and the next are ints rather than bools, so callers test them against zero or
        /// another int, not as booleans.
        /// </summary>
        public static readonly int OVL_USE_MUTEX_IN_OVERLAY_SET = SwigVideoCaptureApiPINVOKE.OVL_USE_MUTEX_IN_OVERLAY_SET_get();
        public static readonly int OVL_SUPPORT_SET_OVERLAY_MANAGER_INSTANCE = SwigVideoCaptureApiPINVOKE.OVL_SUPPORT_SET_OVERLAY_MANAGER_INSTANCE_get();
        /// <summary>
        /// An int copied unchanged from native code. Its encoding is defined there, and this class
        /// does not split it into channels.
        /// </summary>
        public static readonly int EGCOVL_DEFAULT_CHROMA_KEY_COLOR = SwigVideoCaptureApiPINVOKE.EGCOVL_DEFAULT_CHROMA_KEY_COLOR_get();
        public static readonly string DEFAULT_OVERLAY_NAME = SwigVideoCaptureApiPINVOKE.DEFAULT_OVERLAY_NAME_get();
        public static readonly string DEFAULT_OVERLAYSET_NAME = SwigVideoCaptureApiPINVOKE.DEFAULT_OVERLAYSET_NAME_get();
        public static readonly string EGC_OVL_SCENE_FILE = SwigVideoCaptureApiPINVOKE.EGC_OVL_SCENE_FILE_get();
        public static readonly string EGC_OVL_SCENE_FILE_PNG = SwigVideoCaptureApiPINVOKE.EGC_OVL_SCENE_FILE_PNG_get();
        public static readonly string EGC_OVL_IMAGE_CACHE_FOLDER = SwigVideoCaptureApiPINVOKE.EGC_OVL_IMAGE_CACHE_FOLDER_get();
        public static readonly string EGC_OVL_OVERLAYS_FILE = SwigVideoCaptureApiPINVOKE.EGC_OVL_OVERLAYS_FILE_get();
        public static readonly string EGC_OVL_OVERLAY_EVENTS_FILE = SwigVideoCaptureApiPINVOKE.EGC_OVL_OVERLAY_EVENTS_FILE_get();
        public static readonly string EGC_GAME_VIDEO_WEBCAM_ID = SwigVideoCaptureApiPINVOKE.EGC_GAME_VIDEO_WEBCAM_ID_get();
        /// <summary>
        /// Read as an int once, so a stream id can be checked against this field instead of a
        /// hardcoded number.
        /// </summary>
        public static readonly int EGC_OVERLAY_STREAMID_INVALID = SwigVideoCaptureApiPINVOKE.EGC_OVERLAY_STREAMID_INVALID_get();
        /// <summary>
        /// A plain int snapshot; nothing in this class compares it with an actual overlay count.
        /// </summary>
        public static readonly int MIN_NUM_OVERLAYS_FOR_MIXING = SwigVideoCaptureApiPINVOKE.MIN_NUM_OVERLAYS_FOR_MIXING_get();
        /// <summary>
        /// The four ZORDER_ ints are independent reads. This class enforces no ordering among them,
        /// so any comparison of z-orders relies entirely on the native values.
        /// </summary>
        public static readonly int ZORDER_UNINITIALIZED = SwigVideoCaptureApiPINVOKE.ZORDER_UNINITIALIZED_get();
        public static readonly int ZORDER_CANVAS = SwigVideoCaptureApiPINVOKE.ZORDER_CANVAS_get();
        public static readonly int ZORDER_GAME = SwigVideoCaptureApiPINVOKE.ZORDER_GAME_get();
        public static readonly int ZORDER_OTHER = SwigVideoCaptureApiPINVOKE.ZORDER_OTHER_get();
        /// <summary>
        /// The CUSTOMTEMPLATE fields follow the same one-time read as every other readonly string;
        /// their nesting exists only in their names.
        /// </summary>
        public static readonly string EGC_JSON_KEY_CUSTOM_CUSTOMTEMPLATE_NAME = SwigVideoCaptureApiPINVOKE.EGC_JSON_KEY_CUSTOM_CUSTOMTEMPLATE_NAME_get();
        public static readonly string EGC_JSON_KEY_CUSTOM_CUSTOMTEMPLATE_PARAMETERS = SwigVideoCaptureApiPINVOKE.EGC_JSON_KEY_CUSTOM_CUSTOMTEMPLATE_PARAMETERS_get();
        public static readonly string EGC_JSON_KEY_CUSTOM_CUSTOMTEMPLATE_DESCRIPTION = SwigVideoCaptureApiPINVOKE.EGC_JSON_KEY_CUSTOM_CUSTOMTEMPLATE_DESCRIPTION_get();
        public static readonly string EGC_JSON_KEY_CUSTOM_CUSTOMTEMPLATE_PARAMETER_TYPE = SwigVideoCaptureApiPINVOKE.EGC_JSON_KEY_CUSTOM_CUSTOMTEMPLATE_PARAMETER_TYPE_get();
        public static readonly string EGC_JSON_KEY_CUSTOM_CUSTOMTEMPLATE_PARAMETER_NAME = SwigVideoCaptureApiPINVOKE.EGC_JSON_KEY_CUSTOM_CUSTOMTEMPLATE_PARAMETER_NAME_get();
        public static readonly string EGC_JSON_KEY_CUSTOM_CUSTOMTEMPLATE_PARAMETER_DEFAULTVALUE = SwigVideoCaptureApiPINVOKE.EGC_JSON_KEY_CUSTOM_CUSTOMTEMPLATE_PARAMETER_DEFAULTVALUE_get();
        public static readonly string EGC_JSON_KEY_CUSTOM_CUSTOMTEMPLATE_PARAMETER_MINVALUE = SwigVideoCaptureApiPINVOKE.EGC_JSON_KEY_CUSTOM_CUSTOMTEMPLATE_PARAMETER_MINVALUE_get();
        public static readonly string EGC_JSON_KEY_CUSTOM_CUSTOMTEMPLATE_PARAMETER_MAXVALUE = SwigVideoCaptureApiPINVOKE.EGC_JSON_KEY_CUSTOM_CUSTOMTEMPLATE_PARAMETER_MAXVALUE_get();
        public static readonly string EGC_JSON_KEY_CUSTOM_CUSTOMTEMPLATE_PARAMETER_UI = SwigVideoCaptureApiPINVOKE.EGC_JSON_KEY_CUSTOM_CUSTOMTEMPLATE_PARAMETER_UI_get();
        public static readonly string EGC_JSON_KEY_CUSTOM_CUSTOMTEMPLATE_UI_TYPE = SwigVideoCaptureApiPINVOKE.EGC_JSON_KEY_CUSTOM_CUSTOMTEMPLATE_UI_TYPE_get();
        public static readonly string EGC_JSON_KEY_CUSTOM_CUSTOMTEMPLATE_UI_LABEL = SwigVideoCaptureApiPINVOKE.EGC_JSON_KEY_CUSTOM_CUSTOMTEMPLATE_UI_LABEL_get();
        /// <summary>
        /// The UI_SETTINGS_ keys are flat strings; no grouping or validation of them happens in
        /// this class.
        /// </summary>
        public static readonly string EGC_JSON_KEY_CUSTOM_CUSTOMTEMPLATE_UI_SETTINGS_ENTRIES = SwigVideoCaptureApiPINVOKE.EGC_JSON_KEY_CUSTOM_CUSTOMTEMPLATE_UI_SETTINGS_ENTRIES_get();
        public static readonly string EGC_JSON_KEY_CUSTOM_CUSTOMTEMPLATE_UI_SETTINGS_FILEEXTENSIONS = SwigVideoCaptureApiPINVOKE.EGC_JSON_KEY_CUSTOM_CUSTOMTEMPLATE_UI_SETTINGS_FILEEXTENSIONS_get();
        public static readonly string EGC_JSON_KEY_CUSTOM_CUSTOMTEMPLATE_UI_SETTINGS_FOLDERSONLY = SwigVideoCaptureApiPINVOKE.EGC_JSON_KEY_CUSTOM_CUSTOMTEMPLATE_UI_SETTINGS_FOLDERSONLY_get();
        public static readonly string EGC_JSON_KEY_CUSTOM_CUSTOMTEMPLATE_UI_SETTINGS_STEPSIZE = SwigVideoCaptureApiPINVOKE.EGC_JSON_KEY_CUSTOM_CUSTOMTEMPLATE_UI_SETTINGS_STEPSIZE_get();
        public static readonly string EGC_JSON_KEY_CUSTOM_CUSTOMTEMPLATE_UI_SETTINGS_READONLY = SwigVideoCaptureApiPINVOKE.EGC_JSON_KEY_CUSTOM_CUSTOMTEMPLATE_UI_SETTINGS_READONLY_get();
        public static readonly string EGC_JSON_KEY_CUSTOM_CUSTOMTEMPLATE_UI_SETTINGS_NUMERICONLY = SwigVideoCaptureApiPINVOKE.EGC_JSON_KEY_CUSTOM_CUSTOMTEMPLATE_UI_SETTINGS_NUMERICONLY_get();
        public static readonly string EGC_JSON_KEY_CUSTOM_CUSTOMTEMPLATE_UI_SETTINGS_LEFTLABEL = SwigVideoCaptureApiPINVOKE.EGC_JSON_KEY_CUSTOM_CUSTOMTEMPLATE_UI_SETTINGS_LEFTLABEL_get();
        public static readonly string EGC_JSON_KEY_CUSTOM_CUSTOMTEMPLATE_UI_SETTINGS_CENTERLABEL = SwigVideoCaptureApiPINVOKE.EGC_JSON_KEY_CUSTOM_CUSTOMTEMPLATE_UI_SETTINGS_CENTERLABEL_get();
        public static readonly string EGC_JSON_KEY_CUSTOM_CUSTOMTEMPLATE_UI_SETTINGS_RIGHTLABEL = SwigVideoCaptureApiPINVOKE.EGC_JSON_KEY_CUSTOM_CUSTOMTEMPLATE_UI_SETTINGS_RIGHTLABEL_get();
        /// <summary>
        /// A string snapshot like the others. This class only stores it and never opens or parses
        /// it.
        /// </summary>
        public static readonly string EGC_US_CONFIG_URL = SwigVideoCaptureApiPINVOKE.EGC_US_CONFIG_URL_get();
        /// <summary>
        /// The ES_VIDEO_CODEC_USAGE_ strings form one group that ends in UNKNOWN. These are the
        /// last readonly fields, so they are the last values read during type initialization.
        /// </summary>
        public static readonly string ES_VIDEO_CODEC_USAGE_PREVIEW = SwigVideoCaptureApiPINVOKE.ES_VIDEO_CODEC_USAGE_PREVIEW_get();
        public static readonly string ES_VIDEO_CODEC_USAGE_TIMESHIFT = SwigVideoCaptureApiPINVOKE.ES_VIDEO_CODEC_USAGE_TIMESHIFT_get();
        public static readonly string ES_VIDEO_CODEC_USAGE_PLAYBACK = SwigVideoCaptureApiPINVOKE.ES_VIDEO_CODEC_USAGE_PLAYBACK_get();
        public static readonly string ES_VIDEO_CODEC_USAGE_EXPORT = SwigVideoCaptureApiPINVOKE.ES_VIDEO_CODEC_USAGE_EXPORT_get();
        public static readonly string ES_VIDEO_CODEC_USAGE_STREAMING = SwigVideoCaptureApiPINVOKE.ES_VIDEO_CODEC_USAGE_STREAMING_get();
        public static readonly string ES_VIDEO_CODEC_USAGE_THUMBNAILS = SwigVideoCaptureApiPINVOKE.ES_VIDEO_CODEC_USAGE_THUMBNAILS_get();
        public static readonly string ES_VIDEO_CODEC_USAGE_UNKNOWN = SwigVideoCaptureApiPINVOKE.ES_VIDEO_CODEC_USAGE_UNKNOWN_get();
        /// <summary>
        /// Marshals inString to native code and receives a new managed string back. The caller's
        /// string is never modified, because .NET strings are immutable.
        /// </summary>
        public static string _StringToLower(string inString) {
          string ret = SwigVideoCaptureApiPINVOKE._StringToLower(inString);
          // Errors raised during the native call are recorded in SWIGPendingException instead of
          // being returned. Checking right after the call and throwing the retrieved exception
          // means a caller never receives ret from a failed call.
          if (SwigVideoCaptureApiPINVOKE.SWIGPendingException.Pending) throw SwigVideoCaptureApiPINVOKE.SWIGPendingException.Retrieve();
          return ret;
        }

        /// <summary>
        /// Each SplitOString overload calls its own native entry point (__SWIG_0, __SWIG_1,
        /// __SWIG_2). Dropping a trailing argument therefore selects a different native function,
        /// and that function receives no value for the omitted parameter.
        /// </summary>
        public static SWIGTYPE_p_std__vectorT_std__string_t SplitOString(string inString, bool inTransformToLowerCase, char inSeparator) {
          // The wrapper is built around the pointer the native call returns. The true argument
          // gives it ownership of that native vector, following the SWIG convention for returned
          // objects, so the vector's lifetime follows the wrapper.
          SWIGTYPE_p_std__vectorT_std__string_t ret = new SWIGTYPE_p_std__vectorT_std__string_t(SwigVideoCaptureApiPINVOKE.SplitOString__SWIG_0(inString, inTransformToLowerCase, inSeparator), true);
          if (SwigVideoCaptureApiPINVOKE.SWIGPendingException.Pending) throw SwigVideoCaptureApiPINVOKE.SWIGPendingException.Retrieve();
          return ret;
        }

        /// <summary>
        /// Passes no separator, leaving that choice to the native overload. For example,
        /// SplitOString(s, true) and SplitOString(s, true, c) reach different native functions,
        /// even if c happens to match what the shorter one uses.
        /// </summary>
        public static SWIGTYPE_p_std__vectorT_std__string_t SplitOString(string inString, bool inTransformToLowerCase) {
          SWIGTYPE_p_std__vectorT_std__string_t ret = new SWIGTYPE_p_std__vectorT_std__string_t(SwigVideoCaptureApiPINVOKE.SplitOString__SWIG_1(inString, inTransformToLowerCase), true);
          if (SwigVideoCaptureApiPINVOKE.SWIGPendingException.Pending) throw SwigVideoCaptureApiPINVOKE.SWIGPendingException.Retrieve();
          return ret;
        }

        /// <summary>
        /// The one-argument form leaves both the lowercasing choice and the separator to the native
        /// overload.
        /// </summary>
        public static SWIGTYPE_p_std__vectorT_std__string_t SplitOString(string inString) {
          SWIGTYPE_p_std__vectorT_std__string_t ret = new SWIGTYPE_p_std__vectorT_std__string_t(SwigVideoCaptureApiPINVOKE.SplitOString__SWIG_2(inString), true);
          if (SwigVideoCaptureApiPINVOKE.SWIGPendingException.Pending) throw SwigVideoCaptureApiPINVOKE.SWIGPendingException.Retrieve();
          return ret;
        }

        /// <summary>
        /// Same overload layout, ownership flag and pending-exception check as SplitOString. The
        /// only difference in this class is which native functions are called, so any difference in
        /// output comes from native code.
        /// </summary>
        public static SWIGTYPE_p_std__vectorT_std__string_t SplitString(string inString, bool inTransformToLowerCase, char inSeparator) {
          SWIGTYPE_p_std__vectorT_std__string_t ret = new SWIGTYPE_p_std__vectorT_std__string_t(SwigVideoCaptureApiPINVOKE.SplitString__SWIG_0(inString, inTransformToLowerCase, inSeparator), true);
          if (SwigVideoCaptureApiPINVOKE.SWIGPendingException.Pending) throw SwigVideoCaptureApiPINVOKE.SWIGPendingException.Retrieve();
          return ret;
        }

        /// <summary>
        /// Two-argument form: the separator is not passed, so the native overload decides it.
        /// </summary>
        public static SWIGTYPE_p_std__vectorT_std__string_t SplitString(string inString, bool inTransformToLowerCase) {
          SWIGTYPE_p_std__vectorT_std__string_t ret = new SWIGTYPE_p_std__vectorT_std__string_t(SwigVideoCaptureApiPINVOKE.SplitString__SWIG_1(inString, inTransformToLowerCase), true);
          if (SwigVideoCaptureApiPINVOKE.SWIGPendingException.Pending) throw SwigVideoCaptureApiPINVOKE.SWIGPendingException.Retrieve();
          return ret;
        }

        /// <summary>
        /// One-argument form: neither the lowercasing flag nor the separator is passed.
        /// </summary>
        public static SWIGTYPE_p_std__vectorT_std__string_t SplitString(string inString) {
          SWIGTYPE_p_std__vectorT_std__string_t ret = new SWIGTYPE_p_std__vectorT_std__string_t(SwigVideoCaptureApiPINVOKE.SplitString__SWIG_2(inString), true);
          if (SwigVideoCaptureApiPINVOKE.SWIGPendingException.Pending) throw SwigVideoCaptureApiPINVOKE.SWIGPendingException.Retrieve();
          return ret;
        }

        /// <summary>
        /// Returns a new managed string from native code. As with _StringToLower, a pending native
        /// error is thrown before the result is returned.
        /// </summary>
        public static string TrimString(string inString) {
          string ret = SwigVideoCaptureApiPINVOKE.TrimString(inString);
          if (SwigVideoCaptureApiPINVOKE.SWIGPendingException.Pending) throw SwigVideoCaptureApiPINVOKE.SWIGPendingException.Retrieve();
          return ret;
        }

        /// <summary>
        /// Passes both paths unchanged; this wrapper does no path normalization, so two spellings
        /// of one path reach native code as different strings. A native error surfaces as a thrown
        /// exception, not as a false result.
        /// </summary>
        public static bool _IsIdenticalFile(string inFile1, string inFile2) {
          bool ret = SwigVideoCaptureApiPINVOKE._IsIdenticalFile(inFile1, inFile2);
          if (SwigVideoCaptureApiPINVOKE.SWIGPendingException.Pending) throw SwigVideoCaptureApiPINVOKE.SWIGPendingException.Retrieve();
          return ret;
        }

        /// <summary>
        /// A property rather than a readonly field, so its getter calls native code on every read
        /// instead of once during type initialization. The value is never cached on the C# side.
        /// </summary>
        public static uint EGC_OVL_ID_INVALID {
          get {
            return SwigVideoCaptureApiPINVOKE.EGC_OVL_ID_INVALID_get();
          } 
        }

        /// <summary>
        /// Returns the native id directly, with no pending-exception check. Nothing here compares
        /// the result against EGC_OVL_ID_INVALID.
        /// </summary>
        public static uint CreateUniqueId() {
          return SwigVideoCaptureApiPINVOKE.CreateUniqueId();
        }

        /// <summary>
        /// Forwards inNewMin unvalidated and returns nothing, so the caller gets no indication of
        /// whether the native base actually moved. How a value below the current base is handled is
        /// decided natively.
        /// </summary>
        public static void IncreaseUniqueIdBase(uint inNewMin) {
          SwigVideoCaptureApiPINVOKE.IncreaseUniqueIdBase(inNewMin);
        }

        /// <summary>
        /// An int property read fresh on each access; how it compares to real quality settings is
        /// left to the caller.
        /// </summary>
        public static int ES_VIDEO_ENCODER_QUALITY_NOT_SET {
          get {
            return SwigVideoCaptureApiPINVOKE.ES_VIDEO_ENCODER_QUALITY_NOT_SET_get();
          } 
        }

        /// <summary>
        /// The EGCW_AUDIO_TRACK_ values are uint properties read fresh on each access.
        /// </summary>
        public static uint EGCW_AUDIO_TRACK_INVALID {
          get {
            return SwigVideoCaptureApiPINVOKE.EGCW_AUDIO_TRACK_INVALID_get();
          } 
        }

        /// <summary>
        /// Single-track value. The combined names further down are separate native reads and are
        /// not built here from the single-track ones.
        /// </summary>
        public static uint EGCW_AUDIO_TRACK_GAME {
          get {
            return SwigVideoCaptureApiPINVOKE.EGCW_AUDIO_TRACK_GAME_get();
          } 
        }

        public static uint EGCW_AUDIO_TRACK_MIC {
          get {
            return SwigVideoCaptureApiPINVOKE.EGCW_AUDIO_TRACK_MIC_get();
          } 
        }

        public static uint EGCW_AUDIO_TRACK_SC {
          get {
            return SwigVideoCaptureApiPINVOKE.EGCW_AUDIO_TRACK_SC_get();
          } 
        }

        public static uint EGCW_AUDIO_TRACK_OVL {
          get {
            return SwigVideoCaptureApiPINVOKE.EGCW_AUDIO_TRACK_OVL_get();
          } 
        }

        public static uint EGCW_AUDIO_TRACK_MIX_CONFIG {
          get {
            return SwigVideoCaptureApiPINVOKE.EGCW_AUDIO_TRACK_MIX_CONFIG_get();
          } 
        }

        /// <summary>
        /// A combined track value read directly from native code. This class does not derive it
        /// from EGCW_AUDIO_TRACK_GAME, _MIC, _SC or _OVL, so it need not equal any combination
        /// computed in C#.
        /// </summary>
        public static uint EGCW_AUDIO_TRACK_GAME_MIC_SC_OVL {
          get {
            return SwigVideoCaptureApiPINVOKE.EGCW_AUDIO_TRACK_GAME_MIC_SC_OVL_get();
          } 
        }

        public static uint EGCW_AUDIO_TRACK_GAME_MIC_SC {
          get {
            return SwigVideoCaptureApiPINVOKE.EGCW_AUDIO_TRACK_GAME_MIC_SC_get();
          } 
        }

        public static uint EGCW_AUDIO_TRACK_GAME_MIC_OVL {
          get {
            return SwigVideoCaptureApiPINVOKE.EGCW_AUDIO_TRACK_GAME_MIC_OVL_get();
          } 
        }

        public static uint EGCW_AUDIO_TRACK_GAME_MIC {
          get {
            return SwigVideoCaptureApiPINVOKE.EGCW_AUDIO_TRACK_GAME_MIC_get();
          } 
        }

        /// <summary>
        /// Like the other combined names, read as a standalone uint on every access.
        /// </summary>
        public static uint EGCW_AUDIO_TRACK_GAME_SC_OVL {
          get {
            return SwigVideoCaptureApiPINVOKE.EGCW_AUDIO_TRACK_GAME_SC_OVL_get();
          } 
        }

        public static uint EGCW_AUDIO_TRACK_GAME_SC {
          get {
            return SwigVideoCaptureApiPINVOKE.EGCW_AUDIO_TRACK_GAME_SC_get();
          } 
        }

        public static uint EGCW_AUDIO_TRACK_GAME_OVL {
          get {
            return SwigVideoCaptureApiPINVOKE.EGCW_AUDIO_TRACK_GAME_OVL_get();
          } 
        }

        /// <summary>
        /// Passes trackMask unchanged to a native predicate, and the test itself happens there. A
        /// mask such as EGCW_AUDIO_TRACK_GAME_MIC can be checked with each of the four HAS
        /// functions in turn.
        /// </summary>
        public static bool EGCW_TRACK_HAS_GAME(uint trackMask) {
          return SwigVideoCaptureApiPINVOKE.EGCW_TRACK_HAS_GAME(trackMask);
        }

        /// <summary>
        /// Same forwarding as EGCW_TRACK_HAS_GAME, with no pending-exception check and no
        /// validation of trackMask.
        /// </summary>
        public static bool EGCW_TRACK_HAS_MIC(uint trackMask) {
          return SwigVideoCaptureApiPINVOKE.EGCW_TRACK_HAS_MIC(trackMask);
        }

        public static bool EGCW_TRACK_HAS_SC(uint trackMask) {
          return SwigVideoCaptureApiPINVOKE.EGCW_TRACK_HAS_SC(trackMask);
        }

        /// <summary>
        /// The last of the four predicates; all four take a uint mask and return the native bool
        /// unchanged.
        /// </summary>
        public static bool EGCW_TRACK_HAS_OVL(uint trackMask) {
          return SwigVideoCaptureApiPINVOKE.EGCW_TRACK_HAS_OVL(trackMask);
        }

        /// <summary>
        /// Feature values are ulong, wider than the uint track masks, so they cannot be mixed with
        /// track masks without a cast.
        /// </summary>
        public static ulong VIDEO_CAPTURE_API_FEATURE_TIMESHIFT {
          get {
            return SwigVideoCaptureApiPINVOKE.VIDEO_CAPTURE_API_FEATURE_TIMESHIFT_get();
          } 
        }

        public static ulong VIDEO_CAPTURE_API_FEATURE_OVERLAYS {
          get {
            return SwigVideoCaptureApiPINVOKE.VIDEO_CAPTURE_API_FEATURE_OVERLAYS_get();
          } 
        }

        /// <summary>
        /// ALL and NONE are fetched separately from native code, like every other value here,
        /// rather than computed from the individual feature properties.
        /// </summary>
        public static ulong VIDEO_CAPTURE_API_FEATURE_ALL {
          get {
            return SwigVideoCaptureApiPINVOKE.VIDEO_CAPTURE_API_FEATURE_ALL_get();
          } 
        }

        public static ulong VIDEO_CAPTURE_API_FEATURE_NONE {
          get {
            return SwigVideoCaptureApiPINVOKE.VIDEO_CAPTURE_API_FEATURE_NONE_get();
          } 
        }

        /// <summary>
        /// An int property read fresh on each access. This class does not use it to cap anything,
        /// so enforcing the limit is up to callers or native code.
        /// </summary>
        public static int VIDEO_CAPTURE_FILTER_MAX_NUM_DEVICES {
          get {
            return SwigVideoCaptureApiPINVOKE.VIDEO_CAPTURE_FILTER_MAX_NUM_DEVICES_get();
          } 
        }
    }
}
