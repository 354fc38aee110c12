using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;
using System.Diagnostics;

using GameCapture;
using Obvoto.BaseClasses;
using Obvoto.BaseClasses.UI;
using Obvoto.BaseClasses.Localization;
using Obvoto.VideoCapture;
using VideoCaptureFilterProperties;
using VideoCaptureFilterProperties.Localization;

internal static class AppStartup
{
    #region Member Variables

    /// <summary>
    /// Held for the whole run so the named mutex stays owned and a second launch sees it exists.
    /// </summary>
    static Mutex app = null;
    static LocalizationManager locMgr = new LocalizationManager(false);
    static ToolTip toolTips = new ToolTip();
    #endregion Member Variables

    public static bool IsInitialized = true;

    /// <summary>
    /// A property to use instead to the static tooltip naming.
    /// </summary>
    public static ToolTip SharedToolTip
    {
        get { return toolTips; }
    }

    public static void toolTips_Popup(object sender, PopupEventArgs e)
    {
        // Update the passed toolTips with the correct size (original scaling).
        UpdateTooltipSize(toolTips, sender, e);
    } // End toolTipMain_Popup()


    /// <summary>
    /// Shrinks a tooltip wider than 300 pixels by rewrapping its text at that width and padding the
    /// height by screen DPI.
    /// </summary>
    public static void UpdateTooltipSize(System.Windows.Forms.ToolTip tooltipControl, object sender, PopupEventArgs e)
    {
        const int AbsoluteMaxTooltipWidth = 300; // Prevents "blow out" Tooltips beyond this width

        // Pre-determine the optimal area so that the tool-tip can correctly size.
        int maxTooltipWidth = (int)(AbsoluteMaxTooltipWidth); // We hard-code the size for the original scaling.

        // Increase the available window width if needed.
        if (e.ToolTipSize.Width > maxTooltipWidth)
        {
            // Create image
            Bitmap imgUpperLeft = new Bitmap(10, 10);
            // A 10x10 bitmap is only a surface to measure text on; nothing is drawn.
            Graphics g = Graphics.FromImage(imgUpperLeft);

            // Measure the currently assigned Tooltip.
            string measureMe = tooltipControl.GetToolTip(e.AssociatedControl);

            // Measure with existing maxTooltipWidth 
            SizeF sizeAvailable = g.MeasureString(measureMe, new Font(StringResources.LookupString(38090), 9), maxTooltipWidth);

            // Adjust height to fit
            int adjustedHeight = (int)sizeAvailable.Height;

            // Extra height grows with scaling: 144 DPI or more adds 9, 120 DPI or more adds 6,
            // otherwise 3.
            if (g.DpiY >= 144.0f)
                adjustedHeight += 9; // 150% or greater Window scaling.
            else if (g.DpiY >= 120.0f) // 125% Window scaling.
                adjustedHeight += 6;
            else
                adjustedHeight += 3;

            // Transfer to the system
            e.ToolTipSize = new Size((int)sizeAvailable.Width, adjustedHeight);

            // Cleanup
            g.Dispose();
            imgUpperLeft.Dispose();
        } // if tooltip is greater than max
    } // End UpdateTooltipSize()

    #region Main

    /// <summary>
    /// The main entry point for the application.
    /// </summary>
    
