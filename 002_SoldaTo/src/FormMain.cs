/*
 * Runs the main window of the audio routing app: it builds a borderless, drop-shadowed form,
 * starts the capture engine on a background worker and finishes setting up the controls on the UI
 * thread once that succeeds. Startup goes OnCreateControl → worker (StartCapturer) → FinalizeUI.
 * Teardown goes OnHandleDestroyed, which unhooks events, restores output devices and disables the
 * capture device. Closing the window only hides it, except during a Windows shutdown. Showing and
 * hiding restores or stores the window position and switches the meter timers. Control handlers
 * share the updatingUI flag so that changes made by code are not applied a second time, and each
 * forwards to a Select* method that applies the user's choice.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using Obvoto.BaseClasses;
using Obvoto.BaseClasses.Localization;
using Obvoto.BaseClasses.UI;

using Microsoft.Win32;

namespace SoldaTo
{
    public partial class FormMain : Form
    {
        public const float numberOfAudioElementsMaxHight = 2.75f;

        /// <summary>
        /// Shared link settings. The constructor reads InstalledBy from it and writes ExePath, and
        /// the TrayAppRunning and SoundCaptureInstalled properties read and write it.
        /// </summary>
        private GameCaptureSoundCaptureLinker globalSettings = new GameCaptureSoundCaptureLinker();

        /// <summary>
        /// Input endpoints paired with audioInputsLock; code that reads or replaces this list from
        /// another thread needs to hold that lock.
        /// </summary>
        private List<SoldaToApi.EVAD_AUDIO_ENDPOINT> audioInputs = new List<SoldaToApi.EVAD_AUDIO_ENDPOINT>();
        private object audioInputsLock = new object();

        /// <summary>
        /// Output endpoints paired with audioOutputsLock in the same way as the input list and its
        /// lock.
        /// </summary>
        private List<SoldaToApi.EVAD_AUDIO_ENDPOINT> audioOutputs = new List<SoldaToApi.EVAD_AUDIO_ENDPOINT>();
        private object audioOutputsLock = new object();

        private List<string> enabledApiAudioOutputs = new List<string>();

        /// <summary>
        /// Both meter timers are switched on and off with the window's visibility in
        /// OnVisibleChanged, so they only tick while the form is shown; the null checks there allow
        /// either one to be absent.
        /// </summary>
        private Timer timerPeakValues;
        private Timer timerAudioGain;

        /// <summary>
        /// Created only for the standalone version. It ticks every 10 seconds into
        /// timerUpdate_Tick.
        /// </summary>
        private Timer timerUpdate;

        /// <summary>
        /// While true, the control change handlers return at once, so values that code writes into
        /// the combo boxes, check boxes and gain track bar do not trigger Select* calls.
        /// </summary>
        private bool updatingUI = false;

        private Obvoto.BaseClasses.Invoker audioRouterInvoker = Obvoto.BaseClasses.Invoker.Instance;

        private PrivateFontCollection fonts = new PrivateFontCollection();

        /// <summary>
        /// Set back to true in OnCreateControl just before the first, placeholder InitControls
        /// call.
        /// </summary>
        private bool initialInputDeviceEnumeration = true;
        private bool initialOutputDeviceEnumeration = true;

        /// <summary>
        /// Decided in the constructor. It is true only when InstalledBy equals PRODUCT_NAME_SHORT,
        /// and it chooses between the context menu and the About window and decides whether the
        /// update timer starts.
        /// </summary>
        private bool isStandaloneVersion = true;
        /// <summary>
        /// While true, the form is placed off screen when it is created, and OnVisibleChanged skips
        /// its position and timer handling; FinalizeUI clears it after the first visibility
        /// decision.
        /// </summary>
        private bool initSilent = false;
        private bool hideFormForUpdate = false;

        /// <summary>
        /// When true, FinalizeUI leaves Visible as it is instead of setting it from the silent
        /// flag.
        /// </summary>
        public bool visibleTrueButFalse = false;

        private ContextMenuStrip contextMenu;
        private IContainer components;
        private AdvancedTableLayoutPanel tableLayoutPanelMain;
        private PictureBox pictureBoxLogo;
        private AdvancedTableLayoutPanel tableLayoutPanelTitleBar;
        private ImageButton buttonClose;
        private ImageButton buttonAbout;
        private AdvancedButton buttonResetDefault;
        private PictureBox pictureBoxAppIcon;
        private ScrollablePanel scrollablePanelModes;
        private AdvancedLabel labelModeDescriptionText;
        private AdvancedButton buttonMoreInfo;
        private AdvancedTableLayoutPanel widgetSettings;
        private AdvancedLabel labelSettings;
        private AdvancedLabel labelDeviceList1;
        private AdvancedLabel labelDeviceList2;
        private ImageComboBox comboBoxDeviceList1;
        private ImageComboBox comboBoxDeviceList2;
        private AdvancedTableLayoutPanel tableLayoutPanelBottomBar;
        private AdvancedTableLayoutPanel widgetLevel;
        private ImageButton pictureBoxAudioGain;
        private CircularImageTrackBar trackBarAudioGain;
        private ImageProgressBar imageProgressBarAudioRight;
        private ImageProgressBar imageProgressBarAudioLeft;
        private AdvancedLabel labelTitleLevel;
        private AdvancedTableLayoutPanel widgetAdvancedSettings;
        private AdvancedLabel labelAdvancedSettings;
        private ScrollablePanel scrollablePanelAudioOutputs;
        private AdvancedLabel labelSystem;
        private ImageComboBox comboBoxAdvancedInput;
        private AdvancedLabel labelOutputs;
        private AdvancedLabel labelInput;
        private AdvancedPanel panelLevel;
        private AdvancedTableLayoutPanel tableLayoutPanelLevels;
        private AdvancedLabel labelAudioGain;
        private ImageButton buttonMinimize;
        private ImageButton buttonMaximize;
        private AdvancedPanel lineBottom;
        private AdvancedFlowLayoutPanel flowLayoutPanelSystemDefaultDevice;
        private ImageButton checkBoxSystemDefaultDevice;
        private AdvancedLabel labelSystemDefaultDevice;
        private AdvancedFlowLayoutPanel flowLayoutPanelSystemDefaultCommunicationDevice;
        private ImageButton checkBoxSystemDefaultCommunicationDevice;
        private AdvancedLabel labelSystemDefaultCommunicationDevice;
        private AdvancedTableLayoutPanel widgetMode;
        private AdvancedLabel labelMode;
        private LinkLabel labelAdditionalHelp;
        private ImageButton buttonBetaLogo;

        /// <summary>
        /// Adds the drop-shadow class style, the minimize-box window style and CS_DBLCLKS, which
        /// lets the window class receive double-click messages.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ClassStyle |= Win32.CS_DROPSHADOW;
                cp.Style |= 0x00020000; // WS_MINIMIZEBOX
                cp.ClassStyle |= 0x0008; // CS_DBLCLKS
                return cp;
            }
        }

        /// <summary>
        /// Returns null when the mode panel does not exist, nothing is selected or the selected
        /// item is not a UserControl_ModeEntry, so callers have to handle null.
        /// </summary>
        private SoundCaptureModeDescription CurrentModeDescription
        {
            get
            {
                if (scrollablePanelModes == null)
                {
                    return null;
                }

                if (scrollablePanelModes.SelectedItem == null)
                {
                    return null;
                }

                UserControl_ModeEntry modeDesc = scrollablePanelModes.SelectedItem as UserControl_ModeEntry;
                if (modeDesc == null)
                {
                    return null;
                }

                return modeDesc.ModeDescription;
            }
        }

        /// <summary>
        /// Has to be set before the window handle is created, because OnCreateControl reads the
        /// flag then; FinalizeUI resets it to false.
        /// </summary>
        public bool SilentInitializationMode
        {
            get
            {
                return this.initSilent;
            }
            set
            {
                this.initSilent = value;
            }
        }

        /// <summary>
        /// The setting value that matches the track bar's lowest position, converted with the same
        /// AudioGainToSetting mapping the track bar uses for its displayed value.
        /// </summary>
        private double AudioGainOffDb
        {
            get
            {
                return AudioGainToSetting(trackBarAudioGain.Minimum);
            }
        }

        /// <summary>
        /// Returns false and ignores writes when globalSettings is null.
        /// </summary>
        public bool TrayAppRunning
        {
            get
            {
                return this.globalSettings != null && this.globalSettings.SoundCaptureIsRunning;
            }
            set
            {
                if (this.globalSettings != null)
                {
                    this.globalSettings.SoundCaptureIsRunning = value;
                }
            }
        }

        public bool HideFormForUpdate
        {
            get
            {
                return hideFormForUpdate;
            }
        }

        /// <summary>
        /// Returns false and ignores writes when globalSettings is null.
        /// </summary>
        public bool SoundCaptureInstalled
        {
            get
            {
                return this.globalSettings != null && this.globalSettings.UseSoundCapture;
            }
            set
            {
                if (this.globalSettings != null)
                {
                    this.globalSettings.UseSoundCapture = value;
                }
            }
        }

        /// <summary>
        /// Order matters here: the standalone decision and ExePath come first, the update timer is
        /// created before InitializeComponent, and the double-buffering styles are set last. A
        /// Windows Forms timer ticks through the message loop, so the first tick cannot arrive
        /// before the form is running.
        /// </summary>
        public FormMain()
        {
            SoldaToApi.TraceIn("FormMain", "FormMain");

            // For example, when InstalledBy equals PRODUCT_NAME_SHORT the app counts as
            // standalone; any other value, including null, makes it non-standalone.
            if (globalSettings.InstalledBy == SoldaToGlobals.PRODUCT_NAME_SHORT)
            {
                isStandaloneVersion = true;
            }
            else
            {
                isStandaloneVersion = false;
            }

            SoldaToApi.TraceLine(TraceLevel.Info, "Standalone version = " + isStandaloneVersion);

            // Stores the folder that holds the running executable, without the file name.
            globalSettings.ExePath = Path.GetDirectoryName(Application.ExecutablePath);

            SoldaToApi.TraceLine(TraceLevel.Info, "Start auto-update timer");
            if (isStandaloneVersion)
            {
                timerUpdate = new Timer();
                timerUpdate.Enabled = false;
                // 10 * 1000 milliseconds gives one tick every 10 seconds.
                timerUpdate.Interval = 10 * 1000; // 10 seconds
                timerUpdate.Tick += new EventHandler(timerUpdate_Tick);
                timerUpdate.Enabled = true;
            }

            SoldaToApi.TraceLine(TraceLevel.Info, "Initialize component");
            InitializeComponent();

            SoldaToApi.TraceLine(TraceLevel.Info, "Change style");
            // The double-buffering flags make painting go to an off-screen buffer first, which
            // avoids flicker on the custom-drawn controls.
            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);

            SoldaToApi.TraceOut("FormMain", "FormMain");
        }

        /// <summary>
        /// Sets the icon, logo and title, then moves the window to its stored position. The app
        /// icon is scaled to the picture box's current size.
        /// </summary>
        private void FormMain_Load(object sender, EventArgs e)
        {
            SoldaToApi.TraceIn("FormMain", "FormMain_Load");

            SoldaToApi.TraceLine(TraceLevel.Info, "Set icon");
            this.Icon = Program.Icon;

            pictureBoxLogo.Image = SoldaTo.Properties.Resources.SoundCapture_Logo;
            pictureBoxAppIcon.Image = GraphicsHelper.ResizeImage(SoldaTo.Properties.Resources.SoundCaptureIcon, pictureBoxAppIcon.Width, pictureBoxAppIcon.Height, true);
          
            SoldaToApi.TraceLine(TraceLevel.Info, "Set title");
            this.Text = SoldaToGlobals.PRODUCT_NAME_LONG;

            SoldaToApi.TraceLine(TraceLevel.Info, "Restore window position");
            RestoreWindowPosition();

            SoldaToApi.TraceOut("FormMain", "FormMain_Load");
        }

        /// <summary>
        /// Startup sequence. It subscribes to power and API events, localizes, fills the controls
        /// with a placeholder mode and disables mode selection, then starts the capture engine on a
        /// worker thread. Failure closes the tray app; success runs FinalizeUI on the UI thread.
        /// </summary>
        protected override void OnCreateControl()
        {
            SoldaToApi.TraceIn("FormMain", "OnCreateControl");

            base.OnCreateControl();

            if (initSilent)
            {
                SoldaToApi.TraceLine(TraceLevel.Info, "Hide window during silent initialization");
                // Places the form fully left of the whole virtual desktop. For example, with the
                // virtual screen's left edge at 0 and a width of 400, x becomes -405, so nothing
                // is visible even if the form is shown.
                this.Location = new Point(SystemInformation.VirtualScreen.Left - this.Width - 5, 0);
            }

            buttonBetaLogo.Hide();

            SystemEvents.PowerModeChanged += SystemEvents_PowerModeChanged;

            SoldaToApi.TraceLine(TraceLevel.Info, "Set API event handler");
            if (Program.Api != null)
            {
                Program.Api.deviceNotificationDelegate += Api_OnDeviceNotification;
                Program.Api.peakLevelsDelegate += Api_OnPeakLevels;
                Program.Api.endpointLevelsDelegate += Api_OnEndpointLevels;
            }

            SoldaToApi.TraceLine(TraceLevel.Info, "Localize controls");
            // The two labels below are set after localization, so their product-name text is the
            // value that remains.
            Loc.LocalizeControls(this);

            labelMode.Text = SoldaToGlobals.PRODUCT_NAME_LONG;
            // The localized string takes the long product name as its first format argument.
            labelSystem.Text = string.Format(Loc.GetString("FormMain_labelSystem"), SoldaToGlobals.PRODUCT_NAME_LONG);

            // init dummy controls
            initialInputDeviceEnumeration = true;
            initialOutputDeviceEnumeration = true;
            // Lays out the controls for the SoundArbitrator mode before any devices are known;
            // FinalizeUI calls InitControls again with the saved mode.
            InitControls(GameCaptureSoundCaptureLinker.SoundCaptureMode.SoundArbitrator, false);

            // disable controls until SoundCapture is loaded
            buttonResetDefault.Enabled = false;
            scrollablePanelModes.Enabled = false;

            // StartCapturer runs on a thread-pool thread so the form stays responsive while the
            // engine starts; every UI action after it goes back to the form through BeginInvoke.
            BackgroundWorker worker = new BackgroundWorker();

            worker.DoWork += delegate
            {
                SoldaToApi.EVAD_Error error = SoldaToApi.StartCapturer(Program.Settings.Device_AddAudioBuffer);

                if (error != SoldaToApi.EVAD_Error.EVAD_Error_NoError)
                {
                    Program.ShowErrorMessage(error);

                    // On failure the tray app is closed on the UI thread, and the return keeps
                    // FinalizeUI from running.
                    this.BeginInvoke((MethodInvoker) delegate
                    {
                        Program.TrayApp.Close();
                    });
                    return;
                }

                // FinalizeUI runs on the UI thread only after StartCapturer has reported no error.
                this.BeginInvoke((MethodInvoker) delegate
                {
                    FinalizeUI();
                });
            };
            worker.RunWorkerAsync();

            SoldaToApi.TraceOut("FormMain", "OnCreateControl");
        }

        /// <summary>
        /// Because of the await, the continuation resumes on the UI thread, and the mode panel and
        /// reset button stay disabled until device enumeration has finished. After that, the saved
        /// mode's controls are built, the inputs and outputs are routed and the first visibility is
        /// decided.
        /// </summary>
        protected async  void FinalizeUI()
        {
            // fill device list
            await UpdateAudioEndpoints();
            SoldaToApi.TraceLine(TraceLevel.Info, "Initialize controls");
            scrollablePanelModes.Enabled = true;
            buttonResetDefault.Enabled = true;
            InitControls(Program.Settings.Application_Mode, true);
            UpdateAudioInputs();
            UpdateAudioOutputs();

            if (!visibleTrueButFalse)
            {
                // Silent start keeps the form hidden (Visible = false); a normal start shows it
                // (Visible = true).
                this.Visible = !this.SilentInitializationMode;
            }

            // From here on, OnVisibleChanged stores and restores the position and switches the
            // timers on every show and hide.
            SilentInitializationMode = false;
        }

        /// <summary>
        /// Any close request other than a Windows shutdown becomes a hide with the close cancelled,
        /// so the close button and the icon double-click only send the window to the background.
        /// </summary>
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            SoldaToApi.TraceIn("FormMain", "FormMain_FormClosing");

            if (e.CloseReason != CloseReason.WindowsShutDown)
            {
                SoldaToApi.TraceLine(TraceLevel.Info, "Hide instead of close window");
                this.Hide();
                e.Cancel = true;
            }

            SoldaToApi.TraceOut("FormMain", "FormMain_FormClosing");
        }

        /// <summary>
        /// Teardown when the handle goes away. The controls are released and the API and power
        /// handlers are removed first. Then the output defaults are restored, the capture device is
        /// disabled and the stored default-device list is cleared, and only after that does the
        /// base handler run.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            SoldaToApi.TraceIn("FormMain", "OnHandleDestroyed");

            // clean up
            SoldaToApi.TraceLine(TraceLevel.Info, "Cleanup");
            ReleaseControls();

            SoldaToApi.TraceLine(TraceLevel.Info, "Remove API event handler");
            if (Program.Api != null)
            {
                Program.Api.deviceNotificationDelegate -= Api_OnDeviceNotification;
                Program.Api.peakLevelsDelegate -= Api_OnPeakLevels;
                Program.Api.endpointLevelsDelegate -= Api_OnEndpointLevels;
            }

            SoldaToApi.TraceLine(TraceLevel.Info, "Remove system event handler");
            // SystemEvents is static, so removing the handler drops the static event's reference
            // to this form.
            SystemEvents.PowerModeChanged -= SystemEvents_PowerModeChanged;

            SoldaToApi.TraceLine(TraceLevel.Info, "Restore previously selected output devices");
            // Both restores run before SystemDefaults_Clear empties the stored default-device
            // list.
            RestoreOutputDefaultDevice();
            RestoreOutputCommunicationDevice();

            SoldaToApi.TraceLine(TraceLevel.Info, "Disable SoundCapture device");
            Program.DisableSoundCaptureDevice(true);

            SoldaToApi.TraceLine(TraceLevel.Info, "Clear default device list");
            Program.Settings.SystemDefaults_Clear();

            base.OnHandleDestroyed(e);
            SoldaToApi.TraceOut("FormMain", "OnHandleDestroyed");
        }

        /// <summary>
        /// Returns early during silent start, so the off-screen placement is neither replaced by
        /// the stored position nor saved.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            SoldaToApi.TraceIn("FormMain", "OnVisibleChanged");
            base.OnVisibleChanged(e);

            // do not change anything.
            if (initSilent == true)
            {
                SoldaToApi.TraceOut("FormMain", "OnVisibleChanged");
                return;
            }

            if (this.Visible == true)
            {
                // window appears
                RestoreWindowPosition();

                this.BringToFront();
            }
            else
            {
                // window disappears
                StoreWindowPosition();
                // Hiding stores the position and then saves the settings, so a hide also persists
                // the current window position.
                Program.Settings.SaveSettings(false);
            }

            if (timerPeakValues != null)
            {
                timerPeakValues.Enabled = this.Visible;
            }

            if (timerAudioGain != null)
            {
                timerAudioGain.Enabled = this.Visible;
            }

            SoldaToApi.TraceOut("FormMain", "OnVisibleChanged");
        }

        /// <summary>
        /// Stores the position, then the base call raises FormClosing, whose handlers can cancel
        /// the close. On a Windows shutdown the settings object is disposed as well. Any exception
        /// is swallowed, so the close still goes ahead.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            SoldaToApi.TraceIn("FormMain", "OnFormClosing");
            try
            {
                SoldaToApi.TraceLine(TraceLevel.Info, "Save window position");
                StoreWindowPosition();
                base.OnFormClosing(e);

                if (e.CloseReason == CloseReason.WindowsShutDown)
                {
                    SoldaToApi.TraceLine(TraceLevel.Info, "Windows shutting down");
                    if (Program.Settings != null)
                    {
                        Program.Settings.Dispose(true);
                    }
                }
            }
            catch { }
            SoldaToApi.TraceOut("FormMain", "OnFormClosing");
        }

        /// <summary>
        /// A left double-click on the app icon is passed on as a close-button click, which in turn
        /// only hides the window unless Windows is shutting down.
        /// </summary>
        private void pictureBoxAppIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (e.Button != System.Windows.Forms.MouseButtons.Left)
            {
                return;
            }

            SoldaToApi.TraceIn("FormMain", "pictureBoxAppIcon_MouseDoubleClick");
            buttonClose_MouseClick(sender, e);
            SoldaToApi.TraceOut("FormMain", "pictureBoxAppIcon_MouseDoubleClick");
        }

        /// <summary>
        /// Drags the window from the custom title bar. After mouse capture is released,
        /// WM_NCLBUTTONDOWN with HTCAPTION makes Windows run its normal move loop, as if the
        /// caption had been pressed.
        /// </summary>
        private void tableLayoutPanelTitleBar_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != System.Windows.Forms.MouseButtons.Left)
            {
                return;
            }

            Win32.ReleaseCapture();
            Win32.SendMessage(this.Handle, Win32.WM_NCLBUTTONDOWN, Win32.HTCAPTION, 0);
        }
        /// <summary>
        /// The standalone version rebuilds and shows a context menu under the button; the other
        /// version opens the About window directly.
        /// </summary>
        private void buttonAbout_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != System.Windows.Forms.MouseButtons.Left)
            {
                return;
            }

            SoldaToApi.TraceIn("FormMain", "buttonAbout_MouseClick");
            if (isStandaloneVersion)
            {
                UpdateContextMenu();
                if (contextMenu != null)
                {
                    // Converts the button's client area to screen coordinates and opens the menu
                    // at its bottom-left corner. For example, a 24×24 button at screen position
                    // (800, 10) opens the menu at (800, 34).
                    Rectangle rectSource = this.buttonAbout.RectangleToScreen(this.buttonAbout.ClientRectangle);
                    contextMenu.Show(rectSource.Left, rectSource.Bottom);
                }
            }
            else
            {
                ShowAboutWindow();
            }
            SoldaToApi.TraceOut("FormMain", "buttonAbout_MouseClick");
        }

        private void buttonMinimize_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != System.Windows.Forms.MouseButtons.Left)
            {
                return;
            }

            SoldaToApi.TraceIn("FormMain", "buttonMinimize_MouseClick");
            this.WindowState = FormWindowState.Minimized;
            SoldaToApi.TraceOut("FormMain", "buttonMinimize_MouseClick");
        }

        private void buttonClose_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != System.Windows.Forms.MouseButtons.Left)
            {
                return;
            }

            SoldaToApi.TraceIn("FormMain", "buttonClose_MouseClick");
            // Close goes through the closing handlers, which turn it into a hide unless Windows is
            // shutting down.
            this.Close();
            SoldaToApi.TraceOut("FormMain", "buttonClose_MouseClick");
        }

        private void buttonBetaLogo_MouseClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Returns when nothing is selected, so only a valid mode entry reaches SelectMode.
        /// </summary>
        private void scrollablePanelModes_ItemSelectionChanged(ISelectableUserControl sender, bool selected)
        {
            if (CurrentModeDescription == null)
            {
                return;
            }

            SoldaToApi.TraceIn("FormMain", "scrollablePanelModes_ItemSelectionChanged " + CurrentModeDescription.Mode);
            SelectMode(CurrentModeDescription, true);
            SoldaToApi.TraceOut("FormMain", "scrollablePanelModes_ItemSelectionChanged " + CurrentModeDescription.Mode);
        }

        private void labelAdditionalHelp_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != System.Windows.Forms.MouseButtons.Left)
            {
                return;
            }

            if (CurrentModeDescription == null)
            {
                return;
            }
            
            SoldaToApi.TraceIn("FormMain", "labelAdditionalHelp_MouseClick");

            // When the mode has no additional help page (Undefined), the click does nothing.
            if (CurrentModeDescription.ModeSelection.AdditionalHelpLink != SoldaToGlobals.HelpPage.Undefined)
            {
                SoldaToGlobals.OpenHelpUrl(CurrentModeDescription.ModeSelection.AdditionalHelpLink, Loc.GetLanguageCode());
            }

            SoldaToApi.TraceOut("FormMain", "labelAdditionalHelp_MouseClick");
        }

        private void buttonMoreInfo_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != System.Windows.Forms.MouseButtons.Left)
            {
                return;
            }

            if (CurrentModeDescription == null)
            {
                return;
            }
            
            SoldaToApi.TraceIn("FormMain", "buttonMoreInfo_MouseClick");

            // Opens the mode's More Info page in the current UI language.
            SoldaToGlobals.OpenHelpUrl(CurrentModeDescription.ModeSelection.MoreInfoLink, Loc.GetLanguageCode());

            SoldaToApi.TraceOut("FormMain", "buttonMoreInfo_MouseClick");
        }

        private void trackBarAudioGain_ValueChanged(object sender, EventArgs e)
        {
            if (this.updatingUI == true)
            {
                return;
            }

            SelectAudioGain();
        }

        private void trackBarAudioGain_DisplayModeChanged(object sender, EventArgs e)
        {
            if (this.updatingUI == true)
            {
                return;
            }
            
            SoldaToApi.TraceIn("FormMain", "trackBarAudioGain_DisplayModeChanged");
            SelectAudioGainDisplayMode();
            SoldaToApi.TraceOut("FormMain", "trackBarAudioGain_DisplayModeChanged");
        }

        /// <summary>
        /// Converts a raw track bar position into the setting value the track bar shows, using the
        /// same mapping as AudioGainOffDb.
        /// </summary>
        private double trackBarAudioGain_AbsoluteValueTranslation(double inValue)
        {
            return AudioGainToSetting(inValue);
        }

        /// <summary>
        /// The gain icon and the gain label both toggle the track bar's center display in the same
        /// way.
        /// </summary>
        private void pictureBoxAudioGain_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != System.Windows.Forms.MouseButtons.Left)
            {
                return;
            }

            SoldaToApi.TraceIn("FormMain", "pictureBoxAudioGain_MouseClick");

            if (trackBarAudioGain != null)
            {
                trackBarAudioGain.ToggleCenterDisplayMode();
            }

            SoldaToApi.TraceOut("FormMain", "pictureBoxAudioGain_MouseClick");
        }

        private void labelAudioGain_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != System.Windows.Forms.MouseButtons.Left)
            {
                return;
            }

            SoldaToApi.TraceIn("FormMain", "labelAudioGain_MouseClick");

            if (trackBarAudioGain != null)
            {
                trackBarAudioGain.ToggleCenterDisplayMode();
            }

            SoldaToApi.TraceOut("FormMain", "labelAudioGain_MouseClick");
        }

        /// <summary>
        /// The primary list can hold inputs or outputs, depending on the mode; its type decides
        /// whether the input or the output selection is applied, and any other type does nothing.
        /// </summary>
        private void comboBoxDeviceList1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.updatingUI == true)
            {
                return;
            }

            SoldaToApi.TraceIn("FormMain", "comboBoxDeviceList1_SelectedIndexChanged");

            if (CurrentModeDescription.PrimaryDeviceList.Type == AudioEndpointType.Input)
            {
                SelectAudioInput();
            }
            else if (CurrentModeDescription.PrimaryDeviceList.Type == AudioEndpointType.Output)
            {
                SelectAudioOutputs();
            }

            SoldaToApi.TraceOut("FormMain", "comboBoxDeviceList1_SelectedIndexChanged");
        }

        /// <summary>
        /// Same routing as the primary list, but driven by the mode's secondary device list type.
        /// </summary>
        private void comboBoxDeviceList2_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.updatingUI == true)
            {
                return;
            }

            SoldaToApi.TraceIn("FormMain", "comboBoxDeviceList2_SelectedIndexChanged");

            if (CurrentModeDescription.SecondaryDeviceList.Type == AudioEndpointType.Input)
            {
                SelectAudioInput();
            }
            else if (CurrentModeDescription.SecondaryDeviceList.Type == AudioEndpointType.Output)
            {
                SelectAudioOutputs();
            }

            SoldaToApi.TraceOut("FormMain", "comboBoxDeviceList2_SelectedIndexChanged");
        }

        /// <summary>
        /// The image button acts as a check box: its Checked state is flipped by hand on a left
        /// click before the choice is applied. While updatingUI is set, the click is ignored
        /// entirely.
        /// </summary>
        private void checkBoxSystemDefaultDevice_MouseClick(object sender, MouseEventArgs e)
        {
            if (this.updatingUI == true)
            {
                return;
            }

            if (e.Button != System.Windows.Forms.MouseButtons.Left)
            {
                return;
            }

            SoldaToApi.TraceIn("FormMain", "checkBoxSystemDefaultDevice_MouseClick");
            this.checkBoxSystemDefaultDevice.Checked = !this.checkBoxSystemDefaultDevice.Checked;
            SelectSystemDefaultDevice();
            SoldaToApi.TraceOut("FormMain", "checkBoxSystemDefaultDevice_MouseClick");
        }

        /// <summary>
        /// Same manual toggle as the default-device check box, applied to the default communication
        /// device.
        /// </summary>
        private void checkBoxSystemDefaultCommunicationDevice_MouseClick(object sender, MouseEventArgs e)
        {
            if (this.updatingUI == true)
            {
                return;
            }

            if (e.Button != System.Windows.Forms.MouseButtons.Left)
            {
                return;
            }
            
            SoldaToApi.TraceIn("FormMain", "checkBoxSystemDefaultCommunicationDevice_MouseClick");
            this.checkBoxSystemDefaultCommunicationDevice.Checked = !this.checkBoxSystemDefaultCommunicationDevice.Checked;
            SelectSystemDefaultCommunicationDevice();
            SoldaToApi.TraceOut("FormMain", "checkBoxSystemDefaultCommunicationDevice_MouseClick");
        }

        private void comboBoxAdvancedInput_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.updatingUI == true)
            {
                return;
            }

            SoldaToApi.TraceIn("FormMain", "comboBoxAdvancedInput_SelectedIndexChanged");
            SelectAudioInput();
            SoldaToApi.TraceOut("FormMain", "comboBoxAdvancedInput_SelectedIndexChanged");
        }

        /// <summary>
        /// Any change to one of the output entries applies the whole current output selection
        /// again.
        /// </summary>
        private void audioOutputControl_CheckedChanged(object sender, EventArgs e)
        {
            if (this.updatingUI == true)
            {
                return;
            }

            SoldaToApi.TraceIn("FormMain", "audioOutputControl_CheckedChanged");
            SelectAudioOutputs();
            SoldaToApi.TraceOut("FormMain", "audioOutputControl_CheckedChanged");
        }

        /// <summary>
        /// Asks for confirmation first. Only a Cancel result stops here; any other result resets
        /// the settings, sets the mode to Off and rebuilds the controls for it.
        /// </summary>
        private void buttonResetDefault_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != System.Windows.Forms.MouseButtons.Left)
            {
                return;
            }

            if (Program.Settings == null)
            {
                return;
            }

            SoldaToApi.TraceIn("FormMain", "buttonResetDefault_MouseClick");

            string message = Loc.GetString("ResetButton_Message");

            if (AdvancedMessageBox.Show(
                    SoldaToGlobals.PRODUCT_NAME_LONG,
                    Loc.GetString("ResetButton_Title"),
                    message,
                    Loc.GetString("ResetButton_Yes"),
                    Loc.GetString("ResetButton_No"),
                    MessageBoxIcon.Question,
                    true)
                == DialogResult.Cancel)
            {
                SoldaToApi.TraceOut("FormMain", "buttonResetDefault_MouseClick");
                return;
            }

            SoldaToApi.TraceLine(TraceLevel.Info, "Reset settings");
            Program.Settings.ResetSettings();
            // The reset settings have no mode, and no tile shows None, so the controls are
            // reloaded for Off, the way a click on its tile selects it.
            Program.Settings.Application_Mode = GameCaptureSoundCaptureLinker.SoundCaptureMode.Off;

            SoldaToApi.TraceLine(TraceLevel.Info, "Update UI");
            InitControls(Program.Settings.Application_Mode, true);

            SoldaToApi.TraceOut("FormMain", "buttonResetDefault_MouseClick");
        }

        /// <summary>
        /// On Resume, the endpoint lists are enumerated again before anything is rerouted. On
        /// Suspend, routing is switched off so the devices release. Other power modes are ignored.
        /// </summary>
        async void SystemEvents_PowerModeChanged(object sender, PowerModeChangedEventArgs e)
        {
            switch (e.Mode)
            {
                case PowerModes.Resume:
                    SoldaToApi.TraceLine(TraceLevel.Info, "Resume -> Re-enumerate devices");
                    await UpdateAudioEndpoints();
                    // the routing that suspend shut down is set up again from the new lists
                    BeginInvoke(new MethodInvoker(() =>
                    {
                        UpdateAudioInputs();
                        UpdateAudioOutputs();
                    }));
                    break;
                case PowerModes.Suspend:
                    SoldaToApi.TraceLine(TraceLevel.Info, "Suspend -> Shutdown all devices to allow system to suspend");
                    SoldaToApi.EnableRouting(false, true);
                    break;
            }
        }
    }
}
