/*
 * Builds and runs the main window: the constructor applies appearance colors and fonts, sets up
 * the timers and the context menu, and registers the form in the clipboard viewer chain. The Load
 * handler subscribes to capture API events, restores the saved bounds and detects fullscreen from
 * them, and picks the capture or edit page. It also sizes the editor row and schedules the rest of
 * the setup on a 3-second one-shot timer. Several pieces of state are shared across members:
 * mbFullscreen, mbEditorEnabled with mEditorHeight, and activeSidebar, which decides whether
 * EditorHeight resizes the layout. WndProc handles session end, the clipboard chain, window
 * z-order and the delayed creation of the preview shadow.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Management;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using Obvoto.BaseClasses;
using Obvoto.BaseClasses.Win32Types;
using Obvoto.BaseClasses.Localization;
using Obvoto.BaseClasses.UI;
using Obvoto.VideoCapture;
using Microsoft.WindowsAPICodePack.Dialogs;
using System.Drawing.Drawing2D;
using GameCapture.Controls;
using System.ComponentModel.Design;

namespace GameCapture.GameCaptureUI
{
    /// <summary>
    ///     The main game capture form that contains all sidebar UI & controls, the gameview display as well as
    ///     overlay handling
    /// </summary>
    public partial class GameCaptureFormMain : Form
    {
        /// <summary>
        /// Next window in the clipboard viewer chain, as returned by SetClipboardViewer in the
        /// constructor; WndProc forwards clipboard messages to it and replaces it when that window
        /// leaves the chain.
        /// </summary>
        IntPtr mNextClipboardViewer;

        #region Controls

        /// <summary>
        /// Outer layout grid: Load reads row 0's height as the title bar height, EditorHeight
        /// resizes the row holding panelEditorAndRecordWrapper, and the column holding panelSidebar
        /// gives the maximum sidebar width.
        /// </summary>
        AdvancedTableLayoutPanel tableLayoutPanelOuterWrapper;
        ImageButton buttonMaximize;
        ImageButton buttonMinimize;
        ImageButton buttonClose;
        AdvancedTableLayoutPanel tableLayoutPanelTitleBar;
        AdvancedPanel panelSidebar;
        AdvancedPanel panelVideoWrapper;
        AdvancedPanel panelTopLeftCorner;
        AdvancedPanel panelEditorAndRecordWrapper;
        AdvancedVideoWindow captureWindow;
        AdvancedVideoWindow resultWindow;
        GameCaptureSidebarCapture captureSidebar1;
        GameCaptureSidebarEdit editSidebar1;
        GameCaptureEditor gameCaptureEditor1;
        GameCaptureControlBar bottomBarControlBar;
        AdvancedTableLayoutPanel tableLayoutPanelModeButtons;
        PictureBox pictureBoxAppIcon;
        AdvancedPanel panelSidebarScrolling;
        AdvancedPanel panelModeButtonWrapper;
        ImageButton buttonAbout;
        ImageButton buttonSettings;
        PictureBox pictureBoxObvotoLogo;
        ImageButton buttonBetaLogo;
        AdvancedPanel panelTopRightCorner;
        ImageButton buttonCapture;
        ImageButton buttonEdit;
        AdvancedTableLayoutPanel tableLayoutPanelWindowControls;
        AdvancedLabel labelAppTitle;
        Form overlayVolumeControlForFullscreen = null;

        #endregion

        public OverlaySceneImport SceneImport { get { return mSceneImport; } }

        public GameCaptureSidebarCapture SidebarCapture { get { return captureSidebar1; } }

        public GameCaptureSidebarEdit SidebarEdit { get { return editSidebar1; } }

        public GameCaptureControlBar ControlBar { get { return bottomBarControlBar; } }

        public GameCaptureEditor Editor { get { return gameCaptureEditor1; } }

        public ImageButton ButtonCapture { get { return buttonCapture; } }

        public ImageButton ButtonEdit { get { return buttonEdit; } }

        public GameCapture.Controls.WPF.OverlayPanel OverlayPanel { get { return mOverlayPanel; } }

        //support for custom titlebar & borders
        public int TitleBarHeight { get { return (tableLayoutPanelTitleBar == null) ? 0 : tableLayoutPanelTitleBar.Height; } }

        /// <summary>
        /// The getter returns the last stored enabled-mode height, not the current row height. The
        /// setter clamps the value to EDITOR_MIN_HEIGHT..EDITOR_MAX_HEIGHT while the editor is
        /// enabled and writes it into the editor row. The row is only changed while the edit
        /// sidebar is active.
        /// </summary>
        public int EditorHeight
        {
            get { return mEditorHeight; }
            set 
            {
                // While the editor is disabled, any value other than the disabled height is only
                // remembered, so that re-enabling through EditorEnabled applies it later. For
                // example, a disabled editor given 300 stores 300 and leaves the layout untouched.
                if (!mbEditorEnabled && value != mEditorDisabledHeight)
                {
                    mEditorHeight = value;
                    return;
                }

                // Without the outer grid there is no row to size, so the value is dropped here.
                if (tableLayoutPanelOuterWrapper == null)
                    return;

                int nEditorHeightRow = tableLayoutPanelOuterWrapper.GetRow(panelEditorAndRecordWrapper);

                // GetRow returns -1 when the wrapper panel is not in the grid, which this range
                // check rejects together with any out-of-range row.
                if (nEditorHeightRow < 0 || nEditorHeightRow >= tableLayoutPanelOuterWrapper.RowCount)
                    return;

                int nNewEditorHeight = value;

                // Only enabled-mode heights are clamped, so the disabled height passes through
                // unchanged. For example, with the editor enabled, a value below EDITOR_MIN_HEIGHT
                // becomes EDITOR_MIN_HEIGHT, and one above EDITOR_MAX_HEIGHT becomes
                // EDITOR_MAX_HEIGHT.
                if (mbEditorEnabled)
                {
                    if (nNewEditorHeight < GameCaptureGlobals.EDITOR_MIN_HEIGHT)
                        nNewEditorHeight = GameCaptureGlobals.EDITOR_MIN_HEIGHT;
                    else if (nNewEditorHeight > GameCaptureGlobals.EDITOR_MAX_HEIGHT)
                        nNewEditorHeight = GameCaptureGlobals.EDITOR_MAX_HEIGHT;
                }

                // When the clamped value already equals the row height, nothing happens: no log,
                // no store into mEditorHeight and no thumbnail update.
                if (nNewEditorHeight != tableLayoutPanelOuterWrapper.RowStyles[nEditorHeightRow].Height)
                {
                    // With the capture sidebar active the row keeps its height, but an
                    // enabled-mode value is still stored in mEditorHeight below.
                    if (activeSidebar == editSidebar1)
                        tableLayoutPanelOuterWrapper.RowStyles[nEditorHeightRow].Height = nNewEditorHeight;

                    Log.Instance.TraceLine(TraceLevel.Info, string.Format("Updated Editor Height: {0}", nNewEditorHeight));

                    // The disabled height is never stored, so mEditorHeight keeps the last enabled
                    // height for when the editor is turned back on.
                    if (mbEditorEnabled)
                        mEditorHeight = nNewEditorHeight;

                    // A changed editor row changes the space left for the video panel, so the
                    // thumbnail clip of the active sidebar's visible panel is recomputed.
                    if (activeSidebar != null && activeSidebar.VideoWindow != null)
                    {
                        UpdateThumbnailClip(activeSidebar.VideoWindow.VisiblePanel);
                    }
                }
            }
        }

        public bool EditorEnabled
        {
            get { return mbEditorEnabled; }
            set 
            {
                if (mbEditorEnabled == value)
                    return;

                // The flag is updated before the height is set so the EditorHeight setter takes
                // the matching path. Enabling re-applies the stored height with clamping;
                // disabling passes mEditorDisabledHeight, which the setter neither clamps nor
                // stores.
                mbEditorEnabled = value;

                if (mbEditorEnabled)
                    EditorHeight = mEditorHeight; //re-update the editor height to make sure it is in the right min/max range
                else
                    EditorHeight = mEditorDisabledHeight;
            }
        }

        /// <summary>
        /// Write-only. The flag is always stored, but the mouse-move timer that drives sidebar
        /// showing and hiding is only switched on or off while in fullscreen; outside fullscreen
        /// only the flag changes.
        /// </summary>
        public bool AutoHideSidebar
        { 
            set 
            {
                mbAutoHideSidebar = value;

                if (!mbFullscreen)
                    return;

                if (mTimerMouseMove != null)
                    mTimerMouseMove.Enabled = mbAutoHideSidebar;
            }
        }

        public bool AllowFullscreen
        {
            get { return mbAllowFullscreen; }
            set { mbAllowFullscreen = value; }
        }

        /// <summary>
        /// The setter only changes which sidebar the form treats as active (as EditorHeight
        /// checks); it does not call SetSidebar or change what is shown.
        /// </summary>
        public bool CaptureSidebarActive
        {
            get { return (activeSidebar == captureSidebar1); }
            set
            {
                //capture page active?
                if (value)
                    activeSidebar = captureSidebar1;
                else
                    activeSidebar = editSidebar1;
            }
        }

        public SELVEVEX_URL_Handler URL_Listener { get { return mSELVEVEX_URL_Listener; } }

        public string latestLink { get { return PreviousProfileShare; } }

        public string latestProfileFromClipboard { get { return LatestProfileShare; } }

        /// <summary>
        /// Defaults to true when no content protector exists; Load creates one only when the
        /// capture sidebar is present.
        /// </summary>
        public bool CapturingAllowed { get { return (mContentProtector != null) ? mContentProtector.CapturingAllowed : true; } }

        /// <summary>
        /// Cursor.Show and Cursor.Hide adjust a system display counter, so the early return on an
        /// unchanged value keeps the calls paired and stops the counter from drifting.
        /// </summary>
        public bool ShowCursor
        {
            get { return m_bShowCursor; }
            set
            {
                if (value == m_bShowCursor)
                    return;

                if (value)
                    Cursor.Show();
                else
                    Cursor.Hide();

                m_bShowCursor = value;
            }
        }

        /// <summary>
        /// The main window of the running program, null while there is none.
        /// </summary>
        public static GameCaptureFormMain Current { get { return (Game.UiManager != null) ? Game.UiManager.MainForm : null; } }

        /// <summary>
        /// The live preview of the capture page.
        /// </summary>
        public AdvancedVideoWindow CapturePreviewControl { get { return captureWindow; } }

        /// <summary>
        /// When set, the overlay thumbnails come from saved preview images instead of being
        /// rendered again; nothing sets it, so they are rendered.
        /// </summary>
        public static bool UseSavedMediaPreviewImages = false;

        public bool HasState(StateCapture flag)
        {
            return Game.CaptureStateManager.HasState(flag);
        }

        /// <summary>
        /// Sends the current capture state to every listener again, so the controls follow a
        /// setting that changed without a state change.
        /// </summary>
        public void UpdateState()
        {
            Game.CaptureStateManager.RetransmitStateChangedEvent();
        }

        /// <summary>
        /// Brings the window to the front once, from any thread: restored if minimized, shortly
        /// topmost, then activated.
        /// </summary>
        public void BringAppToFrontShort()
        {
            // Calls from other threads are queued to the UI thread with BeginInvoke and return at
            // once, without waiting for the window to come forward.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(BringAppToFrontShort));
                return;
            }
            if (WindowState == FormWindowState.Minimized)
                WindowState = FormWindowState.Normal;
            // Setting TopMost and clearing it right away raises the window above the others
            // without leaving it permanently on top.
            TopMost = true;
            TopMost = false;
            Activate();
        }

        #region Helper Variables

        /// <summary>
        /// Height of the grid's row 0, captured in Load.
        /// </summary>
        float sizeTitleBarHeight = 0.0F;
        /// <summary>
        /// The sidebar the form treats as current; EditorHeight only resizes the editor row when
        /// this is the edit sidebar.
        /// </summary>
        GameCaptureSidebarBase activeSidebar = null;

        //resize hook thread
        object mResizeHookObject = new object();
        Thread threadSidebarAnimation = null;
        /// <summary>
        /// Starts true; Load only auto-hides the sidebars in fullscreen while this is still true.
        /// </summary>
        bool mbSidebarShown = true;

        /// <summary>
        /// Width of the sidebar column as designed, read in Load.
        /// </summary>
        float sizeSidebarMaxAllowed = 0.0F;
        
        /// <summary>
        /// Enabled-mode editor height, first taken from settings in Load.
        /// </summary>
        int mEditorHeight = 0;
        bool mbEditorEnabled = true;
        /// <summary>
        /// Editor height used while the editor is disabled; stays 0 until Load reads the editor's
        /// MinHeight.
        /// </summary>
        int mEditorDisabledHeight = 0; 

        ContextMenuStrip mContextMenu = null;

        //internal messagehook for all window messages
        MessageHook mMessageHook = new MessageHook();
        bool mbMessageHookEnabled = false;
        IntPtr mKeyboardHookHandle = IntPtr.Zero;
        private Win32.HookProc mKeyboardHookDelegate; //need to create a user32.HookProc so the garbage collector does not interfere with the callback/​delegate 

        bool mbLeftShiftDown = false;

        bool mbRightShiftDown = false;
        bool mbLeftControlDown = false;

        bool mbRightControlDown = false;
        bool mbLeftAltDown = false;

        //fix for NotifyWinEvents
        bool mbRightAltDown = false;
        bool mbLeftWinDown = false;

        bool mbRightWinDown = false;

        public bool focusOnDialog = false;

        bool mbResizeMode = false;
        bool mbMouseDragging = false;

        bool mbAllowFullscreen = true;

        Point mLastMousePoint = new Point();

        //mouse dragging of the sidebar in fullscreen
        SizingType mSizingType = SizingType.None;

        /// <summary>
        /// Set in Load when the restored bounds exactly match a screen's bounds.
        /// </summary>
        bool mbFullscreen = false;

        /// <summary>
        /// Form bounds captured in Load before the saved bounds from settings are applied.
        /// </summary>
        Rectangle mSmallFormRectWhileNonFSAnim = new Rectangle();

        /// <summary>
        /// Created disabled; Load enables it in fullscreen, and AutoHideSidebar toggles it while
        /// fullscreen.
        /// </summary>
        System.Windows.Forms.Timer mTimerMouseMove = new System.Windows.Forms.Timer();
        /// <summary>
        /// One-shot timer created in Load; keeping it in this field keeps it referenced until it
        /// fires.
        /// </summary>
        System.Threading.Timer mTimerDelayedInitialization = null;

        /// <summary>
        /// Created disabled with a 5-second interval; nothing in this code enables it.
        /// </summary>
        System.Windows.Forms.Timer mTimerRebootCheck = new System.Windows.Forms.Timer();
        bool mbAutoHideSidebar = true;

        ManualResetEvent mImageStoredEvent = new ManualResetEvent(false);

        FullscreenAnimationForm mFullScreenAnimationForm = new FullscreenAnimationForm();
        /// <summary>
        /// Set once the preview shadow has been scheduled on WM_NCPAINT, so later non-client paints
        /// do not start more threads.
        /// </summary>
        bool mbFullScreenAnimForm = false;

        PreviewShadow mPreviewShadow = null;
        private GameCapture.Controls.WPF.OverlayPanel mOverlayPanel = null;
        /// <summary>
        /// Passed to the overlay panel's AdjustZOrder whenever the window position is about to
        /// change.
        /// </summary>
        IntPtr mDialogHandle = IntPtr.Zero;

        public bool blockOverlaySwitching = false;

        Keys mPressedModifiers = Keys.None;
        DateTime mModifierReleaseTime = DateTime.MinValue;

        bool mbCapturing = false;
        bool mbStreaming = false;
        /// <summary>
        /// Set on the first OnShown so the startup time is logged only once.
        /// </summary>
        bool mIsAppInitialized = false;

        bool mbContextMenuOpen = false;

        SELVEVEX_URL_Handler mSELVEVEX_URL_Listener = null;

        OverlaySceneImport mSceneImport = new OverlaySceneImport();

        string PreviousProfileShare = "";
        string LatestProfileShare = "";

        GCContentProtector mContentProtector = null;

        bool m_bShowCursor = true;

        /// <summary>
        /// Build part of ntdll.dll's file version; stays -1 when the file is not found.
        /// </summary>
        int mCurrentWindowsVersion = -1;

        bool mbNotShownYet = true;

        public string IgnoreThisProfile = "";

        private IContainer components = null;

        #endregion

        //default constructor
        public GameCaptureFormMain()
        {
            Game.VideoCaptureApi.TraceIn(MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().Name);

            Game.VideoCaptureApi.TraceLine(TraceLevel.Info, "Started...");

            //init UI elements
            InitializeComponent();

            #region SETUP / UPDATE CAPTURE UI

            //setup colors based on layout XML
            if (Game.Appearance != null)
            {
                //setup application background color
                this.BackColor = Game.Appearance.Application_BackColor;
                // These colors are only applied when an appearance is loaded; otherwise the colors
                // from InitializeComponent remain.
                tableLayoutPanelOuterWrapper.BackColor = Game.Appearance.Application_BackColor;

                //setup titlebar colors
                tableLayoutPanelTitleBar.BackColor = Game.Appearance.TitleBar_BackColor;
                tableLayoutPanelWindowControls.BackColor = Game.Appearance.TitleBar_BackColor;
                // The tab buttons use the active color only when checked; highlight, pushed and
                // regular states all use the disabled color, so only the selected tab text stands
                // out.
                buttonCapture.TextColorChecked = Game.Appearance.Tab_TextColor_Active;
                buttonCapture.TextColorDisabled = Game.Appearance.Tab_TextColor_Disabled;
                buttonCapture.TextColorHighlight = Game.Appearance.Tab_TextColor_Disabled;
                buttonCapture.TextColorPushed = Game.Appearance.Tab_TextColor_Disabled;
                buttonCapture.TextColorRegular = Game.Appearance.Tab_TextColor_Disabled;
                buttonEdit.TextColorChecked = Game.Appearance.Tab_TextColor_Active;
                buttonEdit.TextColorDisabled = Game.Appearance.Tab_TextColor_Disabled;
                buttonEdit.TextColorHighlight = Game.Appearance.Tab_TextColor_Disabled;
                buttonEdit.TextColorPushed = Game.Appearance.Tab_TextColor_Disabled;
                buttonEdit.TextColorRegular = Game.Appearance.Tab_TextColor_Disabled;

                //preview panel does use the base form color
                panelVideoWrapper.BackColor = Game.Appearance.Application_BackColor;

                panelTopLeftCorner.BackColor = Game.Appearance.Application_BackColor;

                //editor panel does use the base form color
                panelEditorAndRecordWrapper.BackColor = Game.Appearance.Application_BackColor;

                captureSidebar1.BackColor = Game.Appearance.Application_BackColor;
                editSidebar1.BackColor = Game.Appearance.Application_BackColor;
                captureWindow.BackColor = Game.Appearance.Application_BackColor;
                resultWindow.BackColor = Game.Appearance.Application_BackColor;
                bottomBarControlBar.BackColor = Game.Appearance.Application_BackColor;
                gameCaptureEditor1.BackColor = Game.Appearance.Application_BackColor;

                labelAppTitle.ForeColor = Game.Appearance.Label_TextColor_Active;
            }

            //applies to < Win 8, replace the "Open Sans" font with "Microsoft Sans Serif"
            if(!SystemInfo.IsWindows8OrHigher())
            {
                Game.VideoCaptureApi.TraceLine(TraceLevel.Info, "! win 7 or lower found");
                // Only fonts that exactly match Open Sans, regular style, 9 points are swapped;
                // Open Sans in another size or style is kept.
                ReplaceFontFamily(this, "Open Sans", FontStyle.Regular, 9F, "Microsoft Sans Serif");
            }

            //set mini form size
            this.MinimumSize = new Size((int)GameCaptureGlobals.FORM_MIN_WIDTH, (int)GameCaptureGlobals.FORM_MIN_HEIGHT);

            //setup text
            if(tableLayoutPanelTitleBar != null)
                tableLayoutPanelTitleBar.RightToLeft = (Loc.IsRightToLeftText) ? RightToLeft.Yes : RightToLeft.No;

            Game.VideoCaptureApi.TraceLine(TraceLevel.Info, "Localized texts...");

            // Tab texts come from localization, while the title is the fixed long product name.
            buttonCapture.ButtonText = Loc.GetString("Capture");
            buttonEdit.ButtonText = Loc.GetString("Edit");
            labelAppTitle.Text = GameCaptureGlobals.PRODUCT_NAME_LONG;

            Game.VideoCaptureApi.TraceLine(TraceLevel.Info, "! DOPP Buffering ! GameView Formatting...");

            //setup double buffering
            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true); //this fixes left/right border redraw issue for highly dynamic resizing
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);

            Game.VideoCaptureApi.TraceLine(TraceLevel.Info, "Setup timers...");

            //fullscreen animation controller timer
            mTimerMouseMove.Enabled = false;
            // The interval sets how long the timer waits before sidebar animation starts on a
            // tick.
            mTimerMouseMove.Interval = (int)GameCaptureGlobals.ANIMATE_SIDEBAR_START_MS;
            mTimerMouseMove.Tick += new EventHandler(timerMouseMove_Tick);

            // Starts disabled and nothing here enables it.
            mTimerRebootCheck.Enabled = false;
            mTimerRebootCheck.Interval = 5000; // check every 5 secs if we need a reinit due to driver isses
            mTimerRebootCheck.Tick += new EventHandler(timerRebootCheck_Tick);

            // Reading Handle for SetClipboardViewer below forces the window handle to be created
            // during construction, before Load runs.
            Game.VideoCaptureApi.TraceLine(TraceLevel.Info, "Setup controls...");

            //setup context menu
            UpdateContextMenu();

            // register as clipboard viewer
            mNextClipboardViewer = (IntPtr)Win32.SetClipboardViewer((int)this.Handle);

            // mContextMenu starts null, so this relies on UpdateContextMenu above having assigned
            // it.
            if (Loc.IsRightToLeftText)
            {
                mContextMenu.RightToLeft = RightToLeft.Yes;
            }

            #endregion

            Game.VideoCaptureApi.TraceLine(TraceLevel.Info, "Callback for regular video window used for onair...");

            // init regular videowindow
            if (captureSidebar1 != null)
            {
                // set callback for recording indicator
                captureSidebar1.VideoWindow.RecordingAndOnAirIndicator = new GameCapture.Controls.OnAirRecordingIndicatorWindow(this, onAirIndicator_GetRectDelegate);

                // set callback for instant gameview indicator
                captureSidebar1.VideoWindow.InstantGameviewWindow = new GameCapture.Controls.InstantGameviewWindow(this, instantGameviewWindow_GetRectDelegate);
                // The master copy window gets its rectangle from the same callback as the instant
                // gameview window.
                captureSidebar1.VideoWindow.MasterCopyWindow = new GameCapture.Controls.MasterCopyWindow(this, instantGameviewWindow_GetRectDelegate);

                // Overlay indicators are shown right away only when the display mode is forceOn.
                if (captureSidebar1.VideoWindow.OverlayDisplayMode == GameCapture.Controls.OverlayDisplayMode.forceOn)
                    captureSidebar1.VideoWindow.ShowOverlayIndicators(true);
            }

            Game.EditStateManager.SetState(StateEdit.SidebarInitialized, true, true);
            // The export limit is passed to the capture API from settings at construction.
            Game.VideoCaptureApi.SetMaxNumberOfExports(Game.Settings.Edit_NumberOfSimultaneousExports);

            string ntdllPath = Path.Combine(Environment.SystemDirectory, "ntdll.dll");
            // FileBuildPart is the third part of the file version, for example 19041 for a version
            // 10.0.19041.1. If the file is missing, the field keeps -1.
            if (File.Exists(ntdllPath))
                mCurrentWindowsVersion = FileVersionInfo.GetVersionInfo(ntdllPath).FileBuildPart;

            Game.VideoCaptureApi.TraceOut(MethodInfo.GetCurrentMethod().Name, MethodInfo.GetCurrentMethod().Name);
        }

        /// <summary>
        /// Recurses depth-first, children before the control itself, and replaces a font only when
        /// family, style and point size all match exactly. The new font keeps the old Size, Style
        /// and Unit and changes only the family. Null controls are ignored.
        /// </summary>
        protected void ReplaceFontFamily(Control control, string familyFrom, FontStyle fontStyleFrom, Single sizeInPointsFrom, string familyTo)
        {
            if (control == null)
                return;

            //recurse into children
            foreach (Control subControl in control.Controls)
            {
                ReplaceFontFamily(subControl, familyFrom, fontStyleFrom, sizeInPointsFrom, familyTo);
            }

            //found font?
            if ((control.Font != null) && (control.Font.FontFamily.Name == familyFrom) && (control.Font.Style == fontStyleFrom) && (control.Font.SizeInPoints == sizeInPointsFrom))
                control.Font = new Font(familyTo, control.Font.Size, control.Font.Style, control.Font.Unit);        
        }

        /// <summary>
        /// Adds a drop-shadow class style, the minimize-box window style and CS_DBLCLKS, so the
        /// window receives double-click messages. The composited extended style, which paints the
        /// window and its children in one buffered pass, is added only while DWM composition is on.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;

                cp.ClassStyle |= Win32.CS_DROPSHADOW;
                cp.Style |= 0x00020000; // WS_MINIMIZEBOX

                cp.ClassStyle |= (int)NativeConstants.CS_DBLCLKS;

                // enable native compositing (no lags on ALT+TAB)
                if (Win32.DwmIsCompositionEnabled())
                    cp.ExStyle |= (int)(NativeConstants.WS_EX_COMPOSITED);

                return cp;
            }
        }

        /// <summary>
        /// Runs once the handle exists. It wires the capture API events and the sidebars, restores
        /// the bounds and fullscreen state, and sizes the title bar and editor rows. It then
        /// selects the saved page, enables the message hook and starts the 3-second delayed
        /// initialization timer.
        /// </summary>
        private void GameCaptureFormMain_Load(object sender, EventArgs e)
        {
            Game.VideoCaptureApi.TraceIn(this.Name, "GameCaptureFormMain_Load");

            this.Icon = Game.AppIcon;

            //register for important events
            Game.VideoCaptureApi.DeviceInitialized += new VideoCaptureApiEx.DeviceResponse_Delegate(Api_DeviceInitialized);
            Game.VideoCaptureApi.DeviceReleased += new VideoCaptureApiEx.DeviceResponse_Delegate(Api_DeviceReleased);
            Game.VideoCaptureApi.CaptureStarted += new VideoCaptureApiEx.PlayerStateResponse_Delegate(Api_CaptureStarted);
            Game.VideoCaptureApi.CaptureStopped += new BoolDelegate(Api_CaptureStopped);
            Game.VideoCaptureApi.StreamingStarted += new HttpStatusDelegate(Api_StreamingStarted);
            Game.VideoCaptureApi.StreamingStopped += new BoolDelegate(Api_StreamingStopped);
            Game.VideoCaptureApi.VideoSignalState += new VideoCaptureApiEx.VideoSignalState_Delegate(Api_VideoSignalState);

            //OnApi_PlayerStoreImageToFile is triggered by every screenshot
            Game.VideoCaptureApi.FilePlayer.OnApi_PlayerStoreImageToFile += new BoolDelegate(Player_OnApi_PlayerStoreImageToFile);

            // same event handling for timeshift mode
            Game.VideoCaptureApi.TimeshiftPlayer.OnApi_PlayerStoreImageToFile += new BoolDelegate(Player_OnApi_PlayerStoreImageToFile);

            // add tooltips to gameview buttons
            Game.ToolTips.SetToolTip(buttonSettings, String.Format(Loc.GetString("ToolTip_BackToCapture"), GameCaptureGlobals.PRODUCT_NAME_LONG));
            Game.ToolTips.SetToolTip(buttonAbout, String.Format(Loc.GetString("ToolTip_BackToEdit"), GameCaptureGlobals.PRODUCT_NAME_LONG));

            // set mini sidebar logo
            pictureBoxObvotoLogo.Image = global::GameCapture.Properties.Resources.GameCapture_Logo;

            // The app icon is resized to the picture box's current size.
            pictureBoxAppIcon.Image = Obvoto.BaseClasses.UI.GraphicsHelper.ResizeImage(global::GameCapture.Properties.Resources.GameCaptureIcon, pictureBoxAppIcon.Width, pictureBoxAppIcon.Height, true);

            //hide the account button
            buttonBetaLogo.Visible = false;

            //setup sidebars to allow them access to the main form
            if (captureSidebar1 != null)
                captureSidebar1.MainForm = this;

            if (editSidebar1 != null)
                editSidebar1.MainForm = this;

            if (ControlBar != null)
                ControlBar.MainForm = this;

            // content protection follows the input format; the capture sidebar shows its state
            if (captureSidebar1 != null)
                mContentProtector = new GCContentProtector(null, null, delegate { captureSidebar1.SetContentProtection(true); }, delegate { captureSidebar1.SetContentProtection(false); });

            // Captured before the saved rectangle replaces the bounds, so it holds the size the
            // form had before restoring.
            mSmallFormRectWhileNonFSAnim = this.Bounds;

            if (Game.Settings != null)
                this.Bounds = Game.Settings.Application_FormRectangle;

            //detect if we're in fullscreen on any monitor
            foreach (Screen screen in Screen.AllScreens) 
            {
                // Fullscreen means an exact match with a screen's full bounds, not its working
                // area. For example, saved bounds of 0,0,1920,1080 on a 1920×1080 primary screen
                // set mbFullscreen, and the maximize button shows the restore images.
                if (this.Bounds == screen.Bounds)
                {
                    mbFullscreen = true;
                    buttonMaximize.ImagePushed = global::GameCapture.Properties.Resources.win_restore_mousedown;
                    buttonMaximize.ImageRegular = global::GameCapture.Properties.Resources.win_restore_active;

                    break;
                }
            }

            // reset autohide to enabled
            if(!mbFullscreen)
                Game.Settings.Application_AutoHideSidebar = true;

            Loc.LocalizeControls(this);

            //and we're done here
            this.Text = GameCaptureGlobals.PRODUCT_NAME_LONG;

            // store the sidebar column width
            if (tableLayoutPanelOuterWrapper != null)
            {
                // GetColumn returns -1 when the sidebar is not in the grid; the range check keeps
                // sizeSidebarMaxAllowed at 0 in that case.
                int MainColumn = tableLayoutPanelOuterWrapper.GetColumn(panelSidebar);
                if (MainColumn >= 0 && MainColumn < tableLayoutPanelOuterWrapper.ColumnStyles.Count)
                    sizeSidebarMaxAllowed = tableLayoutPanelOuterWrapper.ColumnStyles[MainColumn].Width;
            }

            // store the titlebar gradientheight
            if (tableLayoutPanelOuterWrapper != null && tableLayoutPanelOuterWrapper.RowCount > 0)
                sizeTitleBarHeight = tableLayoutPanelOuterWrapper.RowStyles[0].Height;

            // The title bar is shown only when the form did not start in fullscreen.
            ShowTitleBar(!mbFullscreen, true);
            
            //initialize editor and min size depending on the editor content (only do this when the UI supports it!)
            mEditorHeight = Game.Settings.Edit_EditorHeight;

            // mEditorHeight is set first so the settings value is kept even if the setter returns
            // early. The setter then clamps it and stores it only when it differs from the current
            // row height; otherwise mEditorHeight keeps the unclamped settings value.
            if (tableLayoutPanelOuterWrapper != null)
                EditorHeight = Game.Settings.Edit_EditorHeight;

            if (gameCaptureEditor1 != null)
            {
                // The disabled height is the editor's own minimum height, so a disabled editor
                // collapses to that size.
                mEditorDisabledHeight = gameCaptureEditor1.MinHeight;
                if (!mbEditorEnabled)
                    EditorHeight = mEditorDisabledHeight;
            }


            //setup streamcommand UI
            bottomBarControlBar.EnableStreamCommandUI(Game.Settings.Application_EnableStreamCommand, true);

            //setup current page
            Game.VideoCaptureApi.TraceLine(TraceLevel.Info, "CurrentPage: " + Game.Settings.Application_CurrentPage);

            // The edit page hides the live capture preview, selects the edit tab, shows the edit
            // sidebar and hides the capture sidebar. Any other page value falls back to the
            // capture page and hides the result window.
            if (Game.Settings.Application_CurrentPage == GameCapturePage.Edit)
            {
                captureWindow.Visible = false;

                SetActiveTabButton(GameCapturePage.Edit, false);

                if (SidebarEdit != null)
                {
                    SetSidebar(SidebarEdit);
                    ShowCaptureSidebar(false);
                }
            }
            else
            {
                resultWindow.Visible = false;
                SetActiveTabButton(GameCapturePage.Capture, false);

                if (SidebarCapture != null)
                    SetSidebar(SidebarCapture);
            }

            //hide sidebars if in fullscreen...will be done properly once fullscreenhook kicks off!
            if (mbFullscreen)
            {
                // mbSidebarShown starts true, so this applies on load unless the resize
                // hook has cleared it.
                if(mbSidebarShown)
                    ShowSidebarAndEditor(Game.Settings.Application_AutoHideSidebar);
            }
            
            UpdateFullscreenSidebarContextItems();

            EnableMessageHook(true); //enable internal guard

            //initialize FS animation window handle
            mFullScreenAnimationForm.Bounds = new Rectangle(-10, -10, 10, 10);
            mFullScreenAnimationForm.Visible = true; //init window handle
            mFullScreenAnimationForm.Visible = false; //and hide it again
            // Subscribed after the handle has been created by the show/hide pair above.
            mFullScreenAnimationForm.AnimationCompleted += new EventHandler(fullScreenAnimationForm_AnimationCompleted);

            //enable fullscreen animation timer to take over mouse over between sidebar / preview
            if (mbFullscreen)
                mTimerMouseMove.Enabled = true;

            // Fires once after 3000 ms, since the period is Infinite. Its callback runs on a
            // thread-pool thread, not the UI thread.
            mTimerDelayedInitialization = new System.Threading.Timer(timerDelayedInitialization_Tick, null, 3000, Timeout.Infinite); // delay remaining initialization

            Game.VideoCaptureApi.TraceLine(TraceLevel.Info, "Initialized form");

            mSELVEVEX_URL_Listener = new SELVEVEX_URL_Handler();
            // Incoming URLs from the listener are routed to SELVEVEX_URL_Listener_OnUrlReceived.
            mSELVEVEX_URL_Listener.OnUrlReceived += SELVEVEX_URL_Listener_OnUrlReceived;

            mOverlayPanel = new GameCapture.Controls.WPF.OverlayPanel();

            Game.VideoCaptureApi.TraceOut(this.Name, "GameCaptureFormMain_Load");
        }

        private void GameCaptureFormMain_LocationChanged(object sender, EventArgs e)
        {

            // The overlay panel is realigned to the capture window, using its aspect ratio,
            // whenever the form moves; SizeChanged does the same on resize.
            if (mOverlayPanel != null)
            {
                // reposition overlay panel
                if(captureWindow != null)
                {
                    mOverlayPanel.AlignToControl(captureWindow, captureWindow.AspectRatio);
                }
            }
        }

        public FormWindowState WindowState
        {
            get
            {
                return base.WindowState;
            }
            set
            {
                base.WindowState = value;
            }
        }

        private void GameCaptureFormMain_SizeChanged(object sender, EventArgs e)
        {
            // catch edge case when snapping window with (win) key
            if (WindowState == FormWindowState.Maximized && !mbFullscreen)
            {
                // Maximizing outside fullscreen (for example a Win+Up snap) is undone and replaced
                // by the form's own ToggleMaximize. The return skips the overlay realignment for
                // this event.
                WindowState = FormWindowState.Normal;
                ToggleMaximize();
                return;
            }

            if (mOverlayPanel != null && captureWindow != null)
            {
                mOverlayPanel.AlignToControl(captureWindow, captureWindow.AspectRatio);
            }

            this.ForceRepaintForRedstone();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            if (!mIsAppInitialized)
            {
                // Measured from process start to the first Shown event; for example, a process
                // started 1.5 s earlier logs "UI Ready In: 1500 ms."
                TimeSpan deltaTime = DateTime.Now - Process.GetCurrentProcess().StartTime;
                Game.VideoCaptureApi.TraceLine(TraceLevel.Info, "UI Ready In: " + (int)deltaTime.TotalMilliseconds + " ms.");
                
                mIsAppInitialized = true;
            }
        }

        protected override void WndProc(ref Message m)
        {
            // Restore and maximize system commands trigger ForceRepaintForRedstone before the
            // default handling runs.
            if (m.Msg == NativeConstants.WM_SYSCOMMAND && ((int)m.WParam == 0xF120 /* SC_RESTORE */ || (int)m.WParam == 0xF030 /* SC_MAXIMIZE */))
                this.ForceRepaintForRedstone();

            base.WndProc(ref m);

            // The cases below run after base.WndProc has handled the message.
            if (0x0085 == m.Msg) // WM_NCPAINT
            {
                if (Game.Settings != null && Game.Settings.Application_ShowSidebarShadow)
                {
                    // The shadow is scheduled only once. A background thread waits one second,
                    // then BeginInvoke moves creation onto the UI thread, where the null check
                    // stops a second shadow from being made.
                    if (!mbFullScreenAnimForm)
                    {
                        Thread thread = new Thread(new ThreadStart(new MethodInvoker(() =>
                                                                                                    {
                                                                                                        Thread.Sleep(1000); //give it some time to switch frames per second so it won't be blocked by the framesPerSecond setter

                                                                                                        BeginInvoke(new MethodInvoker(() =>
                                                                                                                        {
                                                                                                                            if (mPreviewShadow == null)
                                                                                                                            {
                                                                                                                                mPreviewShadow = new PreviewShadow(this, Orientation.Vertical, new GetRectangleDelegate(previewShadowWnd_GetRectDelegate), false);
                                                                                                                                mPreviewShadow.Show();
                                                                                                                            }
                                                                                                                        }));
                                                                                                    })));
                        thread.Start();
                        // Set right after starting the thread, so WM_NCPAINT messages during the
                        // one-second wait do not start more threads.
                        mbFullScreenAnimForm = true;
                    }
                }
            }
            else if (0x0011 == m.Msg) // WM_QUERYENDSESSION
            {
                Game.VideoCaptureApi.TraceLine(TraceLevel.Info, "WM_QUERYENDSESSION");

                // On a logoff or shutdown query, settings are saved only when they changed; the
                // message is not vetoed.
                if (Game.Settings.settingsChanged)
                {
                    Game.Settings.SaveSettings();
                    Game.VideoCaptureApi.TraceLine(TraceLevel.Info, "Saving Configuration...");
                }
            }
            else if (0x0016 == m.Msg) // WM_ENDSESSION
            {
                Game.VideoCaptureApi.TraceLine(TraceLevel.Info, "WM_ENDSESSION");
            }
            else if (0x0046 == m.Msg) // WM_WINDOWPOSCHANGING
            {
                // Before every window position change, the overlay panel adjusts its z-order
                // relative to mDialogHandle.
                if (mOverlayPanel != null)
                    mOverlayPanel.AdjustZOrder(mDialogHandle);
            }

            switch (m.Msg)
            {
                // Each clipboard change is inspected, then passed on to the next viewer so the
                // rest of the chain is still notified.
                case NativeConstants.WM_DRAWCLIPBOARD: //clipboard changed...
                {
                    FoundSomethingInClipboard();

                    Win32.SendMessage(mNextClipboardViewer, m.Msg, m.WParam, m.LParam);
                } break;

                case NativeConstants.WM_CHANGECBCHAIN:
                {
                    // When the window leaving the chain is our next viewer (WParam), our link
                    // skips to its successor (LParam); otherwise the notice is passed down the
                    // chain.
                    if ((m.WParam == mNextClipboardViewer))
                        mNextClipboardViewer = m.LParam;
                    else
                        Win32.SendMessage(mNextClipboardViewer, m.Msg, m.WParam, m.LParam);
                } break;
            }
        } 
        
    }
}
