/*
 * Holds the application's fixed values: product strings, command-line switch names, mutex names,
 * default and built-in key bindings, file and folder names, UI sizes and timings, settings ranges
 * and per-service upload limits. It also has a few helpers. GetHelpUrl turns a HelpLinkType and a
 * language code into a help address by appending a per-type suffix, a language part and the
 * current region. OpenHelpUrl builds that address, hands it to the shell and traces each step.
 * TransformFromDecibel and VALUE_FROM_SETTING are independent numeric conversions. Most values are
 * public static fields set by initializers that run in declaration order, and several strings are
 * built from fields declared above them.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Obvoto.VideoCapture;
using System.Linq;
using System.Diagnostics;
using System.Globalization;

namespace GameCapture
{
	/// <summary>
	/// Static holder that is never instantiated. Key bindings and timeline steps are const, so
	/// their values are compiled into every caller, and a change only takes effect in callers once
	/// they are rebuilt. Everything else is an ordinary static field that any code may reassign at
	/// run time, and a reassignment does not update strings that were already concatenated from the
	/// old value.
	/// </summary>
	public static class GameCaptureGlobals
	{

		#region definitions

		public static string COMPANY_NAME_SHORT = "Obvoto";
		public static string COMPANY_NAME_LONG = "Obvoto Systems GmbH";

		public static string COMPANY_HOMEPAGE = "www.vendor.example";
		
		/// <summary>
		/// Appended to YOUTUBE_CLIENT_ID during static initialization, so it has to stay declared
		/// above that field.
		/// </summary>
		public static string PRODUCT_NAME_SHORT = "Game Capture";
		public static string PRODUCT_NAME_LONG = "Obvoto Game Capture HD";
		public static string PRODUCT_FAMILY_NAME = "Obvoto Game Capture";

		public static string PRODUCT_HOMEPAGE = "www.vendor.example/game-capture";

		#region product name, prefix 
		/// <summary>
		/// Start of CAPTURE_LIBRARY_FOLDERNAME, which is concatenated once during static
		/// initialization; reassigning this field later leaves that folder name unchanged.
		/// </summary>
		public static string PRODUCT_PREFIX = "ObvotoGameCapture";
		public static string PRODUCT_CLIENT_NAME = "Obvoto Game Capture HD Client";
		public static string PRODUCT_CLIENT_NAME_SETUP = "Obvoto Game Capture HD Setup";
		#endregion product name, prefix
		#region url and help related
		/// <summary>
		/// Every address from GetHelpUrl begins with this prefix before any suffix is added, so
		/// changing it changes every help link at once.
		/// </summary>
		public static string PRODUCT_HELP_PREFIX = "game_capture";
		public static string PRODUCT_DEVICE_URN = "urn:schemas-obvoto-com:device:game_capture:1";
		#endregion url and help related
		#region product id related
		public static string PRODUCT_VIDEO_CAPTURE_FILTER_SHORT = "Obvoto Game Capture";
		#endregion product id related


		public static string PRODUCT_SOUND_CAPTURE_SHORT = "Virtual Audio Input (Obvoto)";
		#endregion definitions

		#region updater related
		public static string AUTOUPDATE_SERVER = "updates.vendor.example/wincapture";
		public static string AUTOUPDATE_STAGING_SERVER = "updates-staging.vendor.example/wincapture";

		public static string AUTOUPDATE_URL = "http://updates.vendor.example/wincapture/autoupdate.aspx";
		public static string AUTOUPDATE_FALLBACK_URL = "http://mirror.updates.vendor.example/wincapture/versions.xml";
		#endregion updater related

		#region expiration date for beta versions
		/// <summary>
		/// Built with the days, hours, minutes, seconds constructor, giving seven days; as a
		/// TimeSpan it can be subtracted from ExpirationDate directly.
		/// </summary>
		public static TimeSpan ExpirationPriorWarning = new TimeSpan (7, 0, 0, 0); // exceeding date cause warning for this amount of time 

		public static DateTime ExpirationDate = new DateTime (9999, 12, 31, 23, 59, 59);
		#endregion expiration date for beta versions

		#region command line args

		// args for start ("named args")

		public static string COMMAND_LINE_ARG_BETA = "Obvoto.VideoCapture.Beta";
		public static string COMMAND_LINE_ARG_SILENT_INIT = "Obvoto.VideoCapture.SilentInit";
		public static string COMMAND_LINE_ARG_SILENT_RELEASE = "Obvoto.VideoCapture.Silent";
		public static string COMMAND_LINE_ARG_RESET_MESSAGE_BOXES = "Obvoto.VideoCapture.ResetMessageBoxTypes";
		public static string COMMAND_LINE_ARG_CHECK_CONSTANT_GUARD = "Obvoto.VideoCapture.CheckConstantGuard";
		public static string COMMAND_LINE_ARG_ALLOW_MULTIPLE_INSTANCES = "Obvoto.VideoCapture.AllowMultipleInstances";
		public static string COMMAND_LINE_ARG_INSTALL_VIRTUAL_AUDIO_DRIVER = "Obvoto.VideoCapture.InstallVirtualAudioInput";
		public static string COMMAND_LINE_ARG_UNINSTALL_VIRTUAL_AUDIO_DRIVER = "Obvoto.VideoCapture.UninstallVirtualAudioInput";
		public static string COMMAND_LINE_ARG_USAGE_STATISTICS = "Obvoto.VideoCapture.NoUsageStats";
		public static string COMMAND_LINE_ARG_DELETE_OVERLAY_FOLDER = "Obvoto.VideoCapture.DeleteEvad";
		public static string COMMAND_LINE_ARG_SOUND_CAPTURE_CLOSE_ALL_INSTANCES = "Obvoto.VideoCapture.SoundCaptureCloseAllInstances";
		public static string COMMAND_LINE_ARG_SOUND_CAPTURE_SHOW_CONTROL_PANEL = "Obvoto.VideoCapture.SoundCaptureShowControlPanel";
		public static string COMMAND_LINE_ARG_USE_STAGING_SERVER = "Obvoto.VideoCapture.UseStagingServer";
		public static string COMMAND_LINE_ARG_TEST_UPDATE_DIALOG = "Obvoto.VideoCapture.TestUpdateDialog";

		// these are additional "environment assignements" that are set during setup

		public static string COMMAND_LINE_ARG_SETUP_CREATE_REGISTRY_ENTRIES = "Obvoto.VideoCapture.CreateRegistryEntries";

		// registry value written by the CreateRegistryEntries switch: the install folder
		public static string EGCSETTINGS_INSTALLED_PRODUCT_ROOT_GAMECAPTURE = "InstallDir";

		// protocol of the links passed at the command line (selvevex://...)
		public static string LINK_PROTOCOL = "selvevex";
		#endregion command line args

		#region mutexes
		public static string INSTALLER_MUTEX = "ObvotoGameCaptureInstallerMutex";
		public static string APP_MUTEX = "ObvotoGameCaptureApplicationMutex";
		public static string TRAYAPP_MUTEX = "ObvotoGameCaptureTrayApplicationMutex";
		#endregion mutexes

		#region hotkeys

		/// <summary>
		/// Keys.None for the five global defaults means none of these global actions has a key
		/// combination out of the box.
		/// </summary>
		public const Keys DEFAULT_GLOBAL_HOTKEY_TOGGLE_RECORDING = Keys.None;
		public const Keys DEFAULT_GLOBAL_HOTKEY_TAKE_SCREENSHOT = Keys.None;
		public const Keys DEFAULT_GLOBAL_HOTKEY_QUICK_CAPTURE = Keys.None;
		public const Keys DEFAULT_GLOBAL_HOTKEY_TOGGLE_LIVE_COMMENTARY = Keys.None;
		public const Keys DEFAULT_GLOBAL_HOTKEY_TOGGLE_STREAMING = Keys.None;

		/// <summary>
		/// A built-in binding packs a key code and the Shift, Control and Alt modifier flags into
		/// one Keys value, so a comparison against the whole value tells Ctrl+C apart from
		/// Ctrl+Shift+C.
		/// </summary>
		public const Keys HOTKEY_HELP = Keys.F1;
		public const Keys HOTKEY_TOGGLE_FULLSCREEN = Keys.F11;
		/// <summary>
		/// HOTKEY_ABORT_SCENE_EDIT_MODE is also Escape, so the two constants hold the same value.
		/// </summary>
		public const Keys HOTKEY_LEAVE_FULLSCREEN = Keys.Escape;

		public const Keys HOTKEY_SHOW_AUDIO_RENDERER_PROPERTIES = Keys.A | Keys.Shift | Keys.Control | Keys.Alt;
		public const Keys HOTKEY_SHOW_VIDEO_RENDERER_PROPERTIES = Keys.V | Keys.Shift | Keys.Control | Keys.Alt;
		public const Keys HOTKEY_SHOW_DEBUG_STATISTICS = Keys.D | Keys.Shift | Keys.Control | Keys.Alt;

		/// <summary>
		/// The key code here is assembled from bits: LButton (0x01) | ShiftKey (0x10) | Space
		/// (0x20) is 0x31, the code of Keys.D1, so this is Ctrl+1. With RButton (0x02) instead, the
		/// next line gives 0x32, which is Ctrl+2. Changing one member bit changes the key, not just
		/// a modifier.
		/// </summary>
		public const Keys HOTKEY_SWITCH_TO_PAGE_CAPTURE = Keys.LButton | Keys.ShiftKey | Keys.Space | Keys.Control;
		public const Keys HOTKEY_SWITCH_TO_PAGE_EDIT = Keys.RButton | Keys.ShiftKey | Keys.Space | Keys.Control;

		public const Keys HOTKEY_SNAPSHOT_TO_FILE = Keys.C | Keys.Shift | Keys.Control | Keys.Alt;
		/// <summary>
		/// Differs from HOTKEY_SNAPSHOT_TO_FILE only by the Alt flag.
		/// </summary>
		public const Keys HOTKEY_SNAPSHOT_TO_CLIPBOARD = Keys.C | Keys.Shift | Keys.Control;

		public const Keys HOTKEY_TIMELINE_RESET_CLIPLIST = Keys.Z | Keys.Shift | Keys.Control | Keys.Alt;
		public const Keys HOTKEY_TIMELINE_UNDO = Keys.Z | Keys.Control;
		public const Keys HOTKEY_TIMELINE_REDO = Keys.Y | Keys.Control;
		public const Keys HOTKEY_TIMELINE_SPLIT = Keys.S | Keys.Shift | Keys.Control;
		public const Keys HOTKEY_TIMELINE_START_POS = Keys.Home;
		public const Keys HOTKEY_TIMELINE_STOP_POS = Keys.End;
		public const Keys HOTKEY_TIMELINE_SELECT_ALL = Keys.A | Keys.Control;
		public const Keys HOTKEY_TIMELINE_UNSELECT_ALL = Keys.A | Keys.Shift | Keys.Control;
		public const Keys HOTKEY_TIMELINE_SELECT_AT_PLAYHEAD = Keys.A | Keys.Control | Keys.Alt;
		/// <summary>
		/// LButton|RButton|MButton|Space is 0x01+0x02+0x04+0x20 = 0x27, which is Keys.Right, so
		/// this is Ctrl+Right. Dropping RButton on the next line gives 0x25, which is Keys.Left, so
		/// that one is Ctrl+Left.
		/// </summary>
		public const Keys HOTKEY_TIMELINE_SELECT_NEXT = Keys.LButton | Keys.RButton | Keys.MButton | Keys.Space | Keys.Control;
		public const Keys HOTKEY_TIMELINE_SELECT_PREVIOUS = Keys.LButton | Keys.MButton | Keys.Space | Keys.Control;

		public const Keys HOTKEY_PLAY_PAUSE = Keys.Space;
		public const Keys HOTKEY_JUMP_FORWARD_SINGLE = Keys.Right;
		public const Keys HOTKEY_JUMP_BACKWARD_SINGLE = Keys.Left;
		/// <summary>
		/// Same bit patterns as the select pair: 0x27 is Right and 0x25 is Left. The medium jumps
		/// are therefore Ctrl+Alt+Right/Left and the large jumps, which add Shift, are
		/// Ctrl+Shift+Alt+Right/Left; the single jumps use the plain arrows.
		/// </summary>
		public const Keys HOTKEY_JUMP_FORWARD_MEDIUM = Keys.LButton | Keys.RButton | Keys.MButton | Keys.Space | Keys.Control | Keys.Alt;
		public const Keys HOTKEY_JUMP_BACKWARD_MEDIUM = Keys.LButton | Keys.MButton | Keys.Space | Keys.Control | Keys.Alt;
		public const Keys HOTKEY_JUMP_FORWARD_LARGE = Keys.LButton | Keys.RButton | Keys.MButton | Keys.Space | Keys.Shift | Keys.Control | Keys.Alt;
		public const Keys HOTKEY_JUMP_BACKWARD_LARGE = Keys.LButton | Keys.MButton | Keys.Space | Keys.Shift | Keys.Control | Keys.Alt;
		public const Keys HOTKEY_DELETE = Keys.Delete;
		public const Keys HOTKEY_TOGGLE_RECORDING = Keys.R | Keys.Control;
		public const Keys HOTKEY_TOGGLE_MUTE = Keys.M | Keys.Control;
		public const Keys HOTKEY_TOGGLE_PREVIEW = Keys.P | Keys.Control;
		/// <summary>
		/// Also 0x27 and 0x25, which gives Alt+Right and Alt+Left.
		/// </summary>
		public const Keys HOTKEY_FAST_FORWARD = Keys.LButton | Keys.RButton | Keys.MButton | Keys.Space | Keys.Alt;
		public const Keys HOTKEY_FAST_REWIND = Keys.LButton | Keys.MButton | Keys.Space | Keys.Alt;
		/// <summary>
		/// Keys.Add and Keys.Subtract are the numeric keypad plus and minus keys, not the main-row
		/// ones.
		/// </summary>
		public const Keys HOTKEY_ZOOM_IN = Keys.Add | Keys.Control;
		public const Keys HOTKEY_ZOOM_OUT = Keys.Subtract | Keys.Control;

		public const Keys HOTKEY_TOGGLE_STREAMING = Keys.S | Keys.Control | Keys.Alt;
		public const Keys HOTKEY_TOGGLE_AUDIO_DUBBING = Keys.L | Keys.Control;
		public const Keys HOTKEY_TOGGLE_SHOW_SIDEBAR = Keys.F10;
		public const Keys HOTKEY_REMULTIPLEX_FILE = Keys.R | Keys.Shift | Keys.Control | Keys.Alt;
		/// <summary>
		/// Keys.Decimal is the keypad decimal-point key.
		/// </summary>
		public const Keys HOTKEY_RESET_SCENE = Keys.Decimal;

		/// <summary>
		/// The ten scene slots map to the digit row, with D0 as the tenth, which matches
		/// OVERLAYS_MAX_SCENES = 10. The NUM block repeats them on the keypad, with NumPad0 as the
		/// tenth.
		/// </summary>
		public const Keys HOTKEY_LOAD_SCENE_1 = Keys.D1;
		public const Keys HOTKEY_LOAD_SCENE_2 = Keys.D2;
		public const Keys HOTKEY_LOAD_SCENE_3 = Keys.D3;
		public const Keys HOTKEY_LOAD_SCENE_4 = Keys.D4;
		public const Keys HOTKEY_LOAD_SCENE_5 = Keys.D5;
		public const Keys HOTKEY_LOAD_SCENE_6 = Keys.D6;
		public const Keys HOTKEY_LOAD_SCENE_7 = Keys.D7;
		public const Keys HOTKEY_LOAD_SCENE_8 = Keys.D8;
		public const Keys HOTKEY_LOAD_SCENE_9 = Keys.D9;
		public const Keys HOTKEY_LOAD_SCENE_10 = Keys.D0;
		public const Keys HOTKEY_LOAD_SCENE_NUM1 = Keys.NumPad1;
		public const Keys HOTKEY_LOAD_SCENE_NUM2 = Keys.NumPad2;
		public const Keys HOTKEY_LOAD_SCENE_NUM3 = Keys.NumPad3;
		public const Keys HOTKEY_LOAD_SCENE_NUM4 = Keys.NumPad4;
		public const Keys HOTKEY_LOAD_SCENE_NUM5 = Keys.NumPad5;
		public const Keys HOTKEY_LOAD_SCENE_NUM6 = Keys.NumPad6;
		public const Keys HOTKEY_LOAD_SCENE_NUM7 = Keys.NumPad7;
		public const Keys HOTKEY_LOAD_SCENE_NUM8 = Keys.NumPad8;
		public const Keys HOTKEY_LOAD_SCENE_NUM9 = Keys.NumPad9;
		public const Keys HOTKEY_LOAD_SCENE_NUM10 = Keys.NumPad0;
		/// <summary>
		/// RButton|MButton|Back|Space is 0x02+0x04+0x08+0x20 = 0x2E, which is Keys.Delete, so this
		/// is Ctrl+Shift+Delete. The next line, without Shift, is Ctrl+Delete, while HOTKEY_DELETE
		/// is plain Delete.
		/// </summary>
		public const Keys HOTKEY_MAKE_SCENE_EMPTY = Keys.RButton | Keys.MButton | Keys.Back | Keys.Space | Keys.Shift | Keys.Control;
		public const Keys HOTKEY_RESET_SCENE_DEFAULT = Keys.RButton | Keys.MButton | Keys.Back | Keys.Space | Keys.Control;
		public const Keys HOTKEY_ABORT_SCENE_EDIT_MODE = Keys.Escape;

		/// <summary>
		/// Plain ints with no unit attached. SLIDE_SIDEBAR_DURATION_MS is initialized from the
		/// large step, so changing 240 here also changes that animation length.
		/// </summary>
		public const int TIMELINE_STEP_SINGLE = 1;
		public const int TIMELINE_STEP_MEDIUM = 40;
		public const int TIMELINE_STEP_LARGE = 240;

		#endregion hotkeys

		#region files and folders

		public static string SETTINGS_PASSWORD_KEY = "YOUR_SETTINGS_PASSWORD_KEY";
		public static string SETTINGS_FILENAME = "Settings.xml";
		public static string SETTINGS_FILENAME_XSL = "Settings.xsl";
		public static string SETTINGS_FILENAME_XSL_XML = "Settings.cshtml.xml";
		public static string APPEARANCE_FILENAME = "Appearance.xml";
		public static string LOG_FOLDER = "Logs";
		public static string SETTINGS_BACKUPFOLDER_NAME = "SettingsBackup";
		public static string USAGE_FOLDER = "Usage";
		public static string LOG_FILENAME = "Application.log";
		public static string IMAGES_FOLDER = "Images";
		public static string OVERLAYS_FOLDER = "Overlays";
		public static string OVERLAYS_CONFIG = "Overlays.xml";
		public static string OVERLAYS_FOLDER_TEXT_OVERLAYS = "TextOverlays";
		public static string OVERLAY_TEMPLATES_FOLDER = "Html";
		public static string OVERLAY_TEMPLATES_CUSTOM_FOLDER = "Custom";
		public static string OVERLAY_TEMPLATES_WEB_FOLDER = "Web";
		public static string OVERLAYS_TINY_MCE_FOLDER = "TinyMCE";
		public static string OVERLAYS_TINY_MCE_FILE_NAME = "index.html";
		public static string OVERLAYS_TINY_MCE_FONTS_FILE = "fonts.txt";
		public static string OVERLAYS_TINY_MCE_TEXT_FILE = "text.txt";
		public static int OVERLAYS_TINY_MCE_MAX_LENGTH = 100000;

		/// <summary>
		/// Appended to TIMESHIFT_FOLDERNAME and to each CAPTURE_* name below. Static initializers
		/// run top to bottom, so this field must stay declared above them; otherwise they would
		/// read it as null, which string concatenation treats as nothing.
		/// </summary>
		public static string FILENAME_TEST = "";

		public static string TIMESHIFT_FOLDERNAME = "TimeShift" + FILENAME_TEST;

		public static string CACHE_FOLDERNAME = "Cache";
		public static string SCENES_FOLDERNAME = "Scenes";
		/// <summary>
		/// Seven days, built with the days, hours, minutes, seconds constructor.
		/// </summary>
		public static TimeSpan CACHE_IMAGES_DURATION = new TimeSpan (7, 0, 0, 0);

		public static int PLAYER_SPEEDFACTOR = 8;


		public static string STREAMING_FOLDER = "Streams";
		public static string STREAMING_LOGO_RTMP_FILENAME = "logo.jpg";

		public static string CAPTURE_LIBRARY_FOLDERNAME = PRODUCT_PREFIX + "_Library" + FILENAME_TEST;

		public static string CAPTURE_RECORDING_FILENAME = "Recording" + FILENAME_TEST;
		public static string CAPTURE_SNAPSHOT_FILENAME = "Snapshot" + FILENAME_TEST;
		public static string CAPTURE_SNAPSHOT_FOR_COVER_FILENAME = "SnapshotForCover" + FILENAME_TEST;
		public static string CAPTURE_COVER_FILENAME = "Cover" + FILENAME_TEST;
		public static string CAPTURE_ITEM_FILENAME = "Item" + FILENAME_TEST;
		public static string CAPTURE_CLIPS_FILENAME = "Clips" + FILENAME_TEST;
		public static string CAPTURE_CLIPS_EXPORTS_FILENAME = "Exports" + FILENAME_TEST;

		/// <summary>
		/// These extensions include the leading dot so they can be appended directly.
		/// POLYGONS_EXTENSION has no dot, whereas COPIED_OVERLAY_POLYGONS_FILENAME writes ".polxml"
		/// out in full.
		/// </summary>
		public static string EXTENSION_MP4 = ".mp4";
		public static string EXTENSION_M4A = ".m4a";
		public static string EXTENSION_M4V = ".m4v";
		public static string EXTENSION_TS = ".ts";
		public static string EXTENSION_PNG = ".png";
		public static string EXTENSION_DESC = ".desc";
		public static string EXTENSION_META = ".meta";
		public static string EXTENSION_JSON = ".json";
		public static string EXTENSION_BAK = ".bak";
		public static string POLYGONS_EXTENSION = "polxml";

		public static string COPIED_OVERLAY_FILENAME = "CopiedOverlay.edsx";
		public static string COPIED_OVERLAY_POLYGONS_FILENAME = "CopiedOverlay.polxml";

		public static string FILE_FORMAT_MP4 = "MPEG-4 File";

		public static string VIDEO_CAPTURE_FILTER_PROPERTIES_FILENAME = "ObvotoGameCapture.dll";

		public static string SOUND_CAPTURE_TRAY_APP_FILENAME = "ObvotoVirtualAudioInControl.exe";

		public static string OVERLAY_SCENE_IMPORT_URL = "http://vendor.example/test";
		#endregion files and folders

		#region visual sizes, limits and timings

		/// <summary>
		/// The default width equals the minimum width of 1280. The default height of 900 is 180
		/// pixels above the 720 minimum.
		/// </summary>
		public static ushort FORM_DEFAULT_WIDTH = 1280;
		public static ushort FORM_DEFAULT_HEIGHT = 900;
		public static ushort FORM_MIN_WIDTH = 1280;
		public static ushort FORM_MIN_HEIGHT = 720;

		public static ushort FORM_SIZING_AREA = 6;

		public static int DISPLAY_MINIMUM_WIDTH = 110;

		public static int DISPLAY_MAXIMUM_WIDTH = 250;

		public static ushort SPLITTER_CLIPS_DEFAULT_POS = 547;

		public static ushort SPLITTER_GROUPS_DEFAULT_POS = 209;

		/// <summary>
		/// A ushort initialized from the int const TIMELINE_STEP_LARGE. C# allows this implicit
		/// narrowing only because the value is a constant within ushort range, so a constant above
		/// 65535 there would stop this line compiling.
		/// </summary>
		public static ushort SLIDE_SIDEBAR_DURATION_MS = TIMELINE_STEP_LARGE;

		public static ushort FADE_PREVIEW_WINDOW_DURATION_MS = 300;

		/// <summary>
		/// A 4000 ms delay, i.e. four seconds, set against the 300 ms duration on the next field.
		/// </summary>
		public static ushort ANIMATE_SIDEBAR_START_MS = 4000;

		public static ushort ANIMATE_SIDEBAR_DURATION_MS = 300;

		/// <summary>
		/// The visible audio range spans 48 dB, from -48 up to 0.
		/// </summary>
		public static double MIN_VISIBLE_AUDIO_LEVEL_DB = -48;

		public static double MAX_VISIBLE_AUDIO_LEVEL_DB = 0;

		/// <summary>
		/// Minimum 200 ≤ default 230 ≤ maximum 350; keep this ordering when any of the three is
		/// changed.
		/// </summary>
		public static ushort EDITOR_MIN_HEIGHT = 200;

		public static ushort EDITOR_DEFAULT_HEIGHT = 230;

		public static ushort EDITOR_MAX_HEIGHT = 350;

		public static ushort TIMELINE_RULER_SPLITTER_SIZE = 5;

		/// <summary>
		/// 25 ms means 40 updates per second; the playhead scroll timer below uses the same rate.
		/// </summary>
		public static ushort TIMELINE_UPDATE_POSITION_MS = 25;

		public static ushort TIMELINE_PLAYHEAD_SCROLL_TIMER_MS = 25;

		/// <summary>
		/// The zoom range runs from 5 to 160 pixels per second, a factor of 32.
		/// </summary>
		public static ushort TIMELINE_MIN_PIXELS_PER_SECOND = 5;

		public static ushort TIMELINE_MAX_PIXELS_PER_SECOND = 160;

		public static ushort TIMELINE_RULER_MIN_PIXELS_BETWEEN_LINES = 200;

		/// <summary>
		/// Candidate intervals in seconds, ordered from 60 down to 1. The array is one shared,
		/// writable instance, so changing an element changes it for every reader.
		/// </summary>
		public static int[] TIMELINE_RULER_POSSIBLE_SEC_BETWEEN_LINES = { 60, 30, 20, 15, 10, 5, 1 };

		public static ushort TIMELINE_CLIP_CORNER_RADIUS = 6;

		public static ushort TIMELINE_SIZE_CLIP_AREA = 10;

		/// <summary>
		/// 500 ms, i.e. half a second.
		/// </summary>
		public static ushort TIMELINE_MOVE_CLIPS_TIMER_MS = 500;

		public static ushort TIMELINE_CLIP_PADDING_VERTICAL = 7;

		public static ushort TIMELINE_CLIP_DISTANCE = 0;

		public static ushort OVERLAYS_MAX_SCENES = 10;

		public static ushort TOOLTIPS_MAX_WIDTH = 300;

		// font of the recording timer in the control bar display
		public static string TIMER_FONT = "Microsoft Sans Serif";

		// trace texts of the clip delete action
		public static string TRACE_DELETE_ACTION = "DeleteAction";
		public static string TRACE_CANCEL_DELETE_ACTION = "DeleteAction cancelled";

		/// <summary>
		/// Composite format for string.Format: string.Format(DEVICE_NAME_FORMAT, "Capture", 2)
		/// gives "Capture [2]".
		/// </summary>
		public static string DEVICE_NAME_FORMAT = "{0} [{1}]";
		//deviceName [instanceId] 

		#region display
		public static string DISPLAY_EMPTY_TIME = "--:--";
		//in main view

		#endregion display
		#region settings
		#region filters
		//negative and positive values

		public static int SETTINGS_BRIGHTNESS_CONTRAST_SATURATION_MIN = -100;
		/// <summary>
		/// A symmetric range of 201 integer values around 0.
		/// </summary>
		public static int SETTINGS_BRIGHTNESS_CONTRAST_SATURATION_MAX = 100;

		/// <summary>
		/// Hue spans a full 360 degrees, from -180 to 180.
		/// </summary>
		public static int SETTINGS_HUE_MIN = -180;
		public static int SETTINGS_HUE_MAX = 180;
		#endregion filters
		#region streaming
		// in %

		public static int SETTINGS_BITRATEFACTOR_MIN = 100;
		/// <summary>
		/// As percentages, 100 to 375 means a factor of 1x to 3.75x.
		/// </summary>
		public static int SETTINGS_BITRATEFACTOR_MAX = 375;
		#endregion streaming
		#endregion settings
		#region ps4 
		public static bool SHOW_PLAYSTATION4_COMING_SOON = false;
		#endregion ps4 
		#region images

		public static string IMAGE_WAIT_SCREEN = "GameCaptureClientWaitScreen.png";
		#endregion images
		#region various timeouts

		/// <summary>
		/// 15000 ms is 15 seconds.
		/// </summary>
		public static int TIMEOUT_RELEASE_DEVICE_MS = 15000;

		/// <summary>
		/// A local store may take 10 s, four times the 2.5 s allowed for the remote one below.
		/// </summary>
		public static int TIMEOUT_STORE_THUMBNAIL = 10000; // local snapshot

		public static int TIMEOUT_STORE_THUMBNAIL_REMOTE = 2500; // remote snapshot

		public static int TIMEOUT_CLOSE_PLAYER = 10000;
		#endregion various timeouts
		#endregion visual sizes, limits and timings

		#region 3rd party srvices
		#region 3rd party general

		public static string THIRD_PARTY_SETTINGS_URL = "http://updates.vendor.example/wincapture/v3/ThirdParty.xml";

		#endregion 3rd party general

		#region YouTube

		/// <summary>
		/// Concatenated with PRODUCT_NAME_SHORT at initialization, so it needs that field declared
		/// above it, and it keeps the text it received then.
		/// </summary>
		public static string YOUTUBE_CLIENT_ID = "YOUR_YOUTUBE_CLIENT_ID " + PRODUCT_NAME_SHORT;

		public static string YOUTUBE_DEVELOPER_KEY = "YOUR_YOUTUBE_DEVELOPER_KEY";

		/// <summary>
		/// YOUTUBE_DEFAULT_CATEGORY_ID holds the same value in a separate field; changing one
		/// leaves the other as it was.
		/// </summary>
		public static string YOUTUBE_DEFAULT_CATEGORY = "22";

		public static bool YOUTUBE_SHOW_OBVOTO_GAMING_PLAYLIST = false;

		public static string YOUTUBE_ENCRYPTION_KEY = "YOUR_YOUTUBE_ENCRYPTION_KEY";

		/// <summary>
		/// 128 GiB = 2^37 = 137,438,953,472 bytes. The L suffixes make the multiplication 64-bit;
		/// written in int, the constant expression would overflow past about 2^31 and fail to
		/// compile.
		/// </summary>
		public static long YOUTUBE_MAX_FILE_SIZE_BYTES = 128L * 1024L * 1024L * 1024L;

		/// <summary>
		/// 900 s, i.e. 15 minutes, or 900,000 ms.
		/// </summary>
		public static long YOUTUBE_MAX_FILE_DURATION_MS = 900L * 1000L;

		public static string YOUTUBE_STREAMING_CLIENT_ID = "YOUR_YOUTUBE_STREAMING_CLIENT_ID";
		public static string YOUTUBE_STREAMING_CLIENT_SECRET = "YOUR_YOUTUBE_STREAMING_CLIENT_SECRET";
		public static string YOUTUBE_STREAMING_ENCRYPTION_KEY = "YOUR_YOUTUBE_STREAMING_ENCRYPTION_KEY";

			
		public static string YOUTUBE_DEFAULT_CATEGORY_ID = "22";

			
		#endregion YouTube

		#region Facebook

		public static string FACEBOOK_APP_ID = "";
		public static string FACEBOOK_APP_SECRET = "";

		public static string FACEBOOK_ENCRYPTION_KEY = "";

		/// <summary>
		/// 1 GiB = 1,073,741,824 bytes.
		/// </summary>
		public static long FACEBOOK_MAX_FILE_SIZE_BYTES = 1024L * 1024L * 1024L;

		/// <summary>
		/// 3 hours = 10,800,000 ms.
		/// </summary>
		public static long FACEBOOK_MAX_FILE_DURATION_MS = 3L * 60L * 60L * 1000L;

		#endregion Facebook

		#region Restream

		public static string RESTREAM_IO_APP_ID = "1";
		public static string RESTREAM_IO_APP_SECRET = "YOUR_RESTREAM_IO_APP_SECRET";

		public static string RESTREAM_IO_ENCRYPTION_KEY = "YOUR_RESTREAM_IO_ENCRYPTION_KEY";
		public static string RESTREAM_IO_SERVERS_FILENAME = "RestreamIoServers.xml";

		#endregion Restream

		#region Twitter

		public static string TWITTER_ENCRYPTED_CONSUMER_KEY = "No Key - not necessary";
		public static string TWITTER_ENCRYPTED_CONSUMER_SECRET = "YOUR_TWITTER_CONSUMER_SECRET";
		public static string TWITTER_ENCRYPTION_KEY = "YOUR_TWITTER_ENCRYPTION_KEY";

		/// <summary>
		/// 512 MiB = 536,870,912 bytes.
		/// </summary>
		public static long TWITTER_MAX_FILE_SIZE_BYTES = 512L * 1024L * 1024L;

		public static long TWITTER_MAX_FILE_DURATION_MS = 140L * 1000L; // 140sec

		#endregion Twitter

		#region service names
		/// <summary>
		/// A separate, writable field that SERVICE_NAME_YOUTUBE reads on every access, so
		/// reassigning it changes the name returned.
		/// </summary>
		public static string YoutubeLocKey = "txt_streaming_service_name_youtube";
		/// <summary>
		/// Each getter calls Loc.GetString on every read instead of caching. A name is therefore
		/// looked up anew each time, and any change in what GetString returns appears on the next
		/// read.
		/// </summary>
		public static string SERVICE_NAME_TWITCH_TV { get { return Obvoto.BaseClasses.Localization.Loc.GetString ("txt_streaming_service_name_twitchtv"); } }
		public static string SERVICE_NAME_YOUTUBE { get { return Obvoto.BaseClasses.Localization.Loc.GetString (YoutubeLocKey); } }
		public static string SERVICE_NAME_USTREAM { get { return Obvoto.BaseClasses.Localization.Loc.GetString ("txt_streaming_service_name_ustream"); } }
		public static string SERVICE_NAME_DAILYMOTION { get { return Obvoto.BaseClasses.Localization.Loc.GetString ("txt_streaming_service_name_dailymotion"); } }
		public static string SERVICE_NAME_FACEBOOK { get { return Obvoto.BaseClasses.Localization.Loc.GetString ("txt_streaming_service_name_facebook"); } }
		public static string SERVICE_NAME_RESTREAM_IO { get { return Obvoto.BaseClasses.Localization.Loc.GetString ("txt_streaming_service_name_restreamio"); } }
		public static string SERVICE_NAME_BEAM { get { return Obvoto.BaseClasses.Localization.Loc.GetString ("txt_streaming_service_name_beam2"); } }
		#endregion service names

		#region Twitch
		public static string TWITCH_CLIENT_ID = "YOUR_TWITCH_CLIENT_ID";
		public static string TWITCH_CLIENT_SECRET = "YOUR_TWITCH_CLIENT_SECRET";

		public static string TWITCH_ENCRYPTION_KEY = "YOUR_TWITCH_ENCRYPTION_KEY";

		public static string TWITCH_SERVERS_FILENAME = "servers.xml";

		#endregion Twitch

		#region Ustream

		public static string USTREAM_CLIENT_KEY = "YOUR_USTREAM_CLIENT_KEY";
		public static string USTREAM_CLIENT_SECRET = "YOUR_USTREAM_CLIENT_SECRET";

		public static string USTREAM_ENCRYPTION_KEY = "YOUR_USTREAM_ENCRYPTION_KEY";

		#endregion Ustream


		#region Dailymotion

		public static string DAILYMOTION_CLIENT_KEY = "YOUR_DAILYMOTION_CLIENT_KEY";
		public static string DAILYMOTION_CLIENT_SECRET = "YOUR_DAILYMOTION_CLIENT_SECRET";

		public static string DAILYMOTION_ENCRYPTION_KEY = "YOUR_DAILYMOTION_ENCRYPTION_KEY";
		public static string DAILYMOTION_DEFAULT_CATEGORY_ID = "news";
		#endregion Dailymotion

		#region Using external applications
		public static string WINDOWS_LIVE_MOVIE_MAKE_DOWNLOAD_PAGE = "http://windows.microsoft.com/en-US/windows-live/essentials-other#essentials=other";

		public static string WINDOWS_EXPLORER = "explorer.exe";

		#endregion Using external applications

		#region File export

		public static string FILE_EXPORT_NATIVE_NAME = "Captured";
		/// <summary>
		/// Contains the same "{#}" token text as FILE_EXPORT_NUMBER, written out separately, so the
		/// two no longer match if only one is changed.
		/// </summary>
		public static string FILE_EXPORT_PROGRESSIVE_NAME = "Captured_{#}";
		public static string FILE_EXPORT_TITLE = "{title}";
		public static string FILE_EXPORT_GAME = "{game}";
		public static string FILE_EXPORT_DATE = "{date}";
		public static string FILE_EXPORT_TIME = "{time}";
		public static string FILE_EXPORT_DATETIME = "{datetime}";
		public static string FILE_EXPORT_NUMBER = "{#}";

		/// <summary>
		/// Custom DateTime format strings. Hours use HH (24-hour clock), and the parts are
		/// separated by hyphens because Windows file names cannot contain colons; for example,
		/// 14:05:09 formats as "14-05-09".
		/// </summary>
		public static string FILE_EXPORT_DATE_FORMAT = "yyyy-MM-dd";
		public static string FILE_EXPORT_TIME_FORMAT = "HH-mm-ss";
		public static string FILE_EXPORT_DATETIME_FORMAT = "yyyy-MM-dd_HH-mm-ss";

		// Loc keys of the export file name tokens
		public static string FILE_EXPORT_HEADER_STRING_TITLE = "FILE_EXPORT_HEADER_STRING_TITLE";
		public static string FILE_EXPORT_HEADER_STRING_GAME = "FILE_EXPORT_HEADER_STRING_GAME";
		public static string LOC_FILE_EXPORT_HEADER_STRING_DATETIME = "LOC_FILE_EXPORT_HEADER_STRING_DATETIME";
		public static string LOC_FILE_EXPORT_HEADER_STRING_DATE = "LOC_FILE_EXPORT_HEADER_STRING_DATE";
		public static string LOC_FILE_EXPORT_HEADER_STRING_TIME = "LOC_FILE_EXPORT_HEADER_STRING_TIME";

		// keys of the tag auto-completion lists
		public static string CAPTURE_OPTION_STRING_TITLE = "Title";
		public static string CAPTURE_OPTION_STRING_GAME = "Game";
		public static string CAPTURE_OPTION_STRING_CONFIGURATION = "Configuration";
		public static string CAPTURE_OPTION_STRING_LEVEL = "Level";

		// picture settings profiles
		public static string DEFAULT_PICTURE_SETTINGS_PROFILE_NAME = "Default";
		public static string USER_PICTURE_PROFILE_PREFIX = "User";
		public static string USER_PICTURE_PROFILE_PREFIX_HIDDEN = "_User";



		#endregion File export
		#endregion 3rd party srvices

		#region Hockey App
		public static string HOCKEY_PACKAGE_NAME = "Game Capture";
		public static string HOCKEY_ENCRYPTION_KEY = "YOUR_HOCKEY_ENCRYPTION_KEY";
		public static string HOCKEY_APP_ID = "YOUR_HOCKEY_APP_ID";
		#endregion Hockey App

		#region EVAD (evil ad)

		public static string EVAD_NAME = "Overlays";
		#endregion EVAD

		#region help links

		/// <summary>
		/// Builds the address in three stages: a per-type suffix is appended to the help prefix,
		/// then a language part, then "/" and the current region. Help and ProductHome add no
		/// suffix, and the first case adds ".html" before the language part. languageCode must not
		/// be null, since its Length is read. For example, Hotkeys with "de" in an Austrian region
		/// gives ...game_capture_hotkeys_de/at.
		/// </summary>
		public static string GetHelpUrl (HelpLinkType type, string languageCode)
		{
			string url = "http://help.capture-vendor.example/" + PRODUCT_HELP_PREFIX;

			switch (type) {
			case HelpLinkType.ObvotoHome:
				url += ".html";
				break;
			case HelpLinkType.ProductHome:
				url += "";
				break;
			case HelpLinkType.Help:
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
			// Reached for enum values without a case, including integers cast to HelpLinkType; the
			// early return leaves out the language and region parts.
			default:
				return "";
			}

			// A non-empty code appends "_" and the code, and the following test appends "_en" only
			// when the code is empty. So "" yields "_en" and "fr" yields "_fr", never both.
			bool hasLanguage = languageCode.Length > 0;
			if (hasLanguage) {
				url += "_";
				url += languageCode;
			}

			if (languageCode.Length > 0)
				url += "";
			else
				url += "_en";

			url += "/";
			// RegionInfo.CurrentRegion comes from the current culture, not from languageCode, so
			// the language and region parts can differ, as in "_fr/ca".
			url += RegionInfo.CurrentRegion.TwoLetterISORegionName.ToLower ();

			return url;
		}

		/// <summary>
		/// Builds the address through GetHelpUrl, traces it and passes it to Process.Start, which
		/// hands the string to the shell so the registered default handler opens it. Any exception
		/// from starting is caught and traced, not rethrown, and the address is returned either
		/// way. Each trace call is guarded because Game.VideoCaptureApi can be null.
		/// </summary>
		public static string OpenHelpUrl (HelpLinkType type, string languageCode)
		{
			// The type name and language code are concatenated with no separator, so Hotkeys with
			// "de" is traced as "Hotkeysde".
			if (Game.VideoCaptureApi != null)
				Game.VideoCaptureApi.TraceIn ("", "" + type.ToString () + "" + languageCode + "");

			string url = GetHelpUrl (type, languageCode);

			if (Game.VideoCaptureApi != null)
				Game.VideoCaptureApi.TraceLine (TraceLevel.Info, url);

			try {
				Process.Start (url);
			} catch (Exception e) {
				if (Game.VideoCaptureApi != null)
					Game.VideoCaptureApi.TraceLine (TraceLevel.Error, e.Message);
			}

			if (Game.VideoCaptureApi != null)
				Game.VideoCaptureApi.TraceOut ("", "");

			return url;
		}

		#endregion help links

		#region value conversions

		/// <summary>
		/// Quadratic in the decibel value: 0.0032·d² + 0.297·d. 0 dB gives 0; -10 dB gives 0.32 −
		/// 2.97 = −2.65; and -48 dB, the MIN_VISIBLE_AUDIO_LEVEL_DB value, gives 7.3728 − 14.256 =
		/// −6.8832. The curve's lowest point lies at −0.297 / 0.0064 ≈ −46.4 dB, so below that the
		/// result rises again.
		/// </summary>
		public static double TransformFromDecibel (double decibel)
		{
			return 0.0032 * Math.Pow (decibel, 2) + 0.297 * decibel;
		}

		/// <summary>
		/// Maps a setting, clamped to 0..10000, linearly onto valueMin..valueMax. The maximum comes
		/// before the minimum in the parameter list. Clamping first means an out-of-range setting
		/// lands on an end of the range instead of beyond it. With valueMax 180 and valueMin −180,
		/// setting 2500 gives 2500·360/10000 = 90 and −180 + 90 = −90; 5000 gives 0; and 12000
		/// clamps to 10000 and gives 180.
		/// </summary>
		public static int VALUE_FROM_SETTING (int setting, int valueMax, int valueMin)
		{
			setting = Math.Min (setting, 10000);
			setting = Math.Max (setting, 0);

			// Computed in double so that setting × range cannot overflow int and the division
			// keeps its fraction until the final rounding. Math.Round uses banker's rounding, so
			// an exact .5 goes to the even integer: with a range of 0..5000, setting 1 gives 0.5 →
			// 0, and setting 3 gives 1.5 → 2.
			double range = valueMax - valueMin;
			double steps = 10000;
			double value = setting * range / steps;

			return (int)Math.Round (valueMin + value);
		}

		#endregion value conversions

	}
}
