/*
 * Starts the capture application and holds its process-wide state. Main registers the UI languages
 * and reads the command-line switches. Switches that need no main window (registry entry, sound
 * panel, self-check child, install and uninstall) do their work and exit early or skip the UI. For
 * a normal start, Main takes the named instance mutexes and loads settings. It runs a chain of
 * environment checks, initializes the video API and its library, starts background threads and
 * runs the main form. When the form closes, Main tears everything down in roughly reverse order.
 * Fields such as settings, videoCaptureApi, systemDescription and the cached performance figures
 * are shared between Main, its helper threads and the static query methods further down. The
 * overlay helpers copy default overlay content from the install folder into the user's AppData
 * folder.
 */
using Obvoto.BaseClasses;
using Obvoto.BaseClasses.AutoUpdate;
using Obvoto.BaseClasses.Localization;
using Obvoto.BaseClasses.UI;
using Obvoto.VideoCapture;
using Obvoto.VideoCapture.UsageStatistics;
using GameCapture;
using GameCapture.GameCaptureUI;
using GameCapture.Localization;
using GameCapture.Properties;
using GameCapture.UsageStatistics;
using Microsoft.Win32;
using Microsoft.WindowsAPICodePack.ApplicationServices;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Management;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

/// <summary>
/// Static Game Capture class
/// </summary>
internal static class Game
{
    #region Private Static Members

    /// <summary>
    /// Stays null until the worker started by HandleSystemInfoCompleteAsync has waited for system
    /// information and built the tracker. Any code that runs earlier, or in a run where collecting
    /// system information failed, sees null and must check for it.
    /// </summary>
    private static ApplicationInsightsEgcw userStatistics;

    /// <summary>
    /// Written once by SystemInfoThread and left null if collection throws.
    /// HandleSystemInfoCompleteAsync reads it after that thread ends. The performance checks read
    /// it for the core count and fall back to a WMI query when it is null or reports zero cores.
    /// </summary>
    private static SystemDescription systemDescription;

    /// <summary>
    /// Polled by the HandleSystemInfoCompleteAsync worker until it is no longer alive, and aborted
    /// at shutdown if it is still running.
    /// </summary>
    private static Thread systemInfoThread;

    /// <summary>
    /// Created in Main only when LicenseManager reports runtime usage, so in the forms designer it
    /// stays null. Every later step goes through the VideoCaptureApi property, and the library and
    /// API are released near the end of Main.
    /// </summary>
    private static VideoCaptureApiEx videoCaptureApi;

    /// <summary>
    /// Owned by the primary instance from startup until the main form's Load handler releases and
    /// closes it. CheckForRunningInstances also tries to create it to learn whether a first
    /// instance is still starting up.
    /// </summary>
    private static Mutex appMutex;

    /// <summary>
    /// Whoever creates this named mutex is treated as the primary instance. It is created owned on
    /// the main thread and released on that same thread at the end of Main, as Mutex ownership
    /// requires.
    /// </summary>
    private static Mutex installerMutex;

    /// <summary>
    /// Assigned only on the path where another process already holds the installer mutex. Once
    /// created, it stays owned by this process.
    /// </summary>
    private static Mutex trayAppMutex;

    /// <summary>
    /// Handed to Loc.SetManager as the first localization step, before any language is added or any
    /// string is looked up.
    /// </summary>
    private static LocalizationManager localizationManager = new LocalizationManager(false);

    /// <summary>
    /// Initialized in Main. At shutdown it is disposed and set to null, so it must not be used
    /// after the settings dispose step.
    /// </summary>
    private static SettingsContainer settings = new SettingsContainer();

    private static GameCapture.Appearance appearance = new GameCapture.Appearance();

    /// <summary>
    /// Set only for interactive runs, from the driver query. When it stays false and initialization
    /// succeeded, Main asks whether to run without the stream command.
    /// </summary>
    private static bool supportsDX11;
    private static GameCaptureFormMain mainForm;
    private static UserInterfaceManager uiManager;

    /// <summary>
    /// Two independent state managers created at type initialization, one for each StateManagerType
    /// value used here.
    /// </summary>
    private static StateManager captureStateManager = new StateManager(StateManagerType.Capture);
    private static StateManager editStateManager = new StateManager(StateManagerType.Edit);

    /// <summary>
    /// Fires immediately and then every 10,000 ms. It is disposed at shutdown, after which the
    /// thread execution state is reset.
    /// </summary>
    private static System.Threading.Timer keepAwakeTimer;

    /// <summary>
    /// Shared ToolTip. Main sets its delays and hooks Popup so that long texts are wrapped by
    /// UpdateTooltipSize.
    /// </summary>
    private static ToolTip toolTips = new ToolTip();

    /// <summary>
    /// Cached results of SystemInfo.GetPerformanceData. A value of 0 means no data was available;
    /// the checks below treat that as "unknown".
    /// </summary>
    private static double dshowEncodeTime;
    private static double videoEncodeScore;
    /// <summary>
    /// Makes SystemInfo.GetPerformanceData run at most once per process. The method is queried on
    /// the first performance check, whether it succeeds or fails, and never again.
    /// </summary>
    private static bool performanceDataFetched;

    /// <summary>
    /// Fonts are added in a fixed order before the main form is created: the digital font first,
    /// the custom font second. The two FontFamily properties depend on that order through indices 0
    /// and 1.
    /// </summary>
    private static PrivateFontCollection fontCollection = new PrivateFontCollection();

    /// <summary>
    /// True when the staging-server switch was on the command line; it is set once during Main.
    /// </summary>
    private static bool useStagingServer;

    private static EGCAPILite apiLite;

    #endregion

    #region Public Properties

    public static ApplicationInsightsEgcw UserStatistics
    {
        get { return userStatistics; }
    }

    public static VideoCaptureApiEx VideoCaptureApi
    {
        get { return videoCaptureApi; }
    }

    /// <summary>
    /// Returns null under design-time usage mode, so any control that reads Settings while hosted
    /// in the forms designer must handle null.
    /// </summary>
    public static SettingsContainer Settings
    {
        get
        {
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return null;
            return settings;
        }
    }