    [STAThread]
    static void Main(string[] commandLine)
    {
        // Both handlers only write the exception to the event log.
        AppDomain.CurrentDomain.UnhandledException += new System.UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
        Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);

        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);

        CmdLineOptions options = new CmdLineOptions();

        // Checking user credentials to see the user statistics permission
        try
        {
            // Each argument is matched by substring, so the first matching test wins and one
            // argument sets at most one option.
            foreach (string cmd in commandLine)
            {
                if (cmd.Contains(StringResources.LookupString(39252)))
                {
                    string[] userCredentials = cmd.Split('=');
                    // An argument with no '=' throws here, and the catch below drops every
                    // argument after it too.
                    if (userCredentials[1] == StringResources.LookupString(39236))
                    {
                        options.userStatisticsActivated = true;
                    }
                }
                else if (cmd.Contains(StringResources.LookupString(39290)))
                {
                    options.isSilentInit = true;
                }
                else if (cmd.Contains(StringResources.LookupString(39286)))
                {
                    string[] token = cmd.Split('=');
                    options.exeFilePath = token[1];
                }
                else if (cmd.Contains(StringResources.LookupString(39273)))
                {
                    string[] userCredentials = cmd.Split('=');
                    if (userCredentials[1] == StringResources.LookupString(39236))
                    {
                        options.isBeta = true;
                    }
                }
            }
        }
        catch
        {
            //it doesn't matter what the exception was, we continue as usual
        }

        // Create the app mutex - created initially acquiring ownership
        // app is set only if there isn't another instance running
        bool createdNew = false;
        // Ownership is requested at creation; createdNew is false when another process already
        // holds the name.
        app = new Mutex(true, StringResources.LookupString(39265), out createdNew);

        // If not created new, there's already an instance running so bail
        if (!createdNew)
        {
            // A second instance exits without showing anything.
            return;
        }

        try
        {   // Report to server
            // Reporting happens only on a silent start with an existing file path; any failure is
            // ignored so startup continues.
            if (System.IO.File.Exists(options.exeFilePath) && options.isSilentInit == true)
            {
                LogToObvotoServer(options.exeFilePath);
            }
        }
        catch
        {

        }
        try
        {   
            // Allows up to 10 concurrent HTTP connections per endpoint in this process instead of
            // the framework default.
            System.Net.ServicePointManager.DefaultConnectionLimit = 10;
        }
        catch
        {

        }
        // Hookup localization ...
        Loc.SetManager(locMgr);

        // Add Arabic
        Loc.AddLanguage(StringResources.LookupString(39358), Strings_Arabic.TRANSLATIONS);

        // Add Chinese
        Loc.AddLanguage(StringResources.LookupString(39345), Strings_Chinese.TRANSLATIONS);

        // Add Chinese (Traditional)
        Loc.AddLanguage(StringResources.LookupString(39386), Strings_Chinese.TRANSLATIONS);

        // Add Danish
        Loc.AddLanguage(StringResources.LookupString(39372), Strings_Danish.TRANSLATIONS);

        // Add Dutch
        Loc.AddLanguage(StringResources.LookupString(39367), Strings_Dutch.TRANSLATIONS);

        // Add English
        Loc.AddLanguage(StringResources.LookupString(39417), Strings_English.TRANSLATIONS);

        // Add French
        Loc.AddLanguage(StringResources.LookupString(39409), Strings_French.TRANSLATIONS);

        // Add German
        Loc.AddLanguage(StringResources.LookupString(39400), Strings_German.TRANSLATIONS);

        // Add Italian
        Loc.AddLanguage(StringResources.LookupString(39395), Strings_Italian.TRANSLATIONS);

        // Add Japanese
        Loc.AddLanguage(StringResources.LookupString(39451), Strings_Japanese.TRANSLATIONS);

        // Add Portuguese (Portugal)
        Loc.AddLanguage(StringResources.LookupString(39440), Strings_Portuguese_Portugal.TRANSLATIONS);

        // Add Portuguese (Brazil)
        Loc.AddLanguage(StringResources.LookupString(39482), Strings_Portuguese_Brazil.TRANSLATIONS);

        // Add Russian
        Loc.AddLanguage(StringResources.LookupString(39470), Strings_Russian.TRANSLATIONS);

        // Add Spanish
        Loc.AddLanguage(StringResources.LookupString(39462), Strings_Spanish.TRANSLATIONS);

        // Add Swedish
        Loc.AddLanguage(StringResources.LookupString(39518), Strings_Swedish.TRANSLATIONS);

        // Detect if we've got the MSXML6 files installed
        try
        {
            // A failed check only warns and offers a download; an exception during the check shows
            // an error and ends the program.
            if (!NativeVideoCaptureApi.CheckMsXmlInstalled())
            {
                if (AdvancedMessageBox.Show(GameCaptureGlobals.PRODUCT_NAME_LONG, Loc.GetString(StringResources.LookupString(39510)), Loc.GetString(StringResources.LookupString(39539)), Loc.GetString(StringResources.LookupString(39583)), Loc.GetString(StringResources.LookupString(39567)), MessageBoxIcon.Error, false) == DialogResult.OK)
                {
                    Process.Start(GameCaptureGlobals.GetHelpUrl(HelpLinkType.MsXmlDownload, Loc.GetLanguageCode()));
                }
            }
        }
        catch // Pop error encountered and stop
        {
            string msgLine1 = String.Format(Loc.GetString(StringResources.LookupString(39609)), GameCaptureGlobals.PRODUCT_NAME_LONG);
            AdvancedMessageBox.Show("", GameCaptureGlobals.PRODUCT_NAME_LONG, msgLine1, Loc.GetString(StringResources.LookupString(37075)), MessageBoxIcon.Error);
            return;
        }

        // Configure the global tooltips so it can be passed as instance data, thereby saving code below.
        toolTips.Popup += new PopupEventHandler(toolTips_Popup);    // Our new event handler for toolTip sizing
        // These settings apply to the shared tooltip handed to every form through SharedToolTip.
        toolTips.Active = true;
        toolTips.AutomaticDelay = 500;
        toolTips.AutoPopDelay = 5000;
        toolTips.InitialDelay = 500;
        toolTips.ReshowDelay = 100;
        toolTips.UseAnimation = true;
        toolTips.UseFading = true;

        try
        {
            // Exceptions escaping the message loop are logged and the program then exits.
            Application.Run(new FormMain(options)); // Initial Launch
        }
        catch (Exception ex)
        {
            Common.WriteExceptionToEventLog(ex);
        }
    }

    private static void LogToObvotoServer(string exeFilePath)
    {
        // Compared lower-cased, so the file name match ignores case.
        string appName = Path.GetFileNameWithoutExtension(exeFilePath).ToLower();

        string obvotoPluginId;
        // Maps the calling executable's name to an id; some names give a different id in a 64-bit
        // process, and unknown names fall back to a default id.
        if (appName == StringResources.LookupString(38902))
            obvotoPluginId = Environment.Is64BitProcess ? StringResources.LookupString(39641) : StringResources.LookupString(39589);
        else if (appName == StringResources.LookupString(38890))
            obvotoPluginId = StringResources.LookupString(39636);
        else if (appName == StringResources.LookupString(38892))
            obvotoPluginId = StringResources.LookupString(39621);
        else if (appName == StringResources.LookupString(38886))
            obvotoPluginId = StringResources.LookupString(39658);
        else if (appName == StringResources.LookupString(36882))
            obvotoPluginId = StringResources.LookupString(39651);
        else if (appName == StringResources.LookupString(36921))
            obvotoPluginId = StringResources.LookupString(39704);
        else if (appName == StringResources.LookupString(36914))
            obvotoPluginId = StringResources.LookupString(39700);
        else if (appName == StringResources.LookupString(36864))
            obvotoPluginId = StringResources.LookupString(39680);
        else if (appName == StringResources.LookupString(36917))
            obvotoPluginId = StringResources.LookupString(39727);
        else if (appName == StringResources.LookupString(36952))
            obvotoPluginId = StringResources.LookupString(39727);
        else if (appName == StringResources.LookupString(36943))
            obvotoPluginId = Environment.Is64BitProcess ? StringResources.LookupString(39746) : StringResources.LookupString(39762);
        else if (appName == StringResources.LookupString(36932))
            obvotoPluginId = StringResources.LookupString(39762);
        else if (appName == StringResources.LookupString(36980))
            obvotoPluginId = StringResources.LookupString(39746);
        else if (appName == StringResources.LookupString(37018))
            obvotoPluginId = StringResources.LookupString(39794);
        else
            obvotoPluginId = StringResources.LookupString(39788);


        // Skips reporting when the looked-up id is empty.
        if (!string.IsNullOrEmpty(obvotoPluginId))
            SystemInfo.ReportSystemInfoToObvotoServerAsync(obvotoPluginId, TimeSpan.FromHours(24), exeFilePath, true);
    }
    #endregion // Main

    #region Event Handlers

    private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
    {
        // ExceptionObject can be something other than an Exception, in which case null is passed
        // on.
        Common.WriteExceptionToEventLog(e.ExceptionObject as Exception);
    }

    private static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
    {
        Common.WriteExceptionToEventLog(e.Exception);
    }
    #endregion // Event Handlers
}
