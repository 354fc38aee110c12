/*
 * Defines the application's shared names, file and folder names, command-line switches, hotkeys,
 * limits and UI sizes as static fields of one class, plus a few helpers that build on them. Most
 * values are plain public static fields, but the hotkeys and timeline steps are constants. Several
 * fields are built from earlier ones during type initialization, so their textual order matters.
 * GetHelpUrl turns a HelpLinkType and a language code into a help address, and OpenHelpUrl wraps
 * it with tracing and hands the result to the shell. TransformFromDecibel and VALUE_FROM_SETTING
 * map level and slider values onto other numeric ranges.
 */
using Obvoto.VideoCapture;
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace GameCapture
{
    /// <summary>
    /// All members are static and live for the whole process. Fields marked const are copied into
    /// each referencing assembly when it compiles, so changing one needs those assemblies rebuilt.
    /// The other fields are neither const nor readonly, so any caller can reassign them at run
    /// time. Fields computed from other fields, such as CAPTURE_LIBRARY_FOLDERNAME,
    /// YOUTUBE_CLIENT_ID or HOCKEY_PACKAGE_NAME, take a one-time copy during type initialization
    /// and do not follow later reassignments of their sources.
    /// </summary>
    public static class GameCaptureGlobals
    {

        #region Constants

        #region Company, Product Global Names

        /// <summary>Name of the company.</summary>
        public static string COMPANY_NAME_SHORT = "Obvoto";
        /// <summary>Long name of the company.</summary>
        public static string COMPANY_NAME_LONG = "Obvoto Systems LLC";
        /// <summary>Homepage of the company.</summary>
        public static string COMPANY_HOMEPAGE = "www.capture-vendor.example";
        /// <summary>Name of our product.</summary>
        public static string PRODUCT_NAME_SHORT = "Game Capture";
        /// <summary>Long name of our product.</summary>
        public static string PRODUCT_NAME_LONG = "Obvoto Game Capture HD60 S";
        /// <summary>Name of our product.</summary>
        public static string PRODUCT_FAMILY_NAME = "Game Capture Hardware";
        /// <summary>Homepage of our product.</summary>
        public static string PRODUCT_HOMEPAGE = "www.capture-vendor.example/gamecapturehd";
        /// <summary>Prefix of our product.</summary>
        public static string PRODUCT_PREFIX = "egvci";
        /// <summary>Client name of our product.</summary>
        public static string PRODUCT_CLIENT_NAME = "GameCapHD";
        /// <summary>Client name of our product.</summary>
        public static string PRODUCT_CLIENT_NAME_SETUP = "GameCapture";
        /// <summary>Prefix to help files .</summary>
        public static string PRODUCT_HELP_PREFIX = "gch";
        /// <summary>Device urn for our product</summary>
        public static string PRODUCT_DEVICE_URN = "dev&gch";
        /// <summary>Window Title part for our product</summary>
        public static string PRODUCT_VIDEO_CAPTURE_FILTER_SHORT = "Game Capture";
        /// <summary>Sound Capture Short to check in the tool tray if it is running</summary>
        public static string PRODUCT_SOUND_CAPTURE_SHORT = "Game Capture Sound";


        #endregion

        #region Autoupdate server

        /// <summary>IP address of the production autoupdate server.</summary>
        public static string AUTOUPDATE_SERVER = "updates.capture-vendor.example";
        /// <summary>IP address of the staging autoupdate server.</summary>
        public static string AUTOUPDATE_STAGING_SERVER = "192.168.193.86:40000";
        /// <summary>URl of our xml files on the update server.</summary>
        public static string AUTOUPDATE_URL = "http://updates.capture-vendor.example/getUpdateInfo.php?";
        /// <summary>Fall back URl of our xml files on the update server.</summary>
        public static string AUTOUPDATE_FALLBACK_URL = "http://updates.capture-vendor.example/getUpdateInfo.php?";

        #endregion

        #region Expiration Settings

        /// <summary>Time span to show the expiration warning prior of expiration.</summary>
        public static TimeSpan ExpirationPriorWarning = new TimeSpan(7, 0, 0, 0);
        /// <summary>Date of expiration.</summary>
        public static DateTime ExpirationDate = new DateTime(9999, 12, 31, 23, 59, 59);

        #endregion

        #region Command line args

        /// <summary>
        /// Each value is the exact argument text, including the leading double dash. Renaming one
        /// changes what must be typed on the command line, and any script or shortcut that passes
        /// the old text stops matching.
        /// </summary>
        public static string COMMAND_LINE_ARG_BETA = "--beta";
        public static string COMMAND_LINE_ARG_SILENT_INIT = "--silentInit";
        public static string COMMAND_LINE_ARG_SILENT_RELEASE = "--silentRelease";
        public static string COMMAND_LINE_ARG_RESET_MESSAGE_BOXES = "--resetMessageBoxes";
        public static string COMMAND_LINE_ARG_CHECK_CONSTANT_GUARD = "--checkConstantGuard";
        public static string COMMAND_LINE_ARG_ALLOW_MULTIPLE_INSTANCES = "--allowMultipleInstances";
        public static string COMMAND_LINE_ARG_INSTALL_VIRTUAL_AUDIO_DRIVER = "--installVirtualAudioDriver";
        public static string COMMAND_LINE_ARG_UNINSTALL_VIRTUAL_AUDIO_DRIVER = "--uninstallVirtualAudioDriver";
        public static string COMMAND_LINE_ARG_USAGE_STATISTICS = "--usageStatistics";
        public static string COMMAND_LINE_ARG_DELETE_OVERLAY_FOLDER = "--deleteOverlayFolder";
        public static string COMMAND_LINE_ARG_SOUND_CAPTURE_CLOSE_ALL_INSTANCES = "--closeAllInstances";
        public static string COMMAND_LINE_ARG_SOUND_CAPTURE_SHOW_CONTROL_PANEL = "--showControlPanel";
        public static string COMMAND_LINE_ARG_USE_STAGING_SERVER = "--useStagingServer";
        public static string COMMAND_LINE_ARG_TEST_UPDATE_DIALOG = "--testUpdateDialog";

        /// <summary>
        /// Unlike the switches above, this value has no leading double dash, so it must be passed
        /// exactly as written here.
        /// </summary>
        public static string COMMAND_LINE_ARG_SETUP_CREATE_REGISTRY_ENTRIES = "EG_SetupCreateRegistryEntries";

        #endregion

        #region Hotkeys

        /// <summary>
        /// Each hotkey is one Keys value: a key code in the low 16 bits combined with the Shift,
        /// Control and Alt modifier flags in the high bits, the same layout as
        /// KeyEventArgs.KeyData. Because they are const, they can serve as case labels in a switch
        /// over KeyData. A match needs the whole value to be equal, so Ctrl+Z and Ctrl+Shift+Alt+Z
        /// are distinct.
        /// </summary>
        public const Keys HOTKEY_HELP = Keys.F1;
        public const Keys HOTKEY_TOGGLE_FULLSCREEN = Keys.F11;
        public const Keys HOTKEY_LEAVE_FULLSCREEN = Keys.Escape;
        public const Keys HOTKEY_SHOW_AUDIO_RENDERER_PROPERTIES = 
            Keys.A | Keys.Shift | Keys.Control | Keys.Alt;
        public const Keys HOTKEY_SHOW_VIDEO_RENDERER_PROPERTIES =
            Keys.V | Keys.Shift | Keys.Control | Keys.Alt;
        public const Keys HOTKEY_SHOW_DEBUG_STATISTICS =
            Keys.D | Keys.Shift | Keys.Control | Keys.Alt;
        /// <summary>
        /// The low bits combine key codes: LButton (1) | ShiftKey (16) | Space (32) gives 49, which
        /// is Keys.D1, so this hotkey is Ctrl+1. The edit page below uses RButton (2) | ShiftKey
        /// (16) | Space (32), which gives 50, Keys.D2, so it is Ctrl+2.
        /// </summary>
        public const Keys HOTKEY_SWITCH_TO_PAGE_CAPTURE =
            Keys.LButton | Keys.ShiftKey | Keys.Space | Keys.Control;
        public const Keys HOTKEY_SWITCH_TO_PAGE_EDIT =
            Keys.RButton | Keys.ShiftKey | Keys.Space | Keys.Control;
        /// <summary>
        /// The file snapshot and the clipboard snapshot share the C key and differ only by Alt.
        /// Adding or removing a modifier on one of them can make it collide with the other.
        /// </summary>
        public const Keys HOTKEY_SNAPSHOT_TO_FILE =
            Keys.C | Keys.Shift | Keys.Control | Keys.Alt;
        public const Keys HOTKEY_SNAPSHOT_TO_CLIPBOARD =
            Keys.C | Keys.Shift | Keys.Control;
        /// <summary>
        /// Reset uses Z with all three modifiers, while undo is Ctrl+Z only. Because key values are
        /// compared whole, both can coexist on the same letter.
        /// </summary>
        public const Keys HOTKEY_TIMELINE_RESET_CLIPLIST =
            Keys.Z | Keys.Shift | Keys.Control | Keys.Alt;
        public const Keys HOTKEY_TIMELINE_UNDO =
            Keys.Z | Keys.Control;
        public const Keys HOTKEY_TIMELINE_REDO =
            Keys.Y | Keys.Control;
        public const Keys HOTKEY_TIMELINE_SPLIT =
            Keys.S | Keys.Shift | Keys.Control;
        public const Keys HOTKEY_TIMELINE_START_POS =
            Keys.Home;
        public const Keys HOTKEY_TIMELINE_STOP_POS =
            Keys.End;
        public const Keys HOTKEY_TIMELINE_SELECT_ALL =
            Keys.A | Keys.Control;
        public const Keys HOTKEY_TIMELINE_UNSELECT_ALL =
            Keys.A | Keys.Shift | Keys.Control;
        public const Keys HOTKEY_TIMELINE_SELECT_AT_PLAYHEAD =
            Keys.A | Keys.Control | Keys.Alt;
        /// <summary>
        /// LButton (1) | RButton (2) | MButton (4) | Space (32) gives 39, which is Keys.Right, so
        /// select-next is Ctrl+Right. Select-previous drops RButton: 1 | 4 | 32 = 37, which is
        /// Keys.Left, so it is Ctrl+Left.
        /// </summary>
        public const Keys HOTKEY_TIMELINE_SELECT_NEXT =
            Keys.LButton | Keys.RButton | Keys.MButton | Keys.Space | Keys.Control;
        public const Keys HOTKEY_TIMELINE_SELECT_PREVIOUS =
            Keys.LButton | Keys.MButton | Keys.Space | Keys.Control;
        public const Keys HOTKEY_PLAY_PAUSE =
            Keys.Space;
        public const Keys HOTKEY_JUMP_FORWARD_SINGLE = Keys.Right;
        public const Keys HOTKEY_JUMP_BACKWARD_SINGLE = Keys.Left;
        /// <summary>
        /// The same bit sums apply to the jump keys: medium jumps are Ctrl+Alt+Right and
        /// Ctrl+Alt+Left, and the large jumps below add Shift, giving Ctrl+Shift+Alt+Right and
        /// Ctrl+Shift+Alt+Left.
        /// </summary>
        public const Keys HOTKEY_JUMP_FORWARD_MEDIUM =
            Keys.LButton | Keys.RButton | Keys.MButton | Keys.Space | Keys.Control | Keys.Alt;
        public const Keys HOTKEY_JUMP_BACKWARD_MEDIUM =
            Keys.LButton | Keys.MButton | Keys.Space | Keys.Control | Keys.Alt;
        public const Keys HOTKEY_JUMP_FORWARD_LARGE =
            Keys.LButton | Keys.RButton | Keys.MButton | Keys.Space | Keys.Shift | Keys.Control | Keys.Alt;
        public const Keys HOTKEY_JUMP_BACKWARD_LARGE =
            Keys.LButton | Keys.MButton | Keys.Space | Keys.Shift | Keys.Control | Keys.Alt;
        public const Keys HOTKEY_DELETE =
            Keys.Delete;
        public const Keys HOTKEY_TOGGLE_RECORDING =
            Keys.R | Keys.Control;
        public const Keys HOTKEY_TOGGLE_MUTE =
            Keys.M | Keys.Control;
        public const Keys HOTKEY_TOGGLE_PREVIEW =
            Keys.P | Keys.Control;
        /// <summary>
        /// The same sums give Alt+Right for fast forward and Alt+Left for fast rewind. These are
        /// the plain Alt variants of the arrow combinations used above.
        /// </summary>
        public const Keys HOTKEY_FAST_FORWARD =
            Keys.LButton | Keys.RButton | Keys.MButton | Keys.Space | Keys.Alt;
        public const Keys HOTKEY_FAST_REWIND =
            Keys.LButton | Keys.MButton | Keys.Space | Keys.Alt;
        /// <summary>
        /// Keys.Add and Keys.Subtract are the numeric keypad plus and minus keys. The main-row plus
        /// and minus keys (Oemplus, OemMinus) produce other values and do not match these.
        /// </summary>
        public const Keys HOTKEY_ZOOM_IN =
            Keys.Add | Keys.Control;
        public const Keys HOTKEY_ZOOM_OUT =
            Keys.Subtract | Keys.Control;
        /// <summary>
        /// Streaming is Ctrl+Alt+S, while the timeline split is Ctrl+Shift+S. They share a letter
        /// and are kept apart only by their modifiers.
        /// </summary>
        public const Keys HOTKEY_TOGGLE_STREAMING =
            Keys.S | Keys.Control | Keys.Alt;
        public const Keys HOTKEY_TOGGLE_AUDIO_DUBBING =
            Keys.L | Keys.Control;
        public const Keys HOTKEY_TOGGLE_SHOW_SIDEBAR =
            Keys.F10;
        public const Keys HOTKEY_REMULTIPLEX_FILE =
            Keys.R | Keys.Shift | Keys.Control | Keys.Alt;

        #endregion

        #region Timeline Constants

        /// <summary>
        /// The three steps stand in a ratio of 1 : 40 : 240. SLIDE_SIDEBAR_DURATION_MS is
        /// initialized from TIMELINE_STEP_LARGE, so changing the large step also changes the
        /// sidebar slide duration. A value above 65535 would no longer convert to that ushort field
        /// and would fail to compile.
        /// </summary>
        public const int TIMELINE_STEP_SINGLE = 1;
        public const int TIMELINE_STEP_MEDIUM = 40;
        public const int TIMELINE_STEP_LARGE = 240;

        #endregion

        #region Settings

        public static string SETTINGS_PASSWORD_KEY = "";
        /// <summary>
        /// These are bare file and folder names with no directory part. Whatever builds full paths
        /// from them decides where they land.
        /// </summary>
        public static string SETTINGS_FILENAME = "settings.xml";
        public static string SETTINGS_FILENAME_XSL = "settings.xsl";
        public static string SETTINGS_FILENAME_XSL_XML = "settings.xsl.xml";
        public static string APPEARANCE_FILENAME = "appearance.xhtml";
        public static string LOG_FOLDER = "Logs";
        public static string SETTINGS_BACKUPFOLDER_NAME = "Settings";
        public static string USAGE_FOLDER = "Usage";
        public static string LOG_FILENAME = "log.txt";
        public static string IMAGES_FOLDER = "images";
        public static string OVERLAYS_FOLDER = "videoOverlays";
        public static string OVERLAYS_CONFIG = "overlay_config.json";
        public static string OVERLAYS_FOLDER_TEXT_OVERLAYS = "textOverlays";
        public static string OVERLAY_TEMPLATES_FOLDER = "overlayTemplates";
        public static string OVERLAY_TEMPLATES_CUSTOM_FOLDER = "custom";
        public static string OVERLAY_TEMPLATES_WEB_FOLDER = "web";
        public static string OVERLAYS_TINY_MCE_FOLDER = "TinyMce";
        public static string OVERLAYS_TINY_MCE_FILE_NAME = "index.html";
        /// <summary>
        /// Unlike the neighbouring names, these two contain a forward slash, so each is a relative
        /// path with a subfolder rather than a single file name.
        /// </summary>
        public static string OVERLAYS_TINY_MCE_FONTS_FILE = "include/tinyMCEFonts.js";
        public static string OVERLAYS_TINY_MCE_TEXT_FILE = "include/markup.js";
        public static int OVERLAYS_TINY_MCE_MAX_LENGTH = 100000;

        // tool specific file names. Some of them are multi file
        public static string FILENAME_TEST = "";
        /// <summary>
        /// Static field initializers run in textual order. FILENAME_TEST must therefore stay
        /// declared above every field that appends it. Moved below them, those fields would read
        /// null during initialization and silently drop whatever suffix FILENAME_TEST holds.
        /// </summary>
        public static string TIMESHIFT_FOLDERNAME = "timeshift" + FILENAME_TEST;
        public static string CACHE_FOLDERNAME = "cached";
        public static string SCENES_FOLDERNAME = "scenes";

        /// <summary>
        /// The four-argument TimeSpan constructor takes days, hours, minutes and seconds, so this
        /// is a span of 7 days. ExpirationPriorWarning above is built the same way.
        /// </summary>
        public static TimeSpan CACHE_IMAGES_DURATION = new TimeSpan(7, 0, 0, 0);

        public static int PLAYER_SPEEDFACTOR = 8;

        #endregion

        #region Streaming

        public static string STREAMING_FOLDER = "streaming";
        /// <summary>
        /// The folder part of this path repeats the text of STREAMING_FOLDER instead of being built
        /// from it. Renaming the folder field will not move this path with it.
        /// </summary>
        public static string STREAMING_LOGO_RTMP_FILENAME = "streaming/logo_rtmp.png";

        #endregion

        #region Library Elements

        /// <summary>
        /// PRODUCT_PREFIX is declared and initialized earlier in the class, so its value is already
        /// set when this concatenation runs. A later reassignment of PRODUCT_PREFIX does not change
        /// this folder name.
        /// </summary>
        public static string CAPTURE_LIBRARY_FOLDERNAME = PRODUCT_PREFIX + "_library" + FILENAME_TEST;
        public static string CAPTURE_RECORDING_FILENAME = "recording" + FILENAME_TEST;
        public static string CAPTURE_SNAPSHOT_FILENAME = "snapshot" + FILENAME_TEST;
        public static string CAPTURE_SNAPSHOT_FOR_COVER_FILENAME = "snapshot_forCover" + FILENAME_TEST;
        public static string CAPTURE_COVER_FILENAME = "cover" + FILENAME_TEST;
        public static string CAPTURE_ITEM_FILENAME = "captureItem" + FILENAME_TEST;
        public static string CAPTURE_CLIPS_FILENAME = "captureClips" + FILENAME_TEST;
        public static string CAPTURE_CLIPS_EXPORTS_FILENAME = "captureClipsExports" + FILENAME_TEST;

        /// <summary>
        /// The extensions are stored without a leading dot. Path.ChangeExtension inserts the dot
        /// itself, but plain string concatenation must add it explicitly.
        /// </summary>
        public static string EXTENSION_MP4 = "mp4";
        public static string EXTENSION_M4A = "m4a";
        public static string EXTENSION_M4V = "m4v";
        public static string EXTENSION_TS = "ts";
        public static string EXTENSION_PNG = "png";
        public static string EXTENSION_DESC = "desc";
        public static string EXTENSION_META = "meta";
        public static string EXTENSION_JSON = "json";

        #endregion

        #region File Formats / Codecs
        /// <summary>
        /// This field holds the same text as EXTENSION_MP4 but is a separate field, so changing one
        /// does not change the other.
        /// </summary>
        public static string FILE_FORMAT_MP4 = "mp4";
        #endregion


        #region General UI

        public static string VIDEO_CAPTURE_FILTER_PROPERTIES_FILENAME = "VideoCaptureFilterProperties.exe";
        public static string SOUND_CAPTURE_TRAY_APP_FILENAME = "GameCaptureSound.exe";

        #region Form / Display

        /// <summary>The default width of the form</summary>
        public static ushort FORM_DEFAULT_WIDTH = 1280;
        /// <summary>The default height of the form</summary>
        public static ushort FORM_DEFAULT_HEIGHT = 900;
        /// <summary>Minimum width of the form</summary>
        public static ushort FORM_MIN_WIDTH = 1280;
        /// <summary>Minimum height of the form</summary>
        public static ushort FORM_MIN_HEIGHT = 720;
        /// <summary>The size of the border sizing area following the hack described here: http://stackoverflow.com/questions/1713953/how-to-disable-stop-resizing-a-window-when-using-windowmessagehandler</summary>
        public static ushort FORM_SIZING_AREA = 6;

        public static int DISPLAY_MINIMUM_WIDTH = 110;
        public static int DISPLAY_MAXIMUM_WIDTH = 250;

        public static ushort SPLITTER_CLIPS_DEFAULT_POS = 547;
        public static ushort SPLITTER_GROUPS_DEFAULT_POS = 209;

        /// <summary>Duration of the sliding sidebar (in ms).</summary>
        public static ushort SLIDE_SIDEBAR_DURATION_MS = TIMELINE_STEP_LARGE;

        /// <summary>Duration of the fade in and fade out animation for the preview window (in ms).</summary>
        public static ushort FADE_PREVIEW_WINDOW_DURATION_MS = 300;

        /// <summary>Time to wait until the animation to hide the sidebar starts (in ms).</summary>
        public static ushort ANIMATE_SIDEBAR_START_MS = 4000;
        /// <summary>Duration of the animation to hide the sidebar (in ms).</summary>
        public static ushort ANIMATE_SIDEBAR_DURATION_MS = 300;

        /// <summary>
        /// The visible meter range spans 48 dB. Fed through TransformFromDecibel, the ends map to
        /// about -6.88 at -48 and to 0 at 0.
        /// </summary>
        public static double MIN_VISIBLE_AUDIO_LEVEL_DB = -48;
        public static double MAX_VISIBLE_AUDIO_LEVEL_DB = 0;

        #endregion

        #region Editor / Player / Timeline

        /// <summary>
        /// The editor height limits keep minimum 200 ≤ default 230 ≤ maximum 350. A new default
        /// should stay inside that range.
        /// </summary>
        public static ushort EDITOR_MIN_HEIGHT = 200;
        /// <summary>The default height of the editor</summary>
        public static ushort EDITOR_DEFAULT_HEIGHT = 230;
        /// <summary>The maximum height of the editor</summary>
        public static ushort EDITOR_MAX_HEIGHT = 350;

        /// <summary>The height of the seconds bar above the timeline</summary>
        public static ushort TIMELINE_RULER_SPLITTER_SIZE = 5;

        /// <summary>The rate to calculate the position from libmp (in ms)</summary>
        public static ushort TIMELINE_UPDATE_POSITION_MS = 25;
        /// <summary>The rate to calculate the position from libmp (in ms)</summary>
        public static ushort TIMELINE_PLAYHEAD_SCROLL_TIMER_MS = 25;

        /// <summary>
        /// The zoom range spans a factor of 32 between its lowest and highest values.
        /// </summary>
        public static ushort TIMELINE_MIN_PIXELS_PER_SECOND = 5;
        public static ushort TIMELINE_MAX_PIXELS_PER_SECOND = 160;

        /// <summary>Always have atleast TIMELINE_MIN_PIXELS_BETWEEN_LINES between displayed ruler time values, will be scaled one. </summary>
        public static ushort TIMELINE_RULER_MIN_PIXELS_BETWEEN_LINES = 200;
        /// <summary>
        /// The candidates run from largest to smallest. At 5 pixels per second, only the 60 s entry
        /// reaches the 200-pixel ruler minimum (300 px). At 160 pixels per second, every entry down
        /// to 5 s reaches it (800 px), while the 1 s entry gives only 160 px. The array is static
        /// and its elements can be overwritten by any caller.
        /// </summary>
        public static int[] TIMELINE_RULER_POSSIBLE_SEC_BETWEEN_LINES = new int[] {
            60, 30, 20, 15, 10, 5, 1 };

        /// <summary>The corner radius for the rounded timeline clips</summary>
        public static ushort TIMELINE_CLIP_CORNER_RADIUS = 6;
        /// <summary>When the user clicks on a clip in this size of seconds at the beginning or end of a clip, we assume he wants to change the size of the clip.</summary>
        public static ushort TIMELINE_SIZE_CLIP_AREA = 10;
        /// <summary>The timer interval to move the clips</summary>
        public static ushort TIMELINE_MOVE_CLIPS_TIMER_MS = 500;
        /// <summary>The top and bottom area padding of the clips on the timeline</summary>
        public static ushort TIMELINE_CLIP_PADDING_VERTICAL = 7;
        /// <summary>The distance between the timeline clips</summary>
        public static ushort TIMELINE_CLIP_DISTANCE = 0; // ? ts impossible.. because impossible to be sure there are no frame gab, which are not allowed

        #endregion

        #region Scenes

        public static ushort OVERLAYS_MAX_SCENES = 10;

        #endregion

        public static ushort TOOLTIPS_MAX_WIDTH = 300;

        #endregion

        #region strings
        /// <summary>
        /// This is a composite format string whose {0} receives a name. Formatting it with "Game
        /// Capture" yields "Game Capture - Video Capture Filter". Any literal braces added later
        /// must be doubled.
        /// </summary>
        public static string DEVICE_NAME_FORMAT = "{0} - Video Capture Filter";
        public static string DISPLAY_EMPTY_TIME = "- - : - -";

        /// <summary>
        /// These pairs fit VALUE_FROM_SETTING's valueMax and valueMin parameters. For example,
        /// VALUE_FROM_SETTING(5000, 100, -100) spans 200 and returns -100 + 100 = 0.
        /// </summary>
        public static int SETTINGS_BRIGHTNESS_CONTRAST_SATURATION_MIN = -100;
        public static int SETTINGS_BRIGHTNESS_CONTRAST_SATURATION_MAX = 100;

        /// <summary>
        /// With the hue limits, a setting of 7500 gives 7500 × 360 / 10000 = 270, so -180 + 270 =
        /// 90.
        /// </summary>
        public static int SETTINGS_HUE_MIN = -180;
        public static int SETTINGS_HUE_MAX = 180;

        /// <summary>
        /// With these limits, a setting of 1 gives 100 + 0.0275, which rounds to 100. The full span
        /// of 275 is reached only at 10000.
        /// </summary>
        public static int SETTINGS_BITRATEFACTOR_MIN = 100;
        public static int SETTINGS_BITRATEFACTOR_MAX = 375;

        public static bool SHOW_PLAYSTATION4_COMING_SOON = false;
        #endregion

        #region Images

        public static string IMAGE_WAIT_SCREEN = "waitScreen.png";

        #endregion

        #region Timeouts
        public static int TIMEOUT_RELEASE_DEVICE_MS = 15000;
        public static int TIMEOUT_STORE_THUMBNAIL = 10000;
        public static int TIMEOUT_STORE_THUMBNAIL_REMOTE = 2500;
        public static int TIMEOUT_CLOSE_PLAYER = 10000;

        #endregion

        #region Third Party Settings

        public static string THIRD_PARTY_SETTINGS_URL = "http://install.capture-vendor.example/thirdparty.xml";

        #endregion

        #region YouTube

        /// <summary>
        /// This is built once from PRODUCT_NAME_SHORT at type initialization, so renaming the
        /// product later in code does not update the client id.
        /// </summary>
        public static string YOUTUBE_CLIENT_ID = "YoutubeUploader-v4.0-" + PRODUCT_NAME_SHORT;
        public static string YOUTUBE_DEVELOPER_KEY = "YOUR_YOUTUBE_DEVELOPER_KEY";
        public static string YOUTUBE_DEFAULT_CATEGORY = "Gaming";
        public static bool YOUTUBE_SHOW_OBVOTO_GAMING_PLAYLIST = false;
        public static string YOUTUBE_ENCRYPTION_KEY = "YOUR_YOUTUBE_ENCRYPTION_KEY";

        /// <summary>
        /// The L suffixes make the product a long. 128 × 1024³ is 137,438,953,472, which overflows
        /// int, and as a constant expression it would fail to compile without them. The duration
        /// below is 900,000 ms.
        /// </summary>
        public static long YOUTUBE_MAX_FILE_SIZE_BYTES = 128L * 1024L * 1024L * 1024L; // 26.03.2014 - www.youtube.com: Maximum file size is 128 GiB (thats GB and not G's)
        public static long YOUTUBE_MAX_FILE_DURATION_MS = 15L * 60L * 1000L; // 26.03.2014 - www.youtube.com: The maximum time allowed to a single video file is 15 minutes.
        public static string YOUTUBE_DEFAULT_CATEGORY_ID = "20";
        #endregion

        #region Facebook

        public static string FACEBOOK_APP_ID = "YOUR_FACEBOOK_APP_ID";
        public static string FACEBOOK_APP_SECRET = "YOUR_FACEBOOK_APP_SECRET";
        public static string FACEBOOK_ENCRYPTION_KEY = "YOUR_FACEBOOK_ENCRYPTION_KEY";

        /// <summary>
        /// 1024³ is 1,073,741,824 bytes. 180 minutes is 10,800,000 ms. Both are stored as long to
        /// match the other size and duration limits.
        /// </summary>
        public static long FACEBOOK_MAX_FILE_SIZE_BYTES = 1024L * 1024L * 1024L; // Max file size is 1 GB (1024*1024*1024)
        public static long FACEBOOK_MAX_FILE_DURATION_MS = 180L * 60L * 1000L; // 180 minutes

        #endregion

        #region Twitter

        public static string TWITTER_ENCRYPTED_CONSUMER_KEY = "YOUR_TWITTER_ENCRYPTED_CONSUMER_KEY";
        public static string TWITTER_ENCRYPTED_CONSUMER_SECRET = "YOUR_TWITTER_ENCRYPTED_CONSUMER_SECRET";
        public static string TWITTER_ENCRYPTION_KEY = "YOUR_TWITTER_ENCRYPTION_KEY";

        /// <summary>
        /// 512 × 1024² is 536,870,912 bytes. 140 × 1000 is 140,000 ms.
        /// </summary>
        public static long TWITTER_MAX_FILE_SIZE_BYTES = 512L * 1024L * 1024L; // Max file size is 512 MB (512*1024*1024)
        public static long TWITTER_MAX_FILE_DURATION_MS = 140L * 1000L; // 2:20 minutes

        #endregion

        #region Windows Live

        public static string WINDOWS_LIVE_MOVIE_MAKE_DOWNLOAD_PAGE = "http://windows.microsoft.com/en-us/windows-live/movie-maker-get-started";

        #endregion

        public static string WINDOWS_EXPLORER = "explorer.exe";
        public static string FILE_EXPORT_NATIVE_NAME = "<native>";
        public static string FILE_EXPORT_PROGRESSIVE_NAME = "<progressive>";

        public static string FILE_EXPORT_TITLE = "<title>";
        public static string FILE_EXPORT_GAME = "<game>";
        public static string FILE_EXPORT_DATE = "<date>";
        public static string FILE_EXPORT_TIME = "<time>";
        public static string FILE_EXPORT_DATETIME = "<datetime>";
        public static string FILE_EXPORT_NUMBER = "<number>";
        /// <summary>
        /// These are .NET custom date and time format strings. The combined DATETIME format repeats
        /// the text of the date and time formats joined by a space instead of being built from
        /// them, so editing either one leaves the combined format unchanged.
        /// </summary>
        public static string FILE_EXPORT_DATE_FORMAT = "yyyy-MM-dd";
        public static string FILE_EXPORT_TIME_FORMAT = "hhmmss";
        public static string FILE_EXPORT_DATETIME_FORMAT = "yyyy-MM-dd hhmmss";

        /// <summary>
        /// This is copied from PRODUCT_NAME_SHORT when the class initializes.
        /// </summary>
        public static string HOCKEY_PACKAGE_NAME = PRODUCT_NAME_SHORT;

        public static string HOCKEY_ENCRYPTION_KEY = "YOUR_HOCKEY_ENCRYPTION_KEY";
        public static string HOCKEY_APP_ID = "YOUR_HOCKEY_APP_ID";

        public static string EVAD_NAME = "updates.capture-vendor.example";       
        #endregion

        #region Helpers
        /// <summary>
        /// Builds a help address in four parts: a fixed base with PRODUCT_HELP_PREFIX, a per-type
        /// suffix, a language part, and a lowercase region part. For example, Hotkeys with "de" on
        /// a machine set to Germany gives base + prefix + "_hotkeys" + "_de" + the looked-up
        /// resource string + "/de".
        /// </summary>
        public static string GetHelpUrl(HelpLinkType type, string languageCode)
        {
            string url = "http://help.capture-vendor.example/" + PRODUCT_HELP_PREFIX;

            // Every listed case ends in break, so the order of cases does not affect the result.
            // Each type contributes exactly one suffix.
            switch (type)
            {
                case HelpLinkType.ObvotoHome:
                    url += ".html";
                    break;

                case HelpLinkType.ProductHome:
                    url += "";
                    break;

                case HelpLinkType.Hotkeys:
                    url += "_hotkeys";
                    break;

                case HelpLinkType.DeviceHelp:
                    url += "_device";
                    break;

                case HelpLinkType.InputDeviceHelp:
                    url += "_missing_device";
                    break;

                case HelpLinkType.AnalogVideoAdapter:
                    url += "_avp";
                    break;

                case HelpLinkType.YouTubeCreateChannel:
                    url += "_youtube_live_preparation";
                    break;

                case HelpLinkType.YouTubeStreaming:
                    url += "_youtube";
                    break;

                case HelpLinkType.YouTubeStreamingChannel:
                    url += "_youtube_stream_channel";
                    break;

                case HelpLinkType.YouTubeActivateYouTubeStreaming:
                    url += "_youtube_stream_activation";
                    break;

                case HelpLinkType.YouTubePlaylist:
                    url += "_youtube_playlist";
                    break;

                case HelpLinkType.Streaming:
                    url += "_streaming";
                    break;

                case HelpLinkType.LiveCommentary:
                    url += "_live_commentary";
                    break;

                case HelpLinkType.VirtualAudio:
                    url += "_virtualaudio";
                    break;

                case HelpLinkType.MsXmlDownload:
                    url += "_msxml_download";
                    break;

                case HelpLinkType.MsXmlDownloadx64:
                    url += "_msxml_download_win64";
                    break;

                case HelpLinkType.TvCompatibility:
                    url += "_tv_compatibility";
                    break;

                case HelpLinkType.ConstantGuard:
                    url += "_win10updatebug";
                    break;

                case HelpLinkType.RemoteControlPresentation:
                    url += "_remote_control_presentation";
                    break;

                case HelpLinkType.CustomStreaming:
                    url += "_custom_streaming";
                    break;

                case HelpLinkType.UstreamStreaming:
                    url += "_ustream";
                    break;

                case HelpLinkType.TwitchStreamingAdd:
                    url += "_twitch_stream_add";
                    break;

                case HelpLinkType.YouTubeStreamingAdd:
                    url += "_youtube_stream_add";
                    break;

                case HelpLinkType.UstreamStreamingAdd:
                    url += "_ustream_add";
                    break;

                case HelpLinkType.CustomStreamingAdd:
                    url += "_custom_stream_add";
                    break;

                case HelpLinkType.PS4ComingSoon:
                    url += "_ps4_coming_soon";
                    break;

                case HelpLinkType.VersionExpired:
                    url += "_softwareexpired";
                    break;

                case HelpLinkType.RemoteControl:
                    url += "_remote_control_hotkey";
                    break;

                case HelpLinkType.Windows7PlatformUpdate:
                    url += "_win7kb2670838";
                    break;

                case HelpLinkType.Windows7PlatformUpdate32:
                    url += "_win7kb2670838_x86";
                    break;

                case HelpLinkType.Windows7PlatformUpdate64:
                    url += "_win7kb2670838_x64";
                    break;

                case HelpLinkType.DailymotionStreaming:
                    url += "_dailymotion_stream_activation";
                    break;

                case HelpLinkType.ActivateDailymotionStreaming:
                    url += "_dailymotion";
                    break;

                case HelpLinkType.YouTubeStreamingSignup:
                    url += "_youtube_stream_channel_new";
                    break;

                case HelpLinkType.HardwareAcceleration:
                    url += "_hardware_acceleration";
                    break;

                case HelpLinkType.StreamingWarnings:
                    url += "_streaming_warnings";
                    break;
                
                case HelpLinkType.YouTubeAccountFeatures:
                    url += "_youtube_verification";
                    break;

                case HelpLinkType.YouTubeLiveEvents:
                    url += "_youtube_live_events";
                    break;

                case HelpLinkType.PrivacyPolicy:
                    url += "_privacy_policy";
                    break;

                case HelpLinkType.WebPageOverlays:
                    url += "_webpage";
                    break;

                case HelpLinkType.Windows7Kb3033929MoreInfo:
                    url += "wi7updateproinfo";
                    break;

                case HelpLinkType.Windows7Kb4048957Download64:
                    url += "_win7extinfoproep";
                    break;

                case HelpLinkType.UsbLowFrameRate:
                    url += "_graphics_drivers_low_fps_faqs";
                    break;

                case HelpLinkType.TextOverlays:
                    url += "_text_overlays";
                    break;

                case HelpLinkType.VideoOverlays:
                    url += "_video_overlays";
                    break;

                case HelpLinkType.FacebookStreaming:
                    url += "_facebook";
                    break;

                case HelpLinkType.RestreamIoStreaming:
                    url += "_restream";
                    break;

                case HelpLinkType.BeamStreaming:
                    url += "_beam";
                    break;

                case HelpLinkType.InputDeviceHelpPc:
                    url += "_input_device_sound";
                    break;

                case HelpLinkType.NonIFS_LPS:
                    url += "_non_ifs_lps";
                    break;

                case HelpLinkType.RivaTunerStatisticsServer:
                    url += "_riva";
                    break;

                case HelpLinkType.Download4KCaptureUtility:
                    url += "_download_4k_capture_utility";
                    break;

                case HelpLinkType.CameraPrivacy:
                    url += "_camera_privacy";
                    break;

                // Help appends no suffix and still goes on to receive the language and region
                // parts.
                case HelpLinkType.Help:
                    break;

                // Any HelpLinkType value without a case returns an empty string at once, skipping
                // the language and region parts. Adding a member to the enum therefore needs a
                // case here before it yields an address.
                default:
                    return "";
            }

            // A null languageCode throws NullReferenceException on Length. An empty one falls back
            // to "_en" without the looked-up resource string.
            if (languageCode.Length > 0)
            {
                url += "_" + languageCode;
                // The string from StringResources is appended only on this branch, so English
                // fallback addresses never carry it.
                url += StringResources.LookupString(46213);
            }
            else
            {
                url += "_en";
            }

            // RegionInfo.CurrentRegion follows the user's Windows region setting, not
            // languageCode. A German-language request on a machine set to Austria therefore ends
            // in "/at".
            url += "/" + RegionInfo.CurrentRegion.TwoLetterISORegionName.ToLower();

            return url;
        }

        /// <summary>
        /// Builds the address with GetHelpUrl, traces it, and asks Process.Start to open it. The
        /// address is returned whether or not the start succeeded.
        /// </summary>
        public static string OpenHelpUrl(HelpLinkType type, string languageCode)
        {
            // Every trace call is guarded by its own null check on VideoCaptureApi, so the method
            // also works before the capture API is available, just without logging.
            if (CaptureApiHost.VideoCaptureApi != null)
            {
                string method = "OpenHelpUrl";
                string message = "type:" + type.ToString() + "; languageCode: " + languageCode + ".";
                CaptureApiHost.VideoCaptureApi.TraceIn(method, message);
            }

            string url = GetHelpUrl(type, languageCode);

            if (CaptureApiHost.VideoCaptureApi != null)
            {
                CaptureApiHost.VideoCaptureApi.TraceLine(TraceLevel.Info, url);
            }

            // Process.Start receives the URL itself rather than an executable. If it throws, for
            // example for the empty string returned for an unmapped type, only the message is
            // traced and execution continues.
            try { Process.Start(url); }
            catch (Exception e) { if (CaptureApiHost.VideoCaptureApi != null) { CaptureApiHost.VideoCaptureApi.TraceLine(TraceLevel.Error, e.Message); } }

            // Because the catch block swallows the exception, TraceOut still runs after a failed
            // start, keeping trace entries paired.
            if (CaptureApiHost.VideoCaptureApi != null)
            {
                CaptureApiHost.VideoCaptureApi.TraceOut("OpenHelpUrl", "");
            }

            return url;
        }
        /// <summary>
        /// Maps a decibel value through the quadratic 0.0032·d² + 0.297·d. For example, 0 gives 0,
        /// -24 gives about -5.28, and -48 gives about -6.88.
        /// </summary>
        public static double TransformFromDecibel(double decibel)
        {
            return 0.0032 * Math.Pow(decibel, 2) + 0.297 * decibel;
        }

        /// <summary>
        /// Maps a setting in 0 to 10000 onto the range from valueMin to valueMax, rounding to the
        /// nearest integer. Note that valueMax comes before valueMin in the parameter list.
        /// </summary>
        public static int VALUE_FROM_SETTING(int setting, int valueMax, int valueMin)
        {
            // 10'000 is the max (100% with two decimals)
            setting = Math.Min(setting, 10000);
            // Clamping maps any negative setting to valueMin and any setting above 10000 to
            // valueMax.
            setting = Math.Max(setting, 0);

            // If valueMin exceeds valueMax, the interval is negative and the mapping simply runs
            // in reverse. A setting of 0 still returns valueMin.
            double interval = valueMax - valueMin;
            double step = 10000;

            double v = ((double)setting * interval / step);

            // Math.Round rounds midpoints to the nearest even number by default. For example, a
            // setting of 25 over the range -100 to 100 gives -99.5, which rounds to -100 rather
            // than -99.
            return (int)Math.Round((double)(valueMin + v));
        }
    }
    #endregion
}