    /// <summary>
    /// Like Settings, yields null under design-time usage mode and the shared Appearance instance
    /// otherwise.
    /// </summary>
    public static GameCapture.Appearance Appearance
    {
        get
        {
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime)
                return null;
            return appearance;
        }
    }

    public static bool SupportsDX11
    {
        get { return supportsDX11; }
    }

    public static UserInterfaceManager UiManager
    {
        get { return uiManager; }
    }

    /// <summary>
    /// Picks the icon resource that matches the bitness of the running process, not of the
    /// operating system.
    /// </summary>
    public static Icon AppIcon
    {
        get
        {
            if (Environment.Is64BitProcess)
                return GameCapture.Properties.Resources.GameCapture64;
            else return GameCapture.Properties.Resources.GameCapture32;
        }
    }

    public static StateManager CaptureStateManager
    {
        get { return captureStateManager; }
    }

    public static StateManager EditStateManager
    {
        get { return editStateManager; }
    }

    public static ToolTip ToolTips
    {
        get { return toolTips; }
    }

    /// <summary>
    /// Index 0 is the first font added in Main. Returns null until fonts have been added, or if the
    /// collection holds no family.
    /// </summary>
    public static FontFamily DigitalFontFamily
    {
        get
        {
            if ((fontCollection != null) && (fontCollection.Families != null) && (fontCollection.Families.Length >= 1))
                return fontCollection.Families[0];
            else return null;
        }
    }

    /// <summary>
    /// Index 1 exists only if both fonts were added successfully; otherwise this returns null.
    /// </summary>
    public static FontFamily CustomFontFamily
    {
        get
        {
            if ((fontCollection != null) && (fontCollection.Families != null) && (fontCollection.Families.Length >= 2))
                return fontCollection.Families[1];
            else return null;
        }
    }

    public static bool UseStagingServer
    {
        get { return useStagingServer; }
    }

    public static EGCAPILite ApiLite
    {
        get
        {
            return apiLite;
        }
    }
    #endregion
    #region Entry Points

    /// <summary>
    /// Runs on an STA thread as Windows Forms requires. Every path returns 0 except the self-check
    /// child run, which returns 23 so that the parent can tell the check completed.
    /// </summary>
    [STAThread]
    private static int Main(string[] commandLine)
    {
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);

        // Setup language manager
        Obvoto.BaseClasses.Localization.Loc.SetManager(localizationManager);
        // Languages are registered before anything can show a message, because every error path
        // below formats its text through Loc.GetString. CHS and CHT both map to the same Chinese
        // string table.
        Obvoto.BaseClasses.Localization.Loc.AddLanguage(LocalizationLanguageInfo.AR, Strings_Arabic.Instance);
        Obvoto.BaseClasses.Localization.Loc.AddLanguage(LocalizationLanguageInfo.CHS, Strings_Chinese.Instance);
        Obvoto.BaseClasses.Localization.Loc.AddLanguage(LocalizationLanguageInfo.CHT, Strings_Chinese.Instance);
        Obvoto.BaseClasses.Localization.Loc.AddLanguage(LocalizationLanguageInfo.DA, Strings_Danish.Instance);
        Obvoto.BaseClasses.Localization.Loc.AddLanguage(LocalizationLanguageInfo.NL, Strings_Dutch.Instance);
        Obvoto.BaseClasses.Localization.Loc.AddLanguage(LocalizationLanguageInfo.EN, Strings_English.Instance);
        Obvoto.BaseClasses.Localization.Loc.AddLanguage(LocalizationLanguageInfo.FR, Strings_French.Instance);
        Obvoto.BaseClasses.Localization.Loc.AddLanguage(LocalizationLanguageInfo.DE, Strings_German.Instance);
        Obvoto.BaseClasses.Localization.Loc.AddLanguage(LocalizationLanguageInfo.IT, Strings_Italian.Instance);
        Obvoto.BaseClasses.Localization.Loc.AddLanguage(LocalizationLanguageInfo.JA, Strings_Japanese.Instance);
        Obvoto.BaseClasses.Localization.Loc.AddLanguage(LocalizationLanguageInfo.PTPT, Strings_Portuguese_Portugal.Instance);
        Obvoto.BaseClasses.Localization.Loc.AddLanguage(LocalizationLanguageInfo.PTBR, Strings_Portuguese_Brazil.Instance);
        Obvoto.BaseClasses.Localization.Loc.AddLanguage(LocalizationLanguageInfo.RU, Strings_Russian.Instance);
        Obvoto.BaseClasses.Localization.Loc.AddLanguage(LocalizationLanguageInfo.ESES, Strings_Spanish.Instance);
        Obvoto.BaseClasses.Localization.Loc.AddLanguage(LocalizationLanguageInfo.SV, Strings_Swedish.Instance);

        Trace.WriteLine("commandLine=" + Environment.CommandLine);

        // Check if any special command was passed at the command line
        bool isSilentInit = Common.CommandLineIncludes(commandLine, GameCaptureGlobals.COMMAND_LINE_ARG_SILENT_INIT);
        bool isCreateRegistryEntries = Common.CommandLineIncludes(commandLine, GameCaptureGlobals.COMMAND_LINE_ARG_SETUP_CREATE_REGISTRY_ENTRIES);
        bool isShowSoundCaptureControlPanel = Common.CommandLineIncludes(commandLine, GameCaptureGlobals.COMMAND_LINE_ARG_SOUND_CAPTURE_SHOW_CONTROL_PANEL);
        bool isResetMessageBoxes = Common.CommandLineIncludes(commandLine, GameCaptureGlobals.COMMAND_LINE_ARG_RESET_MESSAGE_BOXES);
        // The uninstall switch is the start of the setup switch, so a setup run is never taken for
        // an uninstall run.
        bool isSetupUninstall = !isSilentInit && Common.CommandLineIncludes(commandLine, GameCaptureGlobals.COMMAND_LINE_ARG_SILENT_RELEASE);
        // isSilent is true for any of the switches that run without the main UI. Many later steps
        // (checks, dialogs, crash reporting, the main form) are skipped when it is set.
        bool isSilent = isSilentInit | isCreateRegistryEntries | isShowSoundCaptureControlPanel | isResetMessageBoxes | isSetupUninstall;

        // Only interactive starts check for the outdated hooks loader. A true result ends the
        // process before the video API is even created.
        if (!isSilent && CheckForOutdatedRivaTuner())
            return 0;

        // Load APIs
        try
        {
            // The API object is constructed only at runtime. A failure in its static
            // initialization surfaces as TypeInitializationException and is handled first.
            if (LicenseManager.UsageMode == LicenseUsageMode.Runtime)
                videoCaptureApi = new VideoCaptureApiEx();

        }
        catch (TypeInitializationException tiEx)
        {
            // Walks down the InnerException chain past nested TypeInitializationException wrappers
            // and keeps the first other message. For example, TIE → TIE → DllNotFoundException
            // yields the DLL exception's message. If every level is a type-init exception, the
            // outer message is kept.
            string exceptionMessage = tiEx.Message;
            Exception innerException = tiEx.InnerException;
            while (innerException != null)
            {
                if (!(innerException is TypeInitializationException))
                {
                    exceptionMessage = innerException.Message;
                    break;
                }
                else
                {
                    innerException = innerException.InnerException;
                }
            }
            // The localized error text takes the long product name as its format argument. The
            // unwrapped message is appended, the box is shown, and the process exits with 0.
            string msg = string.Format(Obvoto.BaseClasses.Localization.Loc.GetString("GameCapture_ApplicationErrorMessage"), GameCaptureGlobals.PRODUCT_NAME_LONG);
            msg += "\r\n\r\nInnerException: " + exceptionMessage;

            AdvancedMessageBox.Show("", GameCaptureGlobals.PRODUCT_NAME_LONG, msg, Obvoto.BaseClasses.Localization.Loc.GetString("Ok"), MessageBoxIcon.Error);

            return 0;
        }
        catch (Exception ex)
        {
            string msg = string.Format(Obvoto.BaseClasses.Localization.Loc.GetString("GameCapture_ApplicationErrorMessage"), GameCaptureGlobals.PRODUCT_NAME_LONG);
            msg += "\r\n\r\nInnerException: " + ex.Message;

            AdvancedMessageBox.Show("", GameCaptureGlobals.PRODUCT_NAME_LONG, msg, Obvoto.BaseClasses.Localization.Loc.GetString("Ok"), MessageBoxIcon.Error);

            return 0;
        }

        // Makes the executable's folder the current directory. Later relative lookups depend on
        // it, such as File.Exists(thisApp) in the guard check and the filter file name in
        // Main_RegisterVideoCaptureFilter.
        Directory.SetCurrentDirectory(Path.GetDirectoryName(Assembly.GetEntryAssembly().Location));

        //Check if GameCapture is blocked by ConstantGuard.
        if (Common.CommandLineIncludes(commandLine, GameCaptureGlobals.COMMAND_LINE_ARG_CHECK_CONSTANT_GUARD))
        {
            // Child mode used by the guard check further down. If this call returns at all, the
            // process exits with 23. The parent treats any other exit code as a sign that the
            // child was blocked.
            VideoCaptureApi.CheckIsBlockedByConstantGuard();
            return 23; // Return a special code so an additional check is not called again.
        }

        // Needs exactly two arguments, the switch and a config path at index 1. If that file does
        // not exist, execution falls through into the normal startup.
        if (Common.CommandLineIncludes(commandLine, GameCaptureGlobals.COMMAND_LINE_ARG_TEST_UPDATE_DIALOG) && commandLine.Length == 2)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            string configPath = commandLine[1];
            if (File.Exists(configPath))
            {
                AutoUpdate autoUpdate = new AutoUpdate("en");
                autoUpdate.ShowUpdateDialog(GameCaptureGlobals.PRODUCT_NAME_LONG, GameCapture.Properties.Resources.GameCaptureIcon, configPath);
                return 0;
            }
        }

        // Check command line and check and error messages
        VideoCaptureApi.CommonExceptionDetected += Api_CommonExceptionDetected;

        //------------------------------
        // Setup for exception handling
        //------------------------------
        Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
        // CatchException mode routes UI-thread exceptions to Application_ThreadException. The
        // other two handlers cover non-UI threads and unobserved task faults; all three report
        // through DumpException.
        AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
        Application.ThreadException += Application_ThreadException;
        TaskScheduler.UnobservedTaskException += TaskScheduler_UnobservedTaskException;

        //-------------------------------
        // Check for Command Line Params
        //-------------------------------

        bool allowMultipleInstances = Common.CommandLineIncludes(commandLine, GameCaptureGlobals.COMMAND_LINE_ARG_ALLOW_MULTIPLE_INSTANCES);

        // Returns an empty string when no argument has the link-protocol prefix. Later code relies
        // on this: it tests Length here and in CheckForRunningInstances.
        string passedLink = Common.CommandLineGetArgumentWithPrefix(commandLine, GameCaptureGlobals.LINK_PROTOCOL + "://");

        useStagingServer = Common.CommandLineIncludes(commandLine, GameCaptureGlobals.COMMAND_LINE_ARG_USE_STAGING_SERVER);

        if (passedLink.Length > 0)
        {
            SELVEVEX_URL_Handler url = new SELVEVEX_URL_Handler(passedLink);
        }

        // Finds the sound capture executable in three steps. It first looks in a sibling of the
        // install folder: for an exe at X\Y\app.exe that is X\<sound short name>\<sound short
        // name>.exe. Next it tries the tray app file beside the exe. Finally it uses Program
        // Files\<company>\<sound short name>\<tray app file>. The last candidate is assigned even
        // if it is missing, so later File.Exists calls decide.
        string gcSoundCapturePath = Path.GetDirectoryName(Path.GetDirectoryName(Application.ExecutablePath));
        string gcSoundCaptureFile = Path.Combine(gcSoundCapturePath, GameCaptureGlobals.PRODUCT_SOUND_CAPTURE_SHORT);
        gcSoundCaptureFile = Path.Combine(gcSoundCaptureFile, GameCaptureGlobals.PRODUCT_SOUND_CAPTURE_SHORT + ".exe");
        if (!File.Exists(gcSoundCaptureFile))
        {
            string gcSoundCaptureAppFolder = Path.GetDirectoryName(Application.ExecutablePath);
            gcSoundCaptureAppFolder = Path.Combine(gcSoundCaptureAppFolder, GameCaptureGlobals.SOUND_CAPTURE_TRAY_APP_FILENAME);
            gcSoundCaptureFile = gcSoundCaptureAppFolder;
        }
        if (!File.Exists(gcSoundCaptureFile))
        {
            string gcSoundCapturePROGFILE = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            gcSoundCapturePROGFILE = Path.Combine(gcSoundCapturePROGFILE, GameCaptureGlobals.COMPANY_NAME_SHORT);
            gcSoundCapturePROGFILE = Path.Combine(gcSoundCapturePROGFILE, GameCaptureGlobals.PRODUCT_SOUND_CAPTURE_SHORT);
            gcSoundCapturePROGFILE = Path.Combine(gcSoundCapturePROGFILE, GameCaptureGlobals.SOUND_CAPTURE_TRAY_APP_FILENAME);
            gcSoundCaptureFile = gcSoundCapturePROGFILE;
        }

        bool showSoundCaptureSettings = false;
        // Matches switches with Contains, so an argument that carries an appended value, such as
        // the true token, still matches. Both one-shot switches handled here return before
        // settings are loaded.
        foreach (string cmd in commandLine)
        {
            if (cmd.Contains(GameCaptureGlobals.COMMAND_LINE_ARG_SETUP_CREATE_REGISTRY_ENTRIES))
            {
                try
                {
                    string regAppGCPath = @"SOFTWARE\" + GameCaptureGlobals.PRODUCT_NAME_SHORT;
                    // Opens HKCU\SOFTWARE\<short product name> writable, creating it if missing,
                    // and stores the exe folder under the installed-root value. Any registry error
                    // is ignored and the run still ends with 0.
                    RegistryKey regAppGCKey = Registry.CurrentUser.OpenSubKey(regAppGCPath, true);
                    if (regAppGCKey == null)
                        regAppGCKey = Registry.CurrentUser.CreateSubKey(regAppGCPath);
                    if (regAppGCKey != null)
                    {
                        regAppGCKey.SetValue(GameCaptureGlobals.EGCSETTINGS_INSTALLED_PRODUCT_ROOT_GAMECAPTURE, Path.GetDirectoryName(Application.ExecutablePath));
                        regAppGCKey.Close();
                        regAppGCKey.Dispose();
                        regAppGCKey = null;
                    }
                }
                catch
                {
                    // no need for action in this procedure
                }
                return 0;
            }

            if (cmd.Contains(GameCaptureGlobals.COMMAND_LINE_ARG_SOUND_CAPTURE_SHOW_CONTROL_PANEL))
            {
                // The control panel is shown only if the same argument also contains the true
                // token.
                showSoundCaptureSettings = cmd.Contains(Constants.vbTrue);
                if (File.Exists(gcSoundCaptureFile))
                    Task.Run(() => Main_StartSoundCapture(gcSoundCaptureFile, showSoundCaptureSettings));
                Thread.Sleep(1000);
                return 0;
            }
        }

        //-------------------------------
        // Setup hockeyapp
        //-------------------------------

        if (!isSilent)
        {
            // The app id is stored encrypted and decrypted with the paired key before crash
            // reporting is enabled. Silent runs never enable it.
            string decryptedHockeyAppId = Obvoto.BaseClasses.Encryption.DecryptString(GameCaptureGlobals.HOCKEY_APP_ID, GameCaptureGlobals.HOCKEY_ENCRYPTION_KEY);
            Hockey.Enable(decryptedHockeyAppId, GameCaptureGlobals.HOCKEY_PACKAGE_NAME, GameCaptureGlobals.PRODUCT_CLIENT_NAME);
        }

        //-------------------------------
        // If asked, stop any other sound capture instances
        // So that it is not holding any files open
        //-------------------------------
        if (isSilentInit || isSetupUninstall)
        {
            // Prefers the folder reported by the sound capture linker and falls back to the file
            // located above. The close-all switch asks running sound capture instances to exit so
            // that install or uninstall can replace their files. A failed start is ignored.
            GameCaptureSoundCaptureLinker ecLinker = new GameCaptureSoundCaptureLinker();
            string gcSettingsSoundCaptureFile = Path.Combine(ecLinker.ExePath, GameCaptureGlobals.SOUND_CAPTURE_TRAY_APP_FILENAME);
            ecLinker.Dispose();
            if (!File.Exists(gcSettingsSoundCaptureFile))
                gcSettingsSoundCaptureFile = gcSoundCaptureFile;

            if (File.Exists(gcSettingsSoundCaptureFile))
            {
                try
                {
                    Process.Start(gcSettingsSoundCaptureFile, Constants.vbSpace + GameCaptureGlobals.COMMAND_LINE_ARG_SOUND_CAPTURE_CLOSE_ALL_INSTANCES);
                }
                catch
                {
                }
            }
        }

        //-------------------------------
        // Setup Web Request/Response defaults
        //-------------------------------
        try
        {
            // Raises the per-host connection limit to 10 and ORs TLS 1.2 into the enabled
            // protocols, keeping whatever was already enabled.
            System.Net.ServicePointManager.DefaultConnectionLimit = 10;
            System.Net.ServicePointManager.SecurityProtocol |= System.Net.SecurityProtocolType.Tls12;
        }
        catch
        {
        }

        //-------------------------------
        // Check for already running instance
        //-------------------------------

        if (!CheckForRunningInstances(isSilent, allowMultipleInstances, passedLink))
            return 0;

        //-------------------------------
        // Load settings
        //-------------------------------

        VideoCaptureApi.TraceLine(TraceLevel.Info, "GameCapture CheckPoint 0010");
        //-------------------------------------------
        // Create and start the system info thread - we do not use a ThreadPool thread, since they may be run rarely
        // and have limitations on how they can be spun down.
        //-------------------------------------------
        ThreadStart threadStartSystemInfo = new ThreadStart(SystemInfoThread);
        // A dedicated STA thread collects system information in parallel with loading settings and
        // the checks below. HandleSystemInfoCompleteAsync later waits for it by polling.
        systemInfoThread = new Thread(threadStartSystemInfo);
        systemInfoThread.SetApartmentState(ApartmentState.STA);
        systemInfoThread.Start();

        // Load settings
        bool settingsLoaded = settings.Initialize();
        // A settings load failure ends the run with 0 before any further checks.
        if (!settingsLoaded)
            return 0;

        // Check the language again.  If it is invalid, write the current language back to the settings file.
        settingsLoaded = Obvoto.BaseClasses.Localization.Loc.SetLanguage(settings.Application_Language);
        // If the stored language cannot be set, the language Loc is actually using is written back
        // so the stored value becomes valid.
        if (!settingsLoaded)
        {
            settings.Application_Language = Obvoto.BaseClasses.Localization.Loc.GetLanguage();
        }

        if (isSilentInit)
        {
            // During silent init, the first argument containing the usage-statistics switch
            // decides the opt-in: true only if that argument also contains the true token.
            foreach (string cmdLine in commandLine)
            {
                if (cmdLine.Contains(GameCaptureGlobals.COMMAND_LINE_ARG_USAGE_STATISTICS))
                {
                    settings.UserStatistics_Activated = cmdLine.Contains(Constants.vbTrue);
                    break;
                }
            }
        }

        // Forwards the install or uninstall action to the sound capture app. For uninstall it
        // first sends close-all and then the release switch, in that order, and only if its
        // executable was found.
        if (isSilent)
        {
            if (isSilentInit)
            {
                if (File.Exists(gcSoundCaptureFile))
                {
                    Common.CommandLineRun(gcSoundCaptureFile, Constants.vbSpace + GameCaptureGlobals.COMMAND_LINE_ARG_SILENT_INIT);
                }
            }
            else if (isSetupUninstall)
            {
                if (File.Exists(gcSoundCaptureFile))
                {
                    Common.CommandLineRun(gcSoundCaptureFile, Constants.vbSpace + GameCaptureGlobals.COMMAND_LINE_ARG_SOUND_CAPTURE_CLOSE_ALL_INSTANCES);
                    Common.CommandLineRun(gcSoundCaptureFile, Constants.vbSpace + GameCaptureGlobals.COMMAND_LINE_ARG_SILENT_RELEASE);
                }
            }
        }

        if (isSilentInit)
        {
            // Each silent init resets the browser overlay size limit to 1920×1080.
            settings.BrowserOverlays_MaxSizeX = 1920;
            settings.BrowserOverlays_MaxSizeY = 1080;
        }

        // Crash collection and upload run on a background worker, and only for interactive starts.
        if (!isSilent)
            Main_ReportCrashesToHockeyApp();


        // Configure tooltips.
        toolTips.Popup += toolTips_Popup;
        // Tooltips follow the user setting. Delays are in milliseconds: 500 ms before showing,
        // 5,000 ms visible, 100 ms between reshows.
        toolTips.Active = settings.Application_EnableToolTips;
        toolTips.AutomaticDelay = 500;
        toolTips.AutoPopDelay = 5000;
        toolTips.InitialDelay = 500;
        toolTips.ReshowDelay = 100;
        toolTips.UseAnimation = true;
        toolTips.UseFading = true;

        // Check if we are running a beta version.
        settings.CheckForBetaVersions = Common.CommandLineIncludes(commandLine, GameCaptureGlobals.COMMAND_LINE_ARG_BETA);

        // Check if we are running a version close to the expiration date
        if (!isSilent)
        {
            // The warning window starts ExpirationPriorWarning before the expiration date. With an
            // expiry on day 100 and a 14-day warning, day 90 is in the window but not expired; day
            // 101 is both. The OK button opens the download help page, and an expired build always
            // exits afterwards.
            bool isInWarningWindow = DateTime.Now + GameCaptureGlobals.ExpirationPriorWarning > GameCaptureGlobals.ExpirationDate;
            bool isExpired = DateTime.Now > GameCaptureGlobals.ExpirationDate;
            if (isInWarningWindow || isExpired)
            {
                string windowTitle = string.Format(Obvoto.BaseClasses.Localization.Loc.GetString(isExpired ? "GameCapture_AppExpiredMsgTitle" : "GameCapture_AppExpiringMsgTitle"), GameCaptureGlobals.PRODUCT_NAME_LONG);
                string message = string.Format(Obvoto.BaseClasses.Localization.Loc.GetString(isExpired ? "GameCapture_AppExpiredMsgBody1" : "GameCapture_AppExpiringMsgBody1"), GameCaptureGlobals.COMPANY_NAME_SHORT);
                DialogResult res = AdvancedMessageBox.Show("", windowTitle, message, Obvoto.BaseClasses.Localization.Loc.GetString("GameCapture_GoTo_DownloadPage_Button"), Obvoto.BaseClasses.Localization.Loc.GetString("Cancel"), isInWarningWindow ? MessageBoxIcon.Warning : MessageBoxIcon.Error, false);
                if (res == DialogResult.OK)
                    OpenHelpUrl(HelpLinkType.VersionExpired, Obvoto.BaseClasses.Localization.Loc.GetLanguageCode());
                if (isExpired)
                    return 0;
            }
        }

        //-------------------------------
        // Check Patches and hardware support
        //-------------------------------

        bool retVal = settingsLoaded;

        // Starts a chain of checks gated on retVal. The first failure stops the later checks. The
        // flags recorded here (platform update, MSXML, audio device) then pick which message the
        // failure block further down shows. A skipped check leaves its flag at false.
        bool platformUpdateRequired = false;
        if (retVal && !isSilent)
        {
            try
            {
                // A required platform update fails the chain and is reported specifically in the
                // failure block.
                platformUpdateRequired = VideoCaptureApi.IsWindows7PlatformUpdateRequired();
                retVal = !platformUpdateRequired;
            }
            catch (Exception Ex)
            {
                retVal = false;
                DumpException(Ex, true, true);
                string message = string.Format(Obvoto.BaseClasses.Localization.Loc.GetString("GameCapture_ApplicationErrorMessage"), GameCaptureGlobals.PRODUCT_NAME_LONG);
                AdvancedMessageBox.Show("", GameCaptureGlobals.PRODUCT_NAME_LONG, message, Obvoto.BaseClasses.Localization.Loc.GetString("Ok"), MessageBoxIcon.Error);
            }
        }

        if (retVal && !isSilent)
        {
            try
            {
                // Only the driver query happens here. Its result is acted on after SDK
                // initialization, where a missing DX11 capability leads to a prompt.
                supportsDX11 = VideoCaptureApi.DoesGraphicsDriverSupportDX11();
            }
            catch (Exception Ex)
            {
                retVal = false;
                DumpException(Ex, true, true);
                string message = string.Format(Obvoto.BaseClasses.Localization.Loc.GetString("GameCapture_ApplicationErrorMessage"), GameCaptureGlobals.PRODUCT_NAME_LONG);
                AdvancedMessageBox.Show("", GameCaptureGlobals.PRODUCT_NAME_LONG, message, Obvoto.BaseClasses.Localization.Loc.GetString("Ok"), MessageBoxIcon.Error);
            }
        }

        bool msXmlInstalled = false;
        if (retVal && !isSilent)
        {
            try
            {
                // Sets both retVal and msXmlInstalled. A false result skips the remaining checks
                // and leads to the MSXML download prompt.
                retVal = VideoCaptureApi.CheckMsXmlInstalled();
                msXmlInstalled = retVal;
            }
            catch (Exception Ex)
            {
                retVal = false;
                DumpException(Ex, true, true);
                string message = string.Format(Obvoto.BaseClasses.Localization.Loc.GetString("GameCapture_ApplicationErrorMessage"), GameCaptureGlobals.PRODUCT_NAME_LONG);
                AdvancedMessageBox.Show("", GameCaptureGlobals.PRODUCT_NAME_LONG, message, Obvoto.BaseClasses.Localization.Loc.GetString("Ok"), MessageBoxIcon.Error);
            }
        }

        bool isAudioDeviceAvailable = false;
        if (retVal && !isSilent)
        {
            try
            {
                // Sets both retVal and isAudioDeviceAvailable. A false result leads to the
                // missing-audio-device prompt in the failure block.
                retVal = VideoCaptureApi.CheckAudioDeviceAvailable();
                isAudioDeviceAvailable = retVal;

            }
            catch (Exception Ex)
            {
                retVal = false;
                DumpException(Ex, true, true);
                string message = string.Format(Obvoto.BaseClasses.Localization.Loc.GetString("GameCapture_ApplicationErrorMessage"), GameCaptureGlobals.PRODUCT_NAME_LONG);
                AdvancedMessageBox.Show("", GameCaptureGlobals.PRODUCT_NAME_LONG, message, Obvoto.BaseClasses.Localization.Loc.GetString("Ok"), MessageBoxIcon.Error);
            }
        }

        // If a process with the name below is running, a second copy of this exe is started with
        // the check switch, and Main waits for it to exit. An exit code other than 23 means the
        // child did not complete its check. The help dialog is shown and startup ends. If the exe
        // cannot be found relative to the current directory, the check is skipped.
        if (!isSilent)
        {
            bool isConstantGuardRunning = false;
            try
            {
                Process[] CGProcs = null;
                try
                {
                    CGProcs = Process.GetProcessesByName("ConstantGuardService");
                }
                catch
                {
                }

                if ((CGProcs != null) && CGProcs.Length > 0)
                    isConstantGuardRunning = true;
            }

            catch
            {
            }
            if (isConstantGuardRunning)
            {
                // start another instance of GameCapture to check if it is blocked.
                // if it failed to run, inform the user
                string thisApp = Path.GetFileName(Application.ExecutablePath);
                if (File.Exists(thisApp))
                {
                    Process checkProc = Process.Start(thisApp, " " + GameCaptureGlobals.COMMAND_LINE_ARG_CHECK_CONSTANT_GUARD);
                    checkProc.WaitForExit();
                    if (checkProc.ExitCode != 23)
                    {
                        string headline = string.Format(Obvoto.BaseClasses.Localization.Loc.GetString("GameCapture_ConstantGuard_HelpHeadline"), GameCaptureGlobals.PRODUCT_NAME_LONG);
                        string message = string.Format(Obvoto.BaseClasses.Localization.Loc.GetString("GameCapture_ConstantGuard_HelpMessage"), thisApp);
                        DialogResult res = AdvancedMessageBox.Show(GameCaptureGlobals.PRODUCT_NAME_LONG, headline, message, Obvoto.BaseClasses.Localization.Loc.GetString("Ok"), MessageBoxIcon.Error, true, "GameCapture_ConstantGuard_HelpMessage");
                        if (res == DialogResult.OK)
                            OpenHelpUrl(HelpLinkType.ConstantGuard, Obvoto.BaseClasses.Localization.Loc.GetLanguageCode());
                        return 0;
                    }
                }
            }
        }

        // Runs only for interactive starts with the stream command enabled and a detected non-IFS
        // provider. A remote config flag can block the stream command in general. A config entry
        // keyed by the first word of the provider name can also block it. When the general flag is
        // set, an entry equal to the space constant clears the block. The Yes button disables the
        // stream command and opens help.
        if (Win32.DetectNonIFS_LSP(out string nonIFS_LSP) && (!isSilent) && settings.Application_EnableStreamCommand)
        {
            bool non_IF_LSP_Detected = false;
            bool blockStreamCommand = false;

            AutoUpdate autoUpdate = new AutoUpdate(Settings.Application_Language);
            autoUpdate.thirdPartySettingsUrl = GameCaptureGlobals.THIRD_PARTY_SETTINGS_URL;
            bool fetched = autoUpdate.GetConfigData("NonIFS_LPS", "BlockStreamCommand", out string value);
            if (fetched && value.ToLower() == "true")
            {
                blockStreamCommand = true; // block by default if found on server, can be changed below
                non_IF_LSP_Detected = true;
            }
            // Looks up only the first space-separated word of the provider name. If no entry
            // exists, the dialog shows the full provider name instead of the configured text.
            fetched = autoUpdate.GetConfigData("NonIFS_LPS", nonIFS_LSP.Split(' ')[0], out string value_nonIFS_LSP);
            if (!fetched)
                value_nonIFS_LSP = nonIFS_LSP;
            else
            {
                blockStreamCommand = true;
                if (non_IF_LSP_Detected)
                {
                    if (value_nonIFS_LSP.Equals(Constants.vbSpace))
                        blockStreamCommand = false;
                }
            }

            if (blockStreamCommand)
            {
                string headline = string.Format(Obvoto.BaseClasses.Localization.Loc.GetString("GameCapture_StreamCommand_Kb3033929_MsgTitle"), GameCaptureGlobals.PRODUCT_NAME_LONG);
                string message = string.Format(Obvoto.BaseClasses.Localization.Loc.GetString("GameCapture_StreamCommand_Kb3033929_MsgBody1"), value_nonIFS_LSP);
                DialogResult dr = AdvancedMessageBox.ShowYesNoCancel(GameCaptureGlobals.PRODUCT_NAME_LONG, headline, message, Obvoto.BaseClasses.Localization.Loc.GetString("GameCapture_LearnMore"), Obvoto.BaseClasses.Localization.Loc.GetString("Ok"), "", MessageBoxIcon.Warning, true, "GameCapture_StreamCommand_Kb3033929_MsgBody1", false);
                if (dr == DialogResult.Yes)
                {
                    settings.Application_EnableStreamCommand = false;
                    OpenHelpUrl(HelpLinkType.NonIFS_LPS, Obvoto.BaseClasses.Localization.Loc.GetLanguageCode());
                }
            }
        }
        // On Windows 7, the installed updates are scanned for either of the two hotfix IDs below.
        // If neither is present, Yes opens the download page, No opens the info page and Cancel
        // does nothing. This warning never changes retVal.
        if (retVal && (!isSilent))
        {
            // Check for Win 7 KB3033929 only if Windows 7 found

            if (SystemInfo.IsWindows7())
            {
                bool found3033929 = false;
                List<InstalledSystemUpdate> allUpdates = SystemInfo.GetInstalledSystemUpdates(false);

                foreach (InstalledSystemUpdate update in allUpdates)
                {
                    if (update.HotFixID == "KB3033929" || update.HotFixID == "KB4048957")
                    {
                        found3033929 = true;
                        break;
                    }
                }
                if (!found3033929)
                {
                    string headline = Loc.GetString("GameCapture_StreamCommand_Kb3033929_MsgTitle");
                    string message = string.Format(Loc.GetString("GameCapture_StreamCommand_Kb3033929_MsgBody2"), GameCaptureGlobals.PRODUCT_NAME_LONG);
                    DialogResult dialogResult = AdvancedMessageBox.ShowYesNoCancel(GameCaptureGlobals.PRODUCT_NAME_LONG, headline, message, Loc.GetString("GameCapture_GoTo_Download_Update_Page"), Loc.GetString("Cancel"), Loc.GetString("GameCapture_LearnMore"), MessageBoxIcon.Warning, true, "KB4048957", false);
                    if (DialogResult.Yes == dialogResult)
                    {
                        OpenHelpUrl(HelpLinkType.Windows7Kb4048957Download64, Loc.GetLanguageCode());
                    }
                    else if (DialogResult.No == dialogResult)
                    {
                        OpenHelpUrl(HelpLinkType.Windows7Kb3033929MoreInfo, Loc.GetLanguageCode());
                    }
                }
            }
        }

        // Check for windows privacy settings for camera
        if (!isSilent)
        {
            // The out value, not the method's return value, decides whether the camera-privacy
            // help page is opened.
            bool isSet = true;
            bool checkResult = SystemInfo.CheckPrivacySettingsWebcam(out isSet);
            if (isSet)
                GameCaptureGlobals.OpenHelpUrl(HelpLinkType.CameraPrivacy, Loc.GetLanguageCode());
        }

        // Set web browser compatibility
        if (retVal)
        {
            // Writes the browser-emulation registry value for this exe before any form hosting a
            // web browser control is created.
            SetWebBrowserCompatibility(true);
        }

        // Initialize the SDK
        if (retVal)
        {
            try
            {
                // The decoder options are applied only after a successful Initialize. The
                // animation call is inside the same try but outside the retVal test, so it runs
                // whatever Initialize returned.
                retVal = VideoCaptureApi.Initialize(2, settings.LogFilePath);
                if (retVal && settings.Preview_ForceYUY2)
                    Api.SetForceYUY2(true);
                if (retVal)
                    Api.SetDecoderMode(Obvoto.VideoCapture.ES_VIDEO_CODEC_TYPE.kVideoCodecTypeH264, settings.StreamingVideoDecoderMode);

                // Initialize Light engine
                VideoCaptureApi.PlayApplicationAnimations(Settings.LEDAnimations_PlayApplicationAnimations);
            }
            catch (Exception Ex)
            {
                retVal = false;
                DumpException(Ex, true, true);
                string message = string.Format(Obvoto.BaseClasses.Localization.Loc.GetString("GameCapture_ApplicationErrorMessage"), GameCaptureGlobals.PRODUCT_NAME_LONG);
                AdvancedMessageBox.Show("", GameCaptureGlobals.PRODUCT_NAME_LONG, message, Obvoto.BaseClasses.Localization.Loc.GetString("Ok"), MessageBoxIcon.Error);
            }
        }

        // Without DX11, OK continues with the stream command disabled. Any other answer fails
        // startup through the failure block below, which shows no further message in that case.
        if ((retVal == true) && (SupportsDX11 != true) && (!isSilent))
        {
            DialogResult dr = AdvancedMessageBox.Show(GameCaptureGlobals.PRODUCT_NAME_LONG, Obvoto.BaseClasses.Localization.Loc.GetString("GameCapture_Kb3033929_Message1"), Obvoto.BaseClasses.Localization.Loc.GetString("GameCapture_Kb3033929_Message2"), Obvoto.BaseClasses.Localization.Loc.GetString("GameCapture_DisableStreamCommand"), Obvoto.BaseClasses.Localization.Loc.GetString("Cancel"), MessageBoxIcon.Warning, true, "GameCapture_Kb3033929_Message2", false);
            if (dr == DialogResult.OK)
                settings.Application_EnableStreamCommand = false;
            else
                retVal = false;
        }

        // Initialize Library Manager
        if (retVal == true)
        {
            // The library is initialized only when everything above succeeded, because the failure
            // block releases both the library and the API.
            retVal = VideoCaptureApi.Library_Initialize(settings.LibraryDirectory);
        }


        // The failure message is chosen by the first matching cause: platform update, then missing
        // MSXML, then missing audio device. Otherwise the generic error is shown, but only if DX11
        // is supported, since a declined DX11 prompt has already informed the user.
        if (retVal == false)
        {
            VideoCaptureApi.Library_Release();
            VideoCaptureApi.Release();
            if (!isSilent)
            {
                if (platformUpdateRequired)
                {
                    DialogResult dr = AdvancedMessageBox.Show(GameCaptureGlobals.PRODUCT_NAME_LONG, Obvoto.BaseClasses.Localization.Loc.GetString("GameCapture_Windows7PlatformUpdateNeeded_MsgTitle"), string.Format(Obvoto.BaseClasses.Localization.Loc.GetString("GameCapture_Windows7PlatformUpdateNeeded_MsgBody1"), GameCaptureGlobals.PRODUCT_NAME_LONG), Obvoto.BaseClasses.Localization.Loc.GetString("GameCapture_GoTo_Download_Update_Page"), Obvoto.BaseClasses.Localization.Loc.GetString("Cancel"), MessageBoxIcon.Stop, false);
                    if (dr == DialogResult.OK)
                    {
                        // The download link is picked by operating system bitness, not process
                        // bitness.
                        if (Environment.Is64BitOperatingSystem)
                            OpenHelpUrl(HelpLinkType.Windows7PlatformUpdate64, Obvoto.BaseClasses.Localization.Loc.GetLanguageCode());
                        else
                            OpenHelpUrl(HelpLinkType.Windows7PlatformUpdate32, Obvoto.BaseClasses.Localization.Loc.GetLanguageCode());
                    }
                }
                else if (!msXmlInstalled)
                {
                    DialogResult dr = AdvancedMessageBox.Show(GameCaptureGlobals.PRODUCT_NAME_LONG, Obvoto.BaseClasses.Localization.Loc.GetString("GameCapture_KB2831013_MsgBody1"), Obvoto.BaseClasses.Localization.Loc.GetString("GameCapture_KB2831013_MsgBody2"), Obvoto.BaseClasses.Localization.Loc.GetString("GameCapture_GoTo_Download_Update_Page"), Obvoto.BaseClasses.Localization.Loc.GetString("Cancel"), MessageBoxIcon.Stop, false);
                    if (dr == DialogResult.OK)
                    {
                        // This prompt always opens the x64 download link.
                        HelpLinkType helpType = HelpLinkType.MsXmlDownloadx64;
                        OpenHelpUrl(helpType, Obvoto.BaseClasses.Localization.Loc.GetLanguageCode());
                    }
                }
                else if (!isAudioDeviceAvailable)
                {
                    DialogResult dr = AdvancedMessageBox.Show(GameCaptureGlobals.PRODUCT_NAME_LONG, Obvoto.BaseClasses.Localization.Loc.GetString("GameCapture_AudioDeviceMissing_MsgTitle"), Obvoto.BaseClasses.Localization.Loc.GetString("GameCapture_AudioDeviceMissing_MsgBody1"), Obvoto.BaseClasses.Localization.Loc.GetString("GameCapture_AudioDeviceMissing_MoreInfoURL"), Obvoto.BaseClasses.Localization.Loc.GetString("Cancel"), MessageBoxIcon.Stop, false);
                    if (dr == DialogResult.OK)
                        Process.Start("https://help.vendor.example/hc/articles/360010821291");
                }
                else if (SupportsDX11)
                {
                    string message = string.Format(Obvoto.BaseClasses.Localization.Loc.GetString("GameCapture_ApplicationErrorMessage"), GameCaptureGlobals.PRODUCT_NAME_LONG);
                    AdvancedMessageBox.Show("", GameCaptureGlobals.PRODUCT_NAME_LONG, message, Obvoto.BaseClasses.Localization.Loc.GetString("Ok"), MessageBoxIcon.Error);
                }
            }
            return 0;
        }

        // Set error level for library
        VideoCaptureApi.TraceSetVerboseLevel(Settings.Debug_TraceLevel);


        // Hook trace capability
        Log.Instance.OnTraceInit += VideoCaptureApi.TraceInit;
        // Routes Log.Instance trace events into the API's trace functions. They are unhooked in
        // the same order near the end of Main, before the API is released.
        Log.Instance.OnTraceTerminate += VideoCaptureApi.TraceTerminate;
        Log.Instance.OnTraceIn += VideoCaptureApi.TraceIn;
        Log.Instance.OnTraceOut += VideoCaptureApi.TraceOut;
        Log.Instance.OnTraceLine += VideoCaptureApi.TraceLine;
        Log.Instance.OnTraceRaw += VideoCaptureApi.TraceRaw;
        VideoCaptureApi.TraceIn("Main", "");

        // Install-time steps: enable error reporting into the dump path, register the capture
        // filter COM server and register the link protocol. It then stamps the last crash report
        // time with now, which Main_ReportCrashesToHockeyApp later passes to ParseEventLog, clears
        // the beta flag and saves.
        if (isSilentInit)
        {
            VideoCaptureApi.TraceLine(TraceLevel.Info, "GameCaptureGlobals.COMMAND_LINE_ARG_SILENT_INIT");

            SystemInfo.EnableWindowsErrorReporting(true, SettingsContainer.GetDumpPath(), 3, false);

            Main_RegisterVideoCaptureFilter();

            VideoCaptureApi.TraceLine(TraceLevel.Info, "GameCaptureGlobals.COMMAND_LINE_ARG_SILENT_INIT - end");

            SELVEVEX_URL_Handler.AddProtocolToRegistry();

            settings.Application_LastCrashReport = DateTime.Now;
            settings.UserStatistics_IsBeta = false;
            settings.SaveSettings();
        }

        // Uninstall-time steps: back up the settings file and copy the files of the log folder
        // into the same backup folder beside the settings file. It then calls the uninstall
        // helper, unregisters the filter COM server and disables error reporting.
        if (isSetupUninstall)
        {
            VideoCaptureApi.TraceLine(TraceLevel.Info, "GameCaptureGlobals.COMMAND_LINE_ARG_SILENT_RELEASE");

            string gcSettingsXmlFileName = GameCaptureGlobals.SETTINGS_FILENAME;
            string gcLogXml = GameCaptureGlobals.LOG_FILENAME;
            string gcBackupXmlsFolder = GameCaptureGlobals.SETTINGS_BACKUPFOLDER_NAME;
            string settingsXmlFilePath = "";
            string uninstallSettingsLogFolderPath = "";
            if (Settings.GetSettingsPath(out settingsXmlFilePath, out uninstallSettingsLogFolderPath))
            {
                string settingsXmlFileFolderPath = Path.GetDirectoryName(settingsXmlFilePath);
                string xmlBackupPath = Path.Combine(settingsXmlFileFolderPath, gcBackupXmlsFolder);
                string logFolderPath = Path.GetDirectoryName(uninstallSettingsLogFolderPath);
                // The settings file is copied under its standard file name. Any earlier backup of
                // the same name is deleted first.
                BackupSettingsFile(gcSettingsXmlFileName, xmlBackupPath, settingsXmlFilePath);
                BackupFilesInFolder(xmlBackupPath, logFolderPath);
            }

            Common.FixUninstallWarning1910();

            // unregister COM object
            bool resultUnreg = Common.RegisterComDll(GameCaptureGlobals.VIDEO_CAPTURE_FILTER_PROPERTIES_FILENAME, true);
            VideoCaptureApi.TraceLine(TraceLevel.Info, "comObject unregistered" + resultUnreg.ToString());

            SystemInfo.EnableWindowsErrorReporting(false, "", 0, false);
        }

        if (isResetMessageBoxes)
        {
            VideoCaptureApi.TraceLine(TraceLevel.Info, "GameCaptureGlobals.COMMAND_LINE_ARG_RESET_MESSAGE_BOXES");
        }

        // Default overlays never overwrite existing files. Standard templates are always
        // overwritten, while custom templates are overwritten only during silent init.
        CopyDefaultOverlays();

        bool overwriteCustomTemplates = isSilentInit;
        CopyDefaultOverlayTemplates(overwriteCustomTemplates);

        // Overlay Support - set the folder from AppData
        // create the Overlay Folder, if required
        string settingsFilePath = "";
        // The overlay manager is initialized with an overlays folder beside the settings file.
        // Creating that folder may fail silently. If GetSettingsPath fails, the overlay manager is
        // not initialized in this run.
        string settingsLogFolder = "";
        if (Settings.GetSettingsPath(out settingsFilePath, out settingsLogFolder))
        {
            string overlaySettingsFolderPath = Path.GetDirectoryName(settingsFilePath);
            string overlaysFolder = Path.Combine(overlaySettingsFolderPath, GameCaptureGlobals.OVERLAYS_FOLDER);
            try
            {
                if (!Directory.Exists(overlaysFolder))
                    Directory.CreateDirectory(overlaysFolder);
            }
            catch
            {
            }
            COverlayManager.Initialize(overlaysFolder);
        }

        VideoCaptureApi.TraceLine(TraceLevel.Info, "Background Threads Launching");

        // Setup hardware for usage
        ThreadStart th = new ThreadStart(InitializationThread);
        Thread t = new Thread(th);
        // This foreground thread is not joined; shutdown aborts it if it is still alive. System
        // information is reported with a 24-hour interval for interactive runs and a zero interval
        // for silent init. Other silent switches report nothing.
        t.Start();

        // Report system information to the server
        if (!isSilent)
            SystemInfo.ReportSystemInfoToObvotoServerAsync(GameCaptureGlobals.PRODUCT_CLIENT_NAME, new TimeSpan(24, 0, 0), null, false);
        else if (isSilentInit)
            SystemInfo.ReportSystemInfoToObvotoServerAsync(GameCaptureGlobals.PRODUCT_CLIENT_NAME_SETUP, new TimeSpan(0, 0, 0), null, true);

        VideoCaptureApi.TraceLine(TraceLevel.Info, "Loading card device names - Start");

        // Iterate over all card names and add them to the device list
        for (int iIndex = 0; iIndex < VideoCaptureApi.Device_GetCount(); iIndex++)
        {
            // Device_GetCount is evaluated on every loop pass. Each device's id string is read
            // into a 256-character buffer and registered under the device's index.
            ushort pwVendorId = 0;
            ushort pwDeviceId = 0;
            StringBuilder deviceId = new StringBuilder(256);
            VideoCaptureApi.Device_GetId(iIndex, out pwVendorId, out pwDeviceId, deviceId, deviceId.Capacity);
            settings.RegisterDevice(iIndex, deviceId.ToString());
        }

        VideoCaptureApi.TraceLine(TraceLevel.Info, "Loading card device names - End");

        // Setup timer to prevent monitors from turning off and computer from sleeping
        keepAwakeTimer = new System.Threading.Timer(KeepAwakeTimer, null, 0, 10000);
        // Power mode changes are only traced. The handler is removed at shutdown before the timer
        // is disposed.
        SystemEvents.PowerModeChanged += SystemEvents_PowerModeChanged;

        // Clear rarely seen messages if requested.
        if (retVal && isResetMessageBoxes)
        {
            VideoCaptureApi.TraceLine(TraceLevel.Info, "GameCaptureGlobals.COMMAND_LINE_ARG_RESET_MESSAGE_BOXES");

            // Clears every "do not show again" choice so those messages appear again.
            AdvancedMessageBox.ResetDoNotShowAgainSettings();
        }

        // Custom image resources are enabled only for interactive runs.
        if (retVal && !isSilent)
        {
            // Enable custom image resources
            GameCapture.CustomResourceManager.Enable(GameCaptureGlobals.IMAGES_FOLDER);
        }

        // Started last, so the wait for system information overlaps with font loading and main
        // form creation.
        HandleSystemInfoCompleteAsync(isSilent);

        // Initialize the API if available
        try
        {
            if (LicenseManager.UsageMode == LicenseUsageMode.Runtime)
            {
                // If this fails, Main returns right away, before the shutdown sequence at the end
                // of the method.
                apiLite = new EGCAPILite();
                apiLite.Initialize();
            }
        }
        catch (Exception ex)
        {
            string msg = string.Format(Obvoto.BaseClasses.Localization.Loc.GetString("GameCapture_ApplicationErrorMessage"), GameCaptureGlobals.PRODUCT_NAME_LONG);
            msg += "\r\n\r\nInnerException: " + ex.Message;

            AdvancedMessageBox.Show("", GameCaptureGlobals.PRODUCT_NAME_LONG, msg, Obvoto.BaseClasses.Localization.Loc.GetString("Ok"), MessageBoxIcon.Error);

            return 0;
        }

        //-------------------
        // If normal startup, create main window
        //-------------------
        if (retVal == true)
        {
            if (settings.Application_VideoDecoderWasResetToSoftware)
                VideoCaptureApi.TraceLine(TraceLevel.Warning, "Software decoder loaded.");

            VideoCaptureApi.TraceLine(TraceLevel.Info, "Embedding Game Capture Font.");

            // The order matters: the digital font becomes family 0 and the custom font family 1,
            // as DigitalFontFamily and CustomFontFamily expect.
            Common.AddFontToCollection(GameCapture.Properties.Resources.Digital_Dismay, ref fontCollection);
            Common.AddFontToCollection(GameCapture.Properties.Resources.EGCFont, ref fontCollection);

            VideoCaptureApi.TraceLine(TraceLevel.Info, "Loading Main Form.");
            // The main form is constructed in silent runs too, but then it is disposed without
            // being shown.
            mainForm = new GameCaptureFormMain();
            VideoCaptureApi.TraceLine(TraceLevel.Info, "Main Form - Name: " + mainForm.Name.ToString() + "/r/nbeginning to process messages.");

            if (!isSilent)
            {
                try
                {
                    // The Load handler lets go of appMutex once the window exists. From then on, a
                    // second instance that gets through CheckForRunningInstances finds this window
                    // and brings it forward instead of failing.
                    uiManager = new UserInterfaceManager(mainForm);
                    mainForm.Load += (sender, e) =>
                    {
                        if (appMutex != null)
                        {
                            appMutex.ReleaseMutex();

                            appMutex.Close();
                            appMutex.Dispose();
                            appMutex = null;
                        }
                    };

                    // Blocks until the main form closes. The cleanup lines after it then run on
                    // the UI thread.
                    Application.Run(mainForm);

                    // Clean up
                    uiManager.Dispose();
                    mainForm.Dispose();
                    mainForm = null;
                }
                catch (Exception Ex)
                {
                    DumpException(Ex, true, true);
                    string message = string.Format(Obvoto.BaseClasses.Localization.Loc.GetString("GameCapture_ApplicationErrorMessage"), GameCaptureGlobals.PRODUCT_NAME_LONG);
                    AdvancedMessageBox.Show("", GameCaptureGlobals.PRODUCT_NAME_LONG, message, Obvoto.BaseClasses.Localization.Loc.GetString("Ok"), MessageBoxIcon.Error);
                }
            }
            else
            {
                if (mainForm != null)
                {
                    mainForm.Dispose();
                    mainForm = null;
                }
            }
        }

        //-------------------
        // User has exited, close opened resources
        //-------------------

        // Release the API if available
        if (apiLite != null)
        {
            // Shutdown order: API lite, helper threads, power events, keep-awake timer, execution
            // state, settings paths and settings, trace hooks, library and API, overlay manager,
            // optional AppData deletion, installer mutex.
            apiLite.Release();
            apiLite = null;
        }

        // If thread has not closed, close it by calling Abort on it.
        if (t != null)
        {
            if (t.IsAlive)
            {
                VideoCaptureApi.TraceLine(TraceLevel.Info, "InitializationThread still running.");

                // Abort raises ThreadAbortException in the thread. InitializationThread recognizes
                // it and does not log it.
                t.Abort();
                t = null;
            }
        }

        // The worker started by HandleSystemInfoCompleteAsync stops polling once this field is set
        // to null.
        if (systemInfoThread != null)
        {
            if (systemInfoThread.IsAlive)
            {
                VideoCaptureApi.TraceLine(TraceLevel.Info, "SystemInfoThread still running.");
                systemInfoThread.Abort();
                systemInfoThread = null;
            }
        }

        SystemEvents.PowerModeChanged -= SystemEvents_PowerModeChanged;

        // Clean up timer
        if (keepAwakeTimer != null)
        {
            VideoCaptureApi.TraceLine(TraceLevel.Info, "keepAwakeTimer.Dispose();");
            // A call still in flight on a pool thread can run briefly after Dispose returns. The
            // execution state is therefore reset only after this step.
            keepAwakeTimer.Dispose();
            keepAwakeTimer = null;
        }

        // Restore Windows default.
        PowerManager.SetThreadExecutionState(ExecutionStates.Continuous);

        // Get Settings Path BEFORE shutdown of VideoCaptureApi
        string settingsLogFolderPath = "";
        // The paths are computed here because settings is disposed and set to null a few lines
        // down. If GetSettingsPath fails, fileFolderPathesForDeleteFound blocks any deletion in
        // Main_DeleteAppData.
        string settingsFileFolderPath = "";
        string settingsExePath = "";
        string gcLogFolder = "";
        string gcUsageFolder = "";
        string gcOverlayFolder = "";
        string gcSettingsXml = "";
        string gcSettingsXsl = "";
        string gcSettingsXslXml = "";
        string gcCacheFolder = "";
        bool fileFolderPathesForDeleteFound = true;
        if (Settings.GetSettingsPath(out settingsExePath, out settingsLogFolderPath))
        {
            try
            {
                settingsFileFolderPath = Path.GetDirectoryName(settingsExePath);
                gcLogFolder = Path.Combine(settingsFileFolderPath, GameCaptureGlobals.LOG_FOLDER);
                gcUsageFolder = Path.Combine(settingsFileFolderPath, GameCaptureGlobals.USAGE_FOLDER);
                gcOverlayFolder = Path.Combine(settingsFileFolderPath, GameCaptureGlobals.OVERLAYS_FOLDER);
                gcCacheFolder = Path.Combine(settingsFileFolderPath, GameCaptureGlobals.CACHE_FOLDERNAME);
                gcSettingsXml = Path.Combine(settingsFileFolderPath, GameCaptureGlobals.SETTINGS_FILENAME);
                gcSettingsXsl = Path.Combine(settingsFileFolderPath, GameCaptureGlobals.SETTINGS_FILENAME_XSL);
                gcSettingsXslXml = Path.Combine(settingsFileFolderPath, GameCaptureGlobals.SETTINGS_FILENAME_XSL_XML);
            }
            catch
            {
            }
        }
        else
        {
            fileFolderPathesForDeleteFound = false;
        }

        if (settings != null)
        {
            VideoCaptureApi.TraceLine(TraceLevel.Info, "settings.Dispose();");
            // On uninstall, doSave is false, so the settings file that was just backed up is not
            // written again before Main_DeleteAppData may remove it.
            bool doSave = !isSetupUninstall;
            settings.Dispose(doSave);
            settings = null;
        }

        // Release Trace Logging
        Log.Instance.OnTraceInit -= VideoCaptureApi.TraceInit;
        Log.Instance.OnTraceTerminate -= VideoCaptureApi.TraceTerminate;
        Log.Instance.OnTraceIn -= VideoCaptureApi.TraceIn;
        Log.Instance.OnTraceOut -= VideoCaptureApi.TraceOut;
        Log.Instance.OnTraceLine -= VideoCaptureApi.TraceLine;
        Log.Instance.OnTraceRaw -= VideoCaptureApi.TraceRaw;
        VideoCaptureApi.TraceLine(TraceLevel.Info, "VideoCaptureApi.Instance.Release();");
        VideoCaptureApi.TraceOut("Main", "");

        // Release Library Manager and video API
        VideoCaptureApi.Library_Release();
        // The trace hooks are removed before this release, so log calls made afterwards no longer
        // reach the released API.
        VideoCaptureApi.Release();

        COverlayManager.ReleaseInstance();

        // AppData deletion runs only on uninstall. It comes after the settings, API and overlay
        // manager are released, so none of them still holds files open.
        if (isSetupUninstall)
            Main_DeleteAppData(gcLogFolder, gcUsageFolder, gcOverlayFolder, gcSettingsXml, gcSettingsXsl, gcSettingsXslXml, gcCacheFolder, fileFolderPathesForDeleteFound);

        // Release application mutex for install
        if (installerMutex != null)
        {
            // Non-null only if this process created the mutex. It is released on the main thread
            // that acquired it.
            installerMutex.ReleaseMutex();
            installerMutex.Close();
            installerMutex.Dispose();
            installerMutex = null;
        }

        return 0;
    }

    /// <summary>
    /// Runs entirely on a BackgroundWorker. It parses the event log for crashes of this exe or the
    /// filter module since the last report, attaches call stacks read from dump files, starts the
    /// upload and stamps and saves the report time. The worker touches settings from a pool thread
    /// while the main thread keeps starting up.
    /// </summary>
    private static void Main_ReportCrashesToHockeyApp()
    {
        BackgroundWorker backWorker = new BackgroundWorker();
        backWorker.DoWork += delegate
        {
            // Only the log path is used; its folder is passed to ParseEventLog.
            settings.GetSettingsPath(out _, out string logPath_x64);

            // Collect dump-files if any and extract stack trace
            try
            {
                string strModuleFileName = Path.GetFileName(Application.ExecutablePath);
                string strModuleFileName2 = GameCaptureGlobals.VIDEO_CAPTURE_FILTER_PROPERTIES_FILENAME;
                // The callback receives a crashing module name and fault offset from each event
                // entry. It returns a stack from the newest dump whose top frame matches, or an
                // empty list.
                Hockey.ParseEventLog(new string[] { strModuleFileName, strModuleFileName2 }, Path.GetDirectoryName(logPath_x64), settings.Application_LastCrashReport, 0x01, new CallStackCallback((logModuleFilename, logFaultOffset) =>
                {
                    string dumpPath = SettingsContainer.GetDumpPath();
                    DirectoryInfo di = new DirectoryInfo(dumpPath);
                    // Every .dmp-style file in the dump folder is a candidate.
                    var files = new List<FileInfo>(di.EnumerateFiles("*.dmp*"));
                    // The comparison is reversed (second against first), so the list is sorted
                    // newest last access first and the most recent matching dump wins.
                    files.Sort((fileInfo1, fileInfo2) => fileInfo2.LastAccessTime.CompareTo(fileInfo1.LastAccessTime));
                    List<HockeyStackFrame> sfl = new List<HockeyStackFrame>();
                    foreach (FileInfo minidumpFile in files)
                    {
                        List<Obvoto.VideoCapture.VIDEO_CAPTURE_STACK_FRAME> callstack = VideoCaptureApi.Dump_GetCallStackFromMemoryDump(minidumpFile.FullName);
                        UInt64 offsetAddr = 0;
                        // The offset text is lowercased and stripped of "0x", then parsed as hex.
                        // For example, "0x00001A2B" becomes 6699. Unparsable text leaves 0.
                        UInt64.TryParse((logFaultOffset.ToLower().Replace("0x", "")), System.Globalization.NumberStyles.HexNumber, null, out offsetAddr);
                        // A dump matches only if its top frame has the same offset and the same
                        // module name, compared case-insensitively. The frames of the first match
                        // are converted and the search stops.
                        if ((callstack != null) && (callstack.Count > 0))
                            if ((callstack[0].offsetAddress == offsetAddr) && (callstack[0].moduleFileName.ToLower() == logModuleFilename.ToLower()))
                            {
                                foreach (Obvoto.VideoCapture.VIDEO_CAPTURE_STACK_FRAME sf in callstack)
                                {
                                    string addr = "0x";
                                    // Addresses are zero-padded to 16 hex digits in a 64-bit
                                    // process and 8 in a 32-bit one. For example, 6699 becomes
                                    // 0x0000000000001a2b or 0x00001a2b.
                                    if (Environment.Is64BitProcess)
                                        addr += sf.offsetAddress.ToString("x16");
                                    else
                                        addr += sf.offsetAddress.ToString("x8");
                                    sfl.Add(new HockeyStackFrame(sf.moduleFileName, addr));
                                }
                                break;
                            }
                    }
                    return sfl;
                }));
            }
            catch
            {
            }

            // The timestamp is updated after the upload call whether parsing succeeded or threw,
            // so the next start only considers newer events.
            Hockey.UploadCrashesAsync();
            settings.Application_LastCrashReport = DateTime.Now;

            settings.SaveSettings();
        };
        backWorker.RunWorkerAsync();
    }

    /// <summary>
    /// Called only during silent init. It registers the filter found under its bare file name in
    /// the current directory (the exe folder). A 64-bit process also registers the 32-bit copy if
    /// one exists.
    /// </summary>
    private static void Main_RegisterVideoCaptureFilter()
    {
        string filterName = GameCaptureGlobals.VIDEO_CAPTURE_FILTER_PROPERTIES_FILENAME;
        if (File.Exists(filterName))
        {
            bool resultReg = Common.RegisterComDll(filterName, false);
            VideoCaptureApi.TraceLine(TraceLevel.Info, "comObject registered" + resultReg.ToString());

            // do the same thing for x86 if we are on x64
            if (Environment.Is64BitProcess)
            {
                // The 32-bit path is derived by swapping the 64-bit Program Files prefix for the
                // x86 one. For example, <ProgramFiles>\A\B\filter becomes
                // <ProgramFilesX86>\A\B\filter. If the exe does not live under Program Files, the
                // company and product short names under the x86 folder are used instead.
                string pfx64 = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
                string pfx86 = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86);
                string assembly = Path.GetFullPath(Assembly.GetExecutingAssembly().Location);
                string folder = Path.GetDirectoryName(assembly);
                string path64 = Path.Combine(folder, filterName);

                string path86 = "";
                if (path64.Contains(pfx64))
                {
                    path86 = path64.Replace(pfx64, pfx86);
                }
                else
                {
                    path86 = Path.Combine(pfx86, GameCaptureGlobals.COMPANY_NAME_SHORT);
                    path86 = Path.Combine(path86, GameCaptureGlobals.PRODUCT_NAME_SHORT);
                    path86 = Path.Combine(path86, filterName);
                }

                if (File.Exists(path86))
                {
                    resultReg = Common.RegisterComDll(path86, false);
                    VideoCaptureApi.TraceLine(TraceLevel.Info, "comObject x86 registered" + resultReg.ToString());
                }
            }
        }
    }

    /// <summary>
    /// Asks before deleting. Nothing is removed unless the user chooses Uninstall and the paths
    /// were resolved before settings were disposed.
    /// </summary>
    private static void Main_DeleteAppData(string gcLogFolder, string gcUsageFolder, string gcOverlayFolder, string gcSettingsXml, string gcSettingsXsl, string gcSettingsXslXml, string gcCacheFolder, bool fileFolderPathesForDeleteFound)
    {
        string deleteMessage = string.Format(Obvoto.BaseClasses.Localization.Loc.GetString("GameCapture_UninstallAppDataQuestion"), GameCaptureGlobals.PRODUCT_NAME_LONG);
        DialogResult dlgResult = AdvancedMessageBox.Show(GameCaptureGlobals.PRODUCT_NAME_LONG, Obvoto.BaseClasses.Localization.Loc.GetString("GameCapture_UninstallerHeadline"), deleteMessage, Obvoto.BaseClasses.Localization.Loc.GetString("Uninstall"), Obvoto.BaseClasses.Localization.Loc.GetString("Cancel"), MessageBoxIcon.Question, true);
        if (!((dlgResult == DialogResult.OK) && fileFolderPathesForDeleteFound))
            return;
        try
        {
            // Removes this app's overlay, log, usage and cache folders and its three settings
            // files, all in one try. A failure stops the rest of this group only.
            Common.SafeDeleteDirectory(gcOverlayFolder);
            Common.SafeDeleteDirectory(gcLogFolder);
            Common.SafeDeleteDirectory(gcUsageFolder);
            Common.SafeDeleteDirectory(gcCacheFolder);
            Common.SafeDeleteFile(gcSettingsXml);
            Common.SafeDeleteFile(gcSettingsXsl);
            Common.SafeDeleteFile(gcSettingsXslXml);
        }
        catch
        {
        }

        // Delete settings and logs of the video capture filter and the sound capture app
        try
        {
            // The filter's whole AppData folder is removed, in its own try so that a failure here
            // does not skip the sound capture cleanup.
            string vcSettingFilePath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            vcSettingFilePath = Path.Combine(vcSettingFilePath, GameCaptureGlobals.COMPANY_NAME_SHORT);
            vcSettingFilePath = Path.Combine(vcSettingFilePath, GameCaptureGlobals.PRODUCT_VIDEO_CAPTURE_FILTER_SHORT);
            Common.SafeDeleteDirectory(vcSettingFilePath);
        }
        catch
        {
        }
        try
        {
            // For the sound capture app only the log and usage folders and the settings file are
            // removed, not its whole AppData folder.
            string soundCaptureSettingFilePath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            soundCaptureSettingFilePath = Path.Combine(soundCaptureSettingFilePath, GameCaptureGlobals.COMPANY_NAME_SHORT);
            soundCaptureSettingFilePath = Path.Combine(soundCaptureSettingFilePath, GameCaptureGlobals.PRODUCT_SOUND_CAPTURE_SHORT);
            Common.SafeDeleteDirectory(Path.Combine(soundCaptureSettingFilePath, GameCaptureGlobals.LOG_FOLDER));
            Common.SafeDeleteDirectory(Path.Combine(soundCaptureSettingFilePath, GameCaptureGlobals.USAGE_FOLDER));
            Common.SafeDeleteFile(Path.Combine(soundCaptureSettingFilePath, GameCaptureGlobals.SETTINGS_FILENAME));
        }
        catch
        {
        }
    }

    /// <summary>
    /// With showSettings, the true token is appended after the control-panel switch; otherwise the
    /// switch is passed alone.
    /// </summary>
    private static async void Main_StartSoundCapture(string soundCaptureFile, bool showSettings)
    {
        if (showSettings) Common.CommandLineRun(soundCaptureFile, " " + GameCaptureGlobals.COMMAND_LINE_ARG_SOUND_CAPTURE_SHOW_CONTROL_PANEL + " " + Constants.vbTrue); else Common.CommandLineRun(soundCaptureFile, " " + GameCaptureGlobals.COMMAND_LINE_ARG_SOUND_CAPTURE_SHOW_CONTROL_PANEL);
    }


    /// <summary>
    /// Does nothing if the source is missing. An existing backup is deleted before copying, so the
    /// backup always matches the current file.
    /// </summary>
    private static void BackupSettingsFile(string filename, string backupFolder, string sourceFile)
    {
        if (!string.IsNullOrEmpty(sourceFile) && File.Exists(sourceFile))
        {
            Common.SafeCreateDirectory(backupFolder);
            string destFile = Path.Combine(backupFolder, filename);
            Common.SafeDeleteFile(destFile);
            Common.SafeCopyFile(sourceFile, destFile, true);
        }
    }
    /// <summary>
    /// Copies only the top-level files of the source folder, overwriting same-named files;
    /// subfolders are not included. Missing or empty folder arguments make it return without doing
    /// anything.
    /// </summary>
    private static void BackupFilesInFolder(string backupFolder, string sourceFolder)
    {
        if (string.IsNullOrEmpty(backupFolder) || string.IsNullOrEmpty(sourceFolder) || !Directory.Exists(sourceFolder))
            return;
        Common.SafeCreateDirectory(backupFolder);
        string[] files = Directory.GetFiles(sourceFolder);
        foreach (string bkFile in files)
        {
            Common.SafeCopyFile(bkFile, Path.Combine(backupFolder, Path.GetFileName(bkFile)), true);
        }
    }

    /// <summary>
    /// Checks whether an outdated RivaTuner version is installed while its hooks loader is running.
    /// If so, a message offers to open a help page, to continue, or to abort.
    /// Returns true if the application should exit.
    /// </summary>
    private static bool CheckForOutdatedRivaTuner()
    {
        // Stays false unless a dialog answer asks to stop. The outer catch also keeps it false, so
        // any failure (for example a null WMI result) lets startup continue.
        bool doRestartGCSetup = false;

        try
        {
            Process[] hooksLoaderProcesses = null;
            // Looks first for the 64-bit hooks loader process name and then for the 32-bit one.
            // Without either running, no version check is made.
            hooksLoaderProcesses = Process.GetProcessesByName("RTSSHooksLoader64");
            if ((hooksLoaderProcesses == null) || (hooksLoaderProcesses.Length == 0))
                hooksLoaderProcesses = Process.GetProcessesByName("RTSSHooksLoader");

            // as pre-condition we need a running RivaTuner hooks loader
            if ((hooksLoaderProcesses != null) && (hooksLoaderProcesses.Length != 0))
            {
                // The WMI Version string has the form major.minor.build, and the third part is the
                // build. For example, "10.0.19045" gives 19045 and the check continues, while
                // "6.1.7601" gives 7601 and the method returns false.
                int currentBuildVersion = 0;
                string query = "SELECT * FROM WIN32_OPERATINGSYSTEM";
                ManagementObjectSearcher searcher = new ManagementObjectSearcher(query);
                ManagementObject os = searcher.Get().Cast<ManagementObject>().FirstOrDefault();
                string productVersionString = os.Properties["Version"].Value.ToString();
                string[] productVersion = productVersionString.Split(new string[] { "." }, StringSplitOptions.None);
                currentBuildVersion = Convert.ToInt32(productVersion[2]);
                if (currentBuildVersion < 15063)
                    return false;

                bool blockOldRivaTuner = false;

                // Searches recursively for *Statistics*.exe in the named install folder under
                // Program Files (x86), then the whole x86 folder, then Program Files. The first
                // exe whose major version (held in minor) is below 7 stops the search.
                List<string> folders = new List<string>();
                string programFilesx86 = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86);
                folders.Add(Path.Combine(programFilesx86, "RivaTuner Statistics Server"));
                folders.Add(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFilesX86));
                folders.Add(Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles));
                foreach (string folder in folders)
                {
                    try
                    {
                        string[] exeFiles = Directory.GetFiles(folder, "*Statistics*.exe", SearchOption.AllDirectories);
                        foreach (string file in exeFiles)
                        {
                            FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(file);
                            int minor = versionInfo.FileMajorPart;
                            if (minor < 7)
                                blockOldRivaTuner = true;

                            if (blockOldRivaTuner)
                                break;
                        }
                        if (blockOldRivaTuner)
                            break;
                    }
                    catch (Exception ex)
                    {
                        // An error in one folder (for example an inaccessible subfolder during the
                        // recursive search) is only traced, and the next folder is searched.
                        Trace.WriteLine("There were problems collecting information about the used RivaTunerVersion in folder: " + folder + ". Exceptioninfo: " + ex.ToString());
                    }
                }

                if (blockOldRivaTuner)
                {
                    string headline = Obvoto.BaseClasses.Localization.Loc.GetString("GameCapture_RivaTunerSecurityPatch_MsgTitle");
                    string message = string.Format(Obvoto.BaseClasses.Localization.Loc.GetString("GameCapture_RivaTunerSecurityPatch_MsgBody"), GameCaptureGlobals.PRODUCT_NAME_LONG);
                    // Yes opens the help page and exits, No continues startup, and Cancel exits.
                    // Any other result leaves the default of continuing.
                    DialogResult dialogResult = AdvancedMessageBox.ShowYesNoCancel(GameCaptureGlobals.PRODUCT_NAME_LONG, headline, message, Obvoto.BaseClasses.Localization.Loc.GetString("GameCapture_LearnMore"), Obvoto.BaseClasses.Localization.Loc.GetString("Cancel"), Obvoto.BaseClasses.Localization.Loc.GetString("Ok"), MessageBoxIcon.Warning, true, "GameCapture_RivaTunerSecurityPatch_MsgBody", true);
                    if (dialogResult == DialogResult.Yes)
                    {
                        doRestartGCSetup = true;
                        OpenHelpUrl(HelpLinkType.RivaTunerStatisticsServer, Obvoto.BaseClasses.Localization.Loc.GetLanguageCode());
                    }
                    else if (dialogResult == DialogResult.No)
                    {
                        doRestartGCSetup = false; // force continue despite patch.
                    }
                    else if (dialogResult == DialogResult.Cancel)
                    {
                        doRestartGCSetup = true; // exit and skip any further action
                    }
                }
            }
        }
        catch
        {

        }

        return doRestartGCSetup;
    }

    /// <summary>
    /// Runs on a timer thread every 10 s. Because Continuous is included, the system- and
    /// display-required state stays in effect until Main resets it to Continuous alone at shutdown.
    /// </summary>
    private static void KeepAwakeTimer(Object state)
    {
        try
        {
            // Sets state keeping system/display awake while thread is executing
            ExecutionStates myState = 0;
            myState = myState | ExecutionStates.SystemRequired;
            myState = myState | ExecutionStates.DisplayRequired;
            myState = myState | ExecutionStates.Continuous;
            PowerManager.SetThreadExecutionState(myState);
        }
        catch
        {
        }
    }

    /// <summary>
    /// Only traces the new power mode; capture state is not changed.
    /// </summary>
    private static void SystemEvents_PowerModeChanged(object sender, PowerModeChangedEventArgs e)
    {
        VideoCaptureApi.TraceLine(TraceLevel.Warning, "SystemEvents_PowerModeChanged");
        VideoCaptureApi.TraceLine(TraceLevel.Warning, "SystemEvents_PowerModeChanged - New State: " + e.Mode.ToString() + "\r\n");
        VideoCaptureApi.TraceLine(TraceLevel.Warning, "SystemEvents_PowerModeChanged");
    }

    /// <summary>
    /// Returns true when startup should go on. Creating the installer mutex makes this the primary
    /// instance. Otherwise the run continues only if multiple instances are allowed, or if the
    /// first instance appears to be shutting down and frees the installer mutex within about 5 s.
    /// In every other case it returns false, after bringing an existing window forward or showing
    /// the already-running message.
    /// </summary>
    private static bool CheckForRunningInstances(bool isSilent, bool allowMultipleInstances, string passedLink)
    {
        //-------------------------------
        // Check for already running instance
        //-------------------------------

        bool mutexCreated = false;

        // Creating it owned and learning whether it was new happens in one atomic step, so two
        // processes starting together cannot both become primary.
        installerMutex = new Mutex(true, GameCaptureGlobals.INSTALLER_MUTEX, out mutexCreated);
        if (mutexCreated)
        {
            appMutex = new Mutex(true, GameCaptureGlobals.APP_MUTEX);
            return true;
        }

        // Not created means another process holds it, so this handle is closed and the field
        // cleared.
        installerMutex.Close();
        installerMutex.Dispose();
        installerMutex = null;

        // Multiple-instance runs continue without holding any mutex.
        if (allowMultipleInstances)
            return true;

        // A run that only carries a link exits here without further checks.
        if (passedLink.Length > 0)
            return false;

        // If the tray mutex already exists, this run exits quietly.
        bool trayAppMutexCreated = false;
        trayAppMutex = new Mutex(true, GameCaptureGlobals.TRAYAPP_MUTEX, out trayAppMutexCreated);
        if (!trayAppMutexCreated)
            return false;

        bool appMutexCreated = false;
        // If the first instance still holds appMutex (its main form has not loaded yet), this run
        // exits quietly.
        appMutex = new Mutex(true, GameCaptureGlobals.APP_MUTEX, out appMutexCreated);
        if (!appMutexCreated)
        {
            return false;
        }

        // Getting appMutex means the first instance has passed its Load handler. The mutex is
        // given back at once, and the existing window is looked for.
        appMutex.ReleaseMutex();
        appMutex.Close();
        appMutex.Dispose();
        appMutex = null;

        //-------------------------
        // Find old process and bring it into the foreground
        //-------------------------
        Process p = Process.GetCurrentProcess();
        // Finds another process with the same name that has a main window. It is restored, then
        // made topmost and non-topmost in turn to raise it above other windows, and then focused.
        // After that this run returns false.
        Process[] pr = Process.GetProcessesByName(p.ProcessName);
        if (pr != null)
        {
            foreach (Process pl in pr)
            {
                if (pl.Id != p.Id)
                {
                    if (IntPtr.Zero != pl.MainWindowHandle)
                    {
                        Win32.ShowWindow(pl.MainWindowHandle, 9);
                        Win32.SetWindowPos(pl.MainWindowHandle, Win32.HWND_TOPMOST, 0, 0, 0, 0, Win32.SWP_NOSIZE | Win32.SWP_NOMOVE);
                        Win32.SetWindowPos(pl.MainWindowHandle, Win32.HWND_NOTOPMOST, 0, 0, 0, 0, Win32.SWP_NOSIZE | Win32.SWP_NOMOVE);
                        Win32.SetForegroundWindow(pl.MainWindowHandle);
                        Win32.SetFocus(pl.MainWindowHandle);
                        Win32.SetActiveWindow(pl.MainWindowHandle);

                        return false;
                    }
                }
            }
        }

        // No window was found: the installer mutex is retried every 100 ms. 5000 / 100 gives 50
        // attempts, about 5 s in total.
        int maxWaitTime = 5000;
        int checkIntervalTime = 100;
        for (int counter = 0; counter < maxWaitTime / checkIntervalTime; counter++)
        {
            Thread.Sleep(checkIntervalTime);

            // Success in the retry loop behaves like the primary path: appMutex is taken owned and
            // startup continues.
            installerMutex = new Mutex(true, GameCaptureGlobals.INSTALLER_MUTEX, out mutexCreated);
            if (mutexCreated)
            {
                appMutex = new Mutex(true, GameCaptureGlobals.APP_MUTEX);
                return true;
            }

            installerMutex.Close();
            installerMutex.Dispose();
            installerMutex = null;
        }

        if (!mutexCreated && !isSilent)
        {
            // Another instance is already running or the maximum wait time was exceeded.
            string message = string.Format(Obvoto.BaseClasses.Localization.Loc.GetString("GameCapture_AppAlreadyRunningMsg"), GameCaptureGlobals.PRODUCT_NAME_LONG);
            AdvancedMessageBox.Show("", GameCaptureGlobals.PRODUCT_NAME_LONG, message, Obvoto.BaseClasses.Localization.Loc.GetString("Ok"), MessageBoxIcon.Error);
        }
        return false;
    }

    /// <summary>
    /// Probes connectivity on its own thread. The network must report connected and internet access
    /// before a URL is opened with a 10 s timeout, and the stream is closed straight away.
    /// </summary>
    private static void InitializationThread()
    {
        // TraceInit and TraceTerminate bracket the thread's work so that the API can trace from
        // this thread.
        VideoCaptureApi.TraceInit();

        try
        {
            // Test InternetConnectionAvailable and the respective ConnectionState
            if (Microsoft.WindowsAPICodePack.Net.NetworkListManager.IsConnected)
            {
                if (Microsoft.WindowsAPICodePack.Net.NetworkListManager.IsConnectedToInternet)
                {
                    WebClientTimeOut wc = new WebClientTimeOut();
                    wc.TimeOut = 10000;
                    Stream stream = wc.OpenRead("http://www.google.com");
                    stream.Close();
                    wc.Dispose();
                    wc = null;
                }
            }
        }
        catch (Exception Ex)
        {
            // Exceptions are logged through DumpException without a crash report. An abort from
            // shutdown and a web timeout (treated as offline) are not logged at all.
            bool log = true;
            // Stop just intentionally from closing the application before it has fully initialized
            if (Ex.GetType() == typeof(System.Threading.ThreadAbortException))
                log = false;

            // Dont log timeout exceptions - we are offline in this case
            if (Ex.GetType() == typeof(System.Net.WebException))
            {
                System.Net.WebException wEx = Ex as System.Net.WebException;
                if ((wEx != null) && (wEx.Status == System.Net.WebExceptionStatus.Timeout))
                    log = false;
            }

            if (log)
            {
                DumpException(Ex, false, true);
            }
        }
        // Exit thread
        VideoCaptureApi.TraceTerminate();
    }

    /// <summary>
    /// Any exception is swallowed, leaving systemDescription null. The wait in
    /// HandleSystemInfoCompleteAsync then traces an error and skips user statistics.
    /// </summary>
    private static void SystemInfoThread()
    {
        Stopwatch sw = new Stopwatch();
        sw.Start();

        try
        {
            systemDescription = SystemInfo.GetSystemDescription(true);
        }
        catch (Exception)
        {
            // Game Capture does not care, if the System Info cannot be created.
        }

        sw.Stop();

        // Exit thread
        return;
    }

    /// <summary>
    /// The worker polls every 100 ms until the system info thread is no longer alive or the field
    /// has been cleared at shutdown. It then dumps the system info and creates the statistics
    /// tracker.
    /// </summary>
    private static void HandleSystemInfoCompleteAsync(bool isSilent)
    {
        BackgroundWorker backWorker = new BackgroundWorker();
        backWorker.DoWork += delegate
        {
            VideoCaptureApi.TraceInit();
            VideoCaptureApi.TraceIn("Main", "SystemInfoThreadJoined");

            Stopwatch watch = new Stopwatch();
            watch.Start();
            while (systemInfoThread != null && systemInfoThread.IsAlive)
            {
                Thread.Sleep(100);
            }
            watch.Stop();

            VideoCaptureApi.TraceLine(TraceLevel.Info, "SystemInfoThread joined... Elapsed mSec=" + watch.ElapsedMilliseconds + ".");

            // Without a system description, no tracker is created, so userStatistics stays null
            // for the whole run.
            if (systemDescription == null)
            {
                VideoCaptureApi.TraceLine(TraceLevel.Error, "SystemInfoThread could not collect System Info.");
            }
            else
            {
                string gcTitle = GameCaptureGlobals.PRODUCT_NAME_LONG;
                SystemInfo.DumpSystemInfo(gcTitle, false, systemDescription);
                VideoCaptureApi.TraceIn("Main", "Starting UserStatistics");

                // The tracker is created even when statistics are off or the run is silent; only
                // activation depends on those. watch1 is resumed rather than reset, so each traced
                // time also includes the earlier steps.
                Stopwatch watch1 = new Stopwatch();
                watch1.Start();

                // User statistics - Create a tracker object
                userStatistics = new GameCapture.UsageStatistics.ApplicationInsightsEgcw(ref systemDescription, Environment.Is64BitProcess ? UserStatisticsClientNames.EGCW_64 : UserStatisticsClientNames.EGCW_32, Obvoto.VideoCapture.UsageStatistics.Utils.GetExecutableVersion(), Settings.UserStatistics_IsBeta ? 1 : 0, !isSilent);

                watch1.Stop();
                VideoCaptureApi.TraceLine(TraceLevel.Info, "UserStatistics - Creating tracker ms=" + watch1.ElapsedMilliseconds + ".");

                // Hook up UserStatistics, if enabled
                if ((!isSilent) && Settings.UserStatistics_Activated)
                {
                    // User statistics - Make the tracker active
                    watch1.Start();
                    // Activation, the session start and the first page log happen only for
                    // interactive runs with statistics turned on.
                    userStatistics.Activate();
                    watch1.Stop();
                    VideoCaptureApi.TraceLine(TraceLevel.Info, "UserStatistics - Make tracker object active ms=" + watch1.ElapsedMilliseconds + ".");

                    watch1.Start();
                    UserStatistics.StartSession();
                    watch1.Stop();
                    VideoCaptureApi.TraceLine(TraceLevel.Info, "UserStatistics - Start first page view ms=" + watch1.ElapsedMilliseconds + ".");

                    UserStatistics_LogSidebarSelection(Settings.Application_CurrentPage);
                }

                VideoCaptureApi.TraceOut("Main", "Starting UserStatistics");
            }

            VideoCaptureApi.TraceOut("Main", "SystemInfoThreadJoined");
            VideoCaptureApi.TraceTerminate();
        };
        backWorker.RunWorkerAsync();
    }

    /// <summary>
    /// The null check covers calls made before the tracker exists, or in runs where it is never
    /// created.
    /// </summary>
    public static void UserStatistics_LogSidebarSelection(GameCapturePage newPage)
    {
        if (UserStatistics != null)
        {
            UserStatistics.LogPageCaptureEdit(newPage);
        }
    }

    /// <summary>
    /// Opens the per-user browser-emulation feature-control key for writing. Enable writes a DWORD
    /// of 0 under the exe's file name; disable deletes that value. If the key does not exist,
    /// OpenSubKey returns null, and the resulting exception is traced.
    /// </summary>
    public static void SetWebBrowserCompatibility(bool enable)
    {
        try
        {
            RegistryKey masterKey = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Internet Explorer\Main\FeatureControl\FEATURE_BROWSER_EMULATION", true);

            if (enable)
            {
                uint value = 0;
                masterKey.SetValue(Path.GetFileName(Application.ExecutablePath), (uint)value, RegistryValueKind.DWord);
            }
            else
                masterKey.DeleteValue(Path.GetFileName(Application.ExecutablePath));
            masterKey.Close();
        }
        catch (Exception ex)
        {
            VideoCaptureApi.TraceLine(TraceLevel.Error, ex.Message);
        }
    }

    public static void toolTips_Popup(object sender, PopupEventArgs e)
    {
        UpdateTooltipSize(toolTips, sender, e);
    }

    /// <summary>
    /// Only tooltips wider than the maximum are changed. The text is measured with word wrap at the
    /// maximum width, and height padding is added by DPI. For example, a measured height of 40
    /// becomes 43 at 96 DPI, 46 at 120 and 49 at 144.
    /// </summary>
    public static void UpdateTooltipSize(ToolTip tooltipControl, object sender, PopupEventArgs e)
    {
        Size size = e.ToolTipSize;
        if (size.Width > GameCaptureGlobals.TOOLTIPS_MAX_WIDTH)
        {
            Bitmap img = new Bitmap(10, 10);
            Graphics g = Graphics.FromImage(img);
            string stringText = tooltipControl.GetToolTip(e.AssociatedControl);

            // A 10×10 scratch bitmap supplies a Graphics object for measuring; the text is wrapped
            // to TOOLTIPS_MAX_WIDTH.
            SizeF cSize = g.MeasureString(stringText, new Font("Microsoft Sans Serif", 9), (int)GameCaptureGlobals.TOOLTIPS_MAX_WIDTH);
            int newHeight = ((int)cSize.Height);

            if (g.DpiY >= 144)
            {
                // 150%
                newHeight += 9;
            }
            else if (g.DpiY >= 120)
            {
                // 125%
                newHeight += 6;
            }
            else
            {
                // 100%
                newHeight += 3;
            }

            e.ToolTipSize = new Size(((int)cSize.Width), newHeight);

            g.Dispose();
            img.Dispose();
        }
    }
    #endregion

    #region Exception Reporting

    /// <summary>
    /// The Date of the last crash we reported
    /// </summary>
    private static DateTime lastCrashReport = DateTime.MinValue;

    /// <summary>
    /// Write an exception to the event log, the trace and/or report it
    /// </summary>
    public static void DumpException(Exception ex, bool reportException, bool isHandledException)
    {
        // Each call writes to the event log and traces the message and each stack line. Reporting
        // is optional and throttled to at most one report per minute.
        string PRODUCT_NAME_EGCW = GameCaptureGlobals.PRODUCT_NAME_LONG;

        Common.WriteExceptionToEventLog(PRODUCT_NAME_EGCW, ex);

        try
        {
            VideoCaptureApi.TraceLine(TraceLevel.Error, "Exception Message: " + ex.Message);
            if (ex.StackTrace != null)
            {
                foreach (string s in ex.StackTrace.Split('\n'))
                {
                    VideoCaptureApi.TraceLine(TraceLevel.Error, s);
                }
            }
        }
        catch
        {
            // Don't barf
        }

        if (!reportException)
            return;

        // Send crash report to webservice
        if ((lastCrashReport == DateTime.MinValue) || ((DateTime.Now - lastCrashReport).TotalMinutes >= 1))
        {
            lastCrashReport = DateTime.Now;

            // Get settings file path. Note: this has been initialized at the beginning.
            string settingsFilePath = "";
            string settingsLogFolderPath = "";
            // Reads settings, which Main sets to null during shutdown.
            settings.GetSettingsPath(out settingsFilePath, out settingsLogFolderPath);

            // Report to hockeyapp
            Hockey.ReportCrash(ex, settingsLogFolderPath, isHandledException);

            // Statistics receive the exception only once the tracker exists.
            if (userStatistics != null)
                userStatistics.LogException(ex, settingsLogFolderPath);
        }
    }

    #endregion

    #region Application Menu
    /// <summary>
    /// The URL comes from GameCaptureGlobals.OpenHelpUrl. The page view is then logged. Errors are
    /// ignored, including a missing tracker and an invalid URL.
    /// </summary>
    public static void OpenHelpUrl(HelpLinkType type, string languageCode)
    {
        string helpUrl = GameCaptureGlobals.OpenHelpUrl(type, languageCode);
        try
        {
            UserStatistics.LogPageView("Help " + type.ToString(), new System.Uri(helpUrl));
            UserStatistics.LogPageCaptureEdit(Settings.Application_CurrentPage);
        }
        catch
        {
        }
    }
    #endregion

    #region Unhandled Exception Handler
    private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
    {
        // A domain-level exception can arrive on any thread. The handler reports it as unhandled
        // and shows the generic error message.
        MethodInvoker handler = new MethodInvoker(delegate
        {
            DumpException(e.ExceptionObject as Exception, true, false);

            try
            {
                string message = string.Format(Obvoto.BaseClasses.Localization.Loc.GetString("GameCapture_ApplicationErrorMessage"), GameCaptureGlobals.PRODUCT_NAME_LONG);
                AdvancedMessageBox.Show("", GameCaptureGlobals.PRODUCT_NAME_LONG, message, Obvoto.BaseClasses.Localization.Loc.GetString("Ok"), MessageBoxIcon.Error);
            }
            catch
            {
                // Don't barf.
            }
        });

        // Marshals to the main form's thread when called from another thread, so the message box
        // runs on the UI thread. Before the form exists, it runs inline.
        if (UiManager != null && UiManager.MainForm != null && UiManager.MainForm.InvokeRequired)
            UiManager.MainForm.Invoke(handler);
        else
            handler.Invoke();
    }

    /// <summary>
    /// Reached for UI-thread exceptions because Main sets CatchException mode. It reports them as
    /// unhandled, like the domain handler.
    /// </summary>
    private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
    {
        MethodInvoker handler = new MethodInvoker(delegate
        {
            DumpException(e.Exception, true, false);

            try
            {
                string message = string.Format(Obvoto.BaseClasses.Localization.Loc.GetString("GameCapture_ApplicationErrorMessage"), GameCaptureGlobals.PRODUCT_NAME_LONG);
                AdvancedMessageBox.Show("", GameCaptureGlobals.PRODUCT_NAME_LONG, message, Obvoto.BaseClasses.Localization.Loc.GetString("Ok"), MessageBoxIcon.Error);
            }
            catch
            {
                // Don't barf.
            }
        });

        // Same marshaling rule as the domain handler. On the UI thread, InvokeRequired is false
        // and the handler runs inline.
        if (UiManager != null && UiManager.MainForm != null && UiManager.MainForm.InvokeRequired)
            UiManager.MainForm.Invoke(handler);
        else
            handler.Invoke();
    }

    /// <summary>
    /// Unobserved task faults are reported the same way; the exception is not marked observed here.
    /// </summary>
    private static void TaskScheduler_UnobservedTaskException(object sender, UnobservedTaskExceptionEventArgs e)
    {
        MethodInvoker handler = new MethodInvoker(delegate
        {
            DumpException(e.Exception, true, false);

            try
            {
                string message = string.Format(Obvoto.BaseClasses.Localization.Loc.GetString("GameCapture_ApplicationErrorMessage"), GameCaptureGlobals.PRODUCT_NAME_LONG);
                AdvancedMessageBox.Show("", GameCaptureGlobals.PRODUCT_NAME_LONG, message, Obvoto.BaseClasses.Localization.Loc.GetString("Ok"), MessageBoxIcon.Error);
            }
            catch
            {
                // Don't barf.
            }
        });

        if (UiManager != null && UiManager.MainForm != null && UiManager.MainForm.InvokeRequired)
            UiManager.MainForm.Invoke(handler);
        else
            handler.Invoke();
    }

    private static void Api_CommonExceptionDetected(Obvoto.VideoCapture.VideoCapture_ExceptionInfo exceptionInfo)
    {
    }
    #endregion

    #region Bitrate Transcoding Checks
    /// <summary>
    /// Shared threshold check. Performance data is fetched once and cached. Missing data (either
    /// value ≤ 0) counts as sufficient. Otherwise it fails if the encode time exceeds the maximum
    /// or the score falls below the minimum. For example, with 2.2 and 7.4, a machine at 2.0/7.6
    /// passes and one at 2.5/7.6 fails.
    /// </summary>
    private static bool IsPerformanceSufficient(double maxDshowEncodeTime, double minVideoEncodeScore)
    {
        if (!performanceDataFetched)
        {
            bool fetchedData = SystemInfo.GetPerformanceData(out dshowEncodeTime, out videoEncodeScore);
            performanceDataFetched = true;

            if (!fetchedData)
            {
                dshowEncodeTime = 0;
                videoEncodeScore = 0;
            }
        }

        if ((dshowEncodeTime <= 0) || (videoEncodeScore <= 0))
            return true;

        if ((dshowEncodeTime > maxDshowEncodeTime) || (videoEncodeScore < minVideoEncodeScore))
            return false;
        else
            return true;
    }

    /// <summary>
    /// Ratios below 3 always pass. Otherwise 4 is used as the maximum encode time and 7 as the
    /// minimum score.
    /// </summary>
    public static bool IsPerformanceSufficient_VideoBitrateFactor(double videoBitrateFactor)
    {
        // The bitrate factor is the bitrate ratio between the capture and the stream bitrates.
        if (videoBitrateFactor < 3)
            return true;

        double maxScore = 4;
        double maxCPUScore = 7;

        return IsPerformanceSufficient(maxScore, maxCPUScore);
    }

    /// <summary>
    /// Profiles up to Profile_360 pass directly. Higher profiles use the table below. For example,
    /// Profile_720 needs an encode time ≤ 1.3 and a score ≥ 8.0. A profile not listed keeps the 4
    /// and 7 defaults.
    /// </summary>
    public static bool IsPerformanceSufficient_SoftwareTranscoding(Obvoto.VideoCapture.VideoCapture_VidEncProfile profile)
    {
        if (profile <= VideoCapture_VidEncProfile.Profile_360)
            return true;

        double maxScore = 4;
        double maxCPUScore = 7;

        switch (profile) // from low to high quality
        {
            case Obvoto.VideoCapture.VideoCapture_VidEncProfile.Profile_360:
                maxScore = 2.8; maxCPUScore = 7.2;
                break;
            case Obvoto.VideoCapture.VideoCapture_VidEncProfile.Profile_480:
                maxScore = 2.2; maxCPUScore = 7.4;
                break;
            case Obvoto.VideoCapture.VideoCapture_VidEncProfile.Profile_720:
                maxScore = 1.3; maxCPUScore = 8.0;
                break;
            case Obvoto.VideoCapture.VideoCapture_VidEncProfile.Profile_1080:
                maxScore = 1.1; maxCPUScore = 8.1;
                break;
        }

        return IsPerformanceSufficient(maxScore, maxCPUScore);
    }

    /// <summary>
    /// Uses the Profile_480 thresholds, that is an encode time ≤ 2.2 and a score ≥ 7.4.
    /// </summary>
    public static bool IsPerformanceSufficient_StreamCommand()
    {
        return IsPerformanceSufficient_SoftwareTranscoding(Obvoto.VideoCapture.VideoCapture_VidEncProfile.Profile_480);
    }

    /// <summary>
    /// Decides by profile and frame rate. 1080 always needs a hardware encoder and more than two
    /// cores, and above 30 fps it also rejects notebooks. 720 above 30 fps without a hardware
    /// encoder needs more than two cores and the 720 transcoding thresholds. Every other
    /// combination passes.
    /// </summary>
    public static bool IsPerformanceSufficient_SoftwareEncoding(Obvoto.VideoCapture.VideoCapture_VidEncProfile profile, double frameRate)
    {
        // check for notebooks
        bool notebookSystem = SystemInfo.IsNotebook();

        // Get number of CPU cores from the system description or WMI.
        int cpuCores = 0;
        // Prefers the core count from the background system description and falls back to WMI when
        // it is missing or zero.
        if ((systemDescription != null) && (systemDescription.ProcessorCores > 0))
            cpuCores = systemDescription.ProcessorCores;
        else
            SystemInfo.GetPerformanceInfo(out cpuCores, out _, out _, out _);

        bool hwEncoderAvailable = VideoCaptureApi.Streaming_IsHardwareEncoderAvailable();
        switch (profile)
        {
            case VideoCapture_VidEncProfile.Profile_1080:
                {
                    if (frameRate > 30) // 60 FPS enabled -> more severe checks.
                    {
                        if (notebookSystem)
                            return false; // not supported on notebook level

                        if (!hwEncoderAvailable)
                            return false; // not supported

                        if (cpuCores <= 2)
                            return false; // not supported, more cores needed.

                        return true;
                    }
                    else
                    {
                        if (!hwEncoderAvailable)
                            return false; // not supported

                        if (cpuCores <= 2)
                            return false; // not supported, more cores needed.

                        return true;
                    }
                }
            // For example, 720 at 60 fps on a 4-core machine without a hardware encoder, measured
            // at 1.2/8.1, passes. The same machine measured at 1.4 fails.
            case VideoCapture_VidEncProfile.Profile_720:
                if (frameRate > 30) // 60 FPS enabled -> more severe checks.
                {
                    if (!hwEncoderAvailable)
                    {
                        if (cpuCores <= 2)
                            return false; // not supported

                        if (!IsPerformanceSufficient_SoftwareTranscoding(VideoCapture_VidEncProfile.Profile_720))
                            return false;
                    }
                    return true;
                }
                break;
            default:
                break;
        }

        return true;
    }

    /// <summary>
    /// Passes only with an API, a non-notebook machine, a hardware encoder and more than two cores,
    /// plus the Profile_1080 thresholds (encode time ≤ 1.1, score ≥ 8.1). Every other case returns
    /// false.
    /// </summary>
    public static bool IsPerformanceSufficient_60fpsPreview()
    {
        bool notebookSystem = SystemInfo.IsNotebook();

        // Get number of CPU cores from the system description or WMI.
        int cpuCores = 0;
        if ((systemDescription != null) && (systemDescription.ProcessorCores > 0))
            cpuCores = systemDescription.ProcessorCores;
        else
            SystemInfo.GetPerformanceInfo(out cpuCores, out _, out _, out _);

        if (VideoCaptureApi != null)
        {
            bool hwEncoderAvailable = VideoCaptureApi.Streaming_IsHardwareEncoderAvailable();
            if (!notebookSystem && hwEncoderAvailable)
            {
                if (cpuCores > 2)
                {
                    return IsPerformanceSufficient_SoftwareTranscoding(VideoCapture_VidEncProfile.Profile_1080);
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Qualities outside 0–15 fail, 0–5 always pass and 11–15 always fail. 6–10 need at least four
    /// cores and measured data within the table. For example, 9 needs an encode time ≤ 1.2 and a
    /// score ≥ 8.0.
    /// </summary>
    public static bool IsPerformanceSufficient_MaxEncoderQuality(int quality)
    {
        // Checks if maximum encoding settings are sufficient.
        // higher number = better quality

        if (quality < 0 || quality > 15)
            return false;

        if (quality <= 5)
            return true;

        if (quality > 10)
            return false;

        // Get number of CPU cores from the system description or WMI.
        int cpuCores = 0;
        if ((systemDescription != null) && (systemDescription.ProcessorCores > 0))
            cpuCores = systemDescription.ProcessorCores;
        else
            SystemInfo.GetPerformanceInfo(out cpuCores, out _, out _, out _);

        if (cpuCores < 4) // to low to allow this setting under safe conditions.
            return false;

        double maxDshowEncodeTime = 0;
        double maxVideoEncodeScore = 0;
        switch (quality) // from low to high quality
        {
            case 10:
                {
                    maxDshowEncodeTime = 1.1;
                    maxVideoEncodeScore = 8.3;
                    break;
                }
            case 8:
            case 9:
                {
                    maxDshowEncodeTime = 1.2;
                    maxVideoEncodeScore = 8.0;
                    break;
                }
            case 6:
            case 7:
                {
                    maxDshowEncodeTime = 1.5;
                    maxVideoEncodeScore = 7.5;
                    break;
                }
            default:
                {
                    return false;
                }
        }


        // Shares the same one-time cache as IsPerformanceSufficient.
        if (!performanceDataFetched)
        {
            bool fetchedData = SystemInfo.GetPerformanceData(out dshowEncodeTime, out videoEncodeScore);
            performanceDataFetched = true;

            if (!fetchedData)
            {
                dshowEncodeTime = 0;
                videoEncodeScore = 0;
            }
        }

        // if any of the values is 0, we did not get any performance data
        if ((dshowEncodeTime <= 0) || (videoEncodeScore <= 0))
            return false;

        if ((dshowEncodeTime > maxDshowEncodeTime) || (videoEncodeScore < maxVideoEncodeScore))
            return false;
        else
            return true;
    }

    #endregion

    #region Overlay Methods
    /// <summary>
    /// Builds AppData\&lt;company short&gt;\&lt;product short&gt;\&lt;overlays folder&gt; for the
    /// roaming profile; it does not depend on settings.
    /// </summary>
    public static string GetOverlaysFolder()
    {
        // The overlay folder in the AppData directory
        string settingsFilePath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
        settingsFilePath = Path.Combine(settingsFilePath, GameCaptureGlobals.COMPANY_NAME_SHORT);
        settingsFilePath = Path.Combine(settingsFilePath, GameCaptureGlobals.PRODUCT_NAME_SHORT);
        string overlaysFolder = Path.Combine(settingsFilePath, GameCaptureGlobals.OVERLAYS_FOLDER);
        return overlaysFolder;
    }

    /// <summary>
    /// Recursively copies the bundled overlays folder beside the entry assembly into the AppData
    /// overlays folder, without overwriting existing files.
    /// </summary>
    private static void CopyDefaultOverlays()
    {
        string overlaysFolder = GetOverlaysFolder();
        if (!Directory.Exists(overlaysFolder))
        {
            Common.SafeCreateDirectory(overlaysFolder);
        }

        // Now copy the files into it
        string sourcePath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
        sourcePath = Path.Combine(sourcePath, GameCaptureGlobals.OVERLAYS_FOLDER); CopyAllFiles(overlaysFolder, sourcePath, false);
    }

    /// <summary>
    /// Creates the template folder tree under the AppData overlays folder. Standard templates are
    /// always overwritten; custom templates only when the caller asks.
    /// </summary>
    private static void CopyDefaultOverlayTemplates(bool overwriteCustomTemplates = false)
    {
        string overlayTemplatesFolder = Path.Combine(GetOverlaysFolder(), GameCaptureGlobals.OVERLAY_TEMPLATES_WEB_FOLDER);
        if (!Directory.Exists(overlayTemplatesFolder))
        {
            Common.SafeCreateDirectory(overlayTemplatesFolder);
        }

        string overlayTemplateWebFolder = Path.Combine(overlayTemplatesFolder, GameCaptureGlobals.OVERLAY_TEMPLATES_FOLDER);
        if (!Directory.Exists(overlayTemplateWebFolder)) Common.SafeCreateDirectory(overlayTemplateWebFolder);
        string overlayCustomTemplateWebFolder = Path.Combine(overlayTemplatesFolder, GameCaptureGlobals.OVERLAY_TEMPLATES_CUSTOM_FOLDER);
        if (!Directory.Exists(overlayCustomTemplateWebFolder)) Common.SafeCreateDirectory(overlayCustomTemplateWebFolder);

        string srcTemplatePath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
        srcTemplatePath = Path.Combine(srcTemplatePath, GameCaptureGlobals.OVERLAYS_FOLDER);
        srcTemplatePath = Path.Combine(srcTemplatePath, GameCaptureGlobals.OVERLAY_TEMPLATES_WEB_FOLDER);
        string srcOverlayTemplateWebFolder = Path.Combine(srcTemplatePath, GameCaptureGlobals.OVERLAY_TEMPLATES_FOLDER);
        string srcOverlayCustomTemplateWebFolder = Path.Combine(srcTemplatePath, GameCaptureGlobals.OVERLAY_TEMPLATES_CUSTOM_FOLDER);

        CopyAllFiles(overlayTemplateWebFolder, srcOverlayTemplateWebFolder, true);
        CopyAllFiles(overlayCustomTemplateWebFolder, srcOverlayCustomTemplateWebFolder, overwriteCustomTemplates);
    }

    /// <summary>
    /// If the AppData overlays folder exists, the scene file for the index is overwritten with the
    /// bundled copy, and only missing images are added. Otherwise all default overlays are copied
    /// without overwriting.
    /// </summary>
    public static void CopyDefaultOverlayScene(int index)
    {
        // First, try to find the overlay folder in the AppData directory
        string overlaysFolder = GetOverlaysFolder();
        if (Directory.Exists(overlaysFolder))
        {
            string overlayScene = Path.GetFileName(COverlayManager.GetSceneFilename(index));

            // Copy the file into the overlay folder
            string sourcePath = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            sourcePath = Path.Combine(sourcePath, GameCaptureGlobals.OVERLAYS_FOLDER);

            string sourceImagesPath = Path.Combine(sourcePath, GameCaptureGlobals.IMAGES_FOLDER);
            string destImagesPath = Path.Combine(overlaysFolder, GameCaptureGlobals.IMAGES_FOLDER);

            sourcePath = Path.Combine(sourcePath, overlayScene);
            overlaysFolder = Path.Combine(overlaysFolder, overlayScene);

            Common.SafeCopyFile(sourcePath, overlaysFolder, true);

            // Check if any images need to be copied
            DirectoryInfo di = new DirectoryInfo(sourceImagesPath);
            if (di.Exists)
            {
                // Existing images are left alone. If the destination images folder does not exist,
                // CopyTo throws for each file and the catch skips it.
                foreach (var tempName in di.GetFiles())
                {
                    string tempFile = Path.Combine(destImagesPath, tempName.Name);
                    if (!File.Exists(tempFile))
                    {
                        try
                        {
                            tempName.CopyTo(tempFile, false);
                        }
                        catch (Exception)
                        {
                            // Don't barf
                        }
                    }
                }
            }
        }
        else
        {
            CopyDefaultOverlays();
        }
    }

    /// <summary>
    /// Recursive copy. A missing source does nothing. Failures on single files are ignored.
    /// Destination subfolders are created before recursing, and with overwrite false existing files
    /// are skipped.
    /// </summary>
    private static void CopyAllFiles(string destinationPath, string sourcePath, bool overwrite)
    {
        if (Directory.Exists(sourcePath))
        {
            DirectoryInfo sourceDir = new DirectoryInfo(sourcePath);

            foreach (FileInfo fi in sourceDir.GetFiles())
            {
                string destinationFile = Path.Combine(destinationPath, fi.Name);
                try
                {
                    if (overwrite || !File.Exists(destinationFile))
                        fi.CopyTo(destinationFile, overwrite);
                }
                catch (Exception)
                {
                    // Don't barf
                }
            }

            DirectoryInfo[] subFolders = sourceDir.GetDirectories();
            foreach (DirectoryInfo subFolder in subFolders)
            {
                string destSubFolder = Path.Combine(destinationPath, subFolder.Name);
                Common.SafeCreateDirectory(destSubFolder);
                CopyAllFiles(destSubFolder, subFolder.FullName, overwrite);
            }
        }
    }
    #endregion
}
