/*
 * A device settings dialog that shows only the sections the current capture device supports and
 * fills its controls with the current values. When the control is created, the dialog reads the
 * device's available-settings bit mask and uses it to show or hide the advanced, firmware, colour
 * range and audio parts. It sets the slider ranges and fills every tab while currentlyInitializing
 * is true. It then loads the picture settings profiles, imports any profile link or clipboard
 * profile the main form is holding, and joins the clipboard viewer chain. The NewSelected
 * properties turn the current control state into capture API values, and fall back to an Invalid
 * or default value when a control or selection is absent.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Text;

using Obvoto.BaseClasses;
using Obvoto.BaseClasses.Localization;
using Obvoto.BaseClasses.UI;
using Obvoto.VideoCapture;

namespace GameCapture.GameCaptureUI
{
    public partial class GameCaptureFormDeviceSettings : Form
    {
        #region Members

        /// <summary>
        /// Each constant is a single bit of the mask from Device_GetAvailableDeviceSettings. A
        /// feature counts as present when (mask &amp; constant) == constant.
        /// </summary>
        private const int DeviceSettingFirmwareUpdate = 1;
        private const int DeviceSettingCaptureLevel = 2;
        private const int DeviceSettingFanControl = 4;
        private const int DeviceSettingAudioInput = 8;
        private const int DeviceSettingColorRange = 16;
        private const int DeviceSettingHdrMode = 512;
        private const int DeviceSettingAdaptiveMode = 1024;
        private const int DeviceSettingLed = 2048;

        /// <summary>
        /// True while controls are changed by code rather than by the user, as around the
        /// InitControls calls and the encoding profile setter.
        /// </summary>
        private bool currentlyInitializing = false;
        private bool encoderOptionEnabled = false;
        private bool qualityOptionEnabled = false;
        private bool showAdvancedSettings = false;
        private bool showFirmwareUpdate = false;
        private bool pendingVideoRefresh = true;
        private bool pendingAudioRefresh = true;

        /// <summary>
        /// Takes its delays, animation and active state from Game.ToolTips in OnCreateControl.
        /// </summary>
        private ToolTip toolTips = new ToolTip();

        private VideoCapture_VideoSignalState m_VideoSignalState = VideoCapture_VideoSignalState.Present;
        private VideoCapture_Format? m_format = null;
        private VideoCapture_Format? m_CurrentVideoOutputFormat = null;
        private List<VIDEO_CAPTURE_AUDIO_ENDPOINT> m_DubbingDeviceList = new List<VIDEO_CAPTURE_AUDIO_ENDPOINT>();
        /// <summary>
        /// Both timers are created disabled in OnCreateControl, with a 500 ms interval here and
        /// 3000 ms for the performance check.
        /// </summary>
        private System.Windows.Forms.Timer timerBitrate = null;
        private System.Windows.Forms.Timer timerPerformanceCheck = null;

        private GameCaptureSoundCaptureLinker m_gameCaptureSoundCaptureLinker;
        private bool enableEncoderSettings;

        /// <summary>
        /// Holds the handle that SetClipboardViewer returns, which is the next window in the
        /// clipboard viewer chain.
        /// </summary>
        private IntPtr m_HWNDNextClipboardWindow;

        private System.Threading.Thread m_firmwareProgressThread = null;
        private bool workerRunning = false;
        private PictureSettingsProfiles m_pictureSettingsProfiles = null;
        private PictureSettingsProfile m_currentPictureSettingsProfile = null;
        private string profileName = null;
        private string m_psProfileImportFromString = "";
        /// <summary>
        /// Replaced by the localized text of another string ID in OnCreateControl.
        /// </summary>
        private string m_noLoadableProfile = StringResources.LookupString(7267);
        public VoidDelegate DeviceInputChanged = null;
        /// <summary>
        /// Set around the first PSProfileSettingsChanged call in OnCreateControl, while the last
        /// selected profile is applied.
        /// </summary>
        private bool loadingProfile = false;
        private int selectedProfileIndex = -1;


        private AdvancedTableLayoutPanel tableLayoutPanelInput;
        private AdvancedLabel labelInput;
        private ComboBox comboBoxInput;
        private AdvancedTableLayoutPanel tableLayoutPanelPicture;
        private AdvancedLabel labelSaturation;
        private AdvancedLabel labelPictureHint;
        private AdvancedTableLayoutPanel tableLayoutPanelEncoding;
        private AdvancedTrackBar trackBarEncoding;
        private AdvancedLabel labelProfile;
        private AdvancedLabel labelProfileDescription;
        private AdvancedLabel labelEncoding;
        private ComboBox comboBoxProfile;
        private AdvancedTableLayoutPanel tableLayoutPanelButtons;
        private Button buttonDefaults;
        private AdvancedLabel labelSignalState;
        private AdvancedLabel labelVideoFormat;
        private AdvancedLabel labelAudioState;
        private PictureBox pictureBoxSignalState;
        private PictureBox pictureBoxVideoFormat;
        private PictureBox pictureBoxAudioState;
        private PictureBox pictureBoxEncoding;
        private AdvancedLabel labelAspectRatio;
        private AdvancedLabel labelBitrate;
        private CheckBox checkBoxAspectRatio16by9;
        private Button buttonAdvanced;
        private Button buttonPerformance;
        private CheckBox checkBoxEncoderOption;
        private ComboBox comboBoxVideoFormat;
        private AdvancedLabel labelVideoFormatTitle;
        private AdvancedLabel labelBitrateFactor;
        private AdvancedTrackBar trackBarBitrateFactor;
        private PictureBox pictureBoxBitrate;
        private AdvancedLabel labelBitrateValue;
        private Button buttonBitrateDefault;
        private AdvancedTableLayoutPanel tableLayoutPanelAdvanced;
        private AdvancedLabel labelFanControl;
        private AdvancedLabel labelCaptureLevel;
        private AdvancedLabel labelFanControlTitle;
        private AdvancedTrackBar trackBarCaptureLevel;
        private AdvancedTrackBar trackBarFanControl;
        private AdvancedLabel labelCaptureLevelTitle;

        private TableLayoutPanel tableLayoutPanelMain;
        private AdvancedPanel panelColorRange;
        private RadioButton radioButtonColorRangeFull;
        private RadioButton radioButtonColorRangeLimited;
        private AdvancedTableLayoutPanel tableLayoutPanelColorRange;
        private TabControl tabControlSettings;
        private TabPage tabPageVideo;
        private TabPage tabPageAudio;
        private TabPage tabPagePicture;
        private TabPage tabPageDevice;
        private AdvancedTableLayoutPanel tableLayoutPanelProfiles;
        private ComboBox comboBoxPictureProfiles;
        private Button buttonProfileSave;
        private Button buttonProfileShare;
        private Button buttonProfileDelete;
        private Button buttonProfileImport;
        private AdvancedFlowLayoutPanel flowLayoutPanelProfileButtons;
        private AdvancedTableLayoutPanel tableLayoutPanelFirmware;
        private AdvancedLabel labelFirmwareVersion;
        private AdvancedLabel labelFirmwareTitle;
        private AdvancedLabel labelFirmwareStatus;
        private AdvancedTableLayoutPanel tableLayoutPanelFirmwareUpdate;
        private AdvancedLabel labelUpdateStep1;
        private AdvancedLabel labelUpdateStep2;
        private AdvancedLabel labelUpdateStep3;
        private Button buttonFirmwareUpdate;
        private ProgressBar progressBarFirmwareUpdate;
        private AdvancedLabel labelReleaseNotesTitle;
        private AdvancedLabel labelReleaseNotes;
        private PictureBox pictureBoxFirmware;
        private Panel panelDeviceOptions;
        private CheckBox checkBoxShowAdvanced;
        private AdvancedLabel labelDeviceOptionsInfo;
        private Button buttonDeviceOptions;
        private Label labelSeparator;
        private AdvancedTableLayoutPanel tableLayoutPanelCaptureLevel;
        private AdvancedTableLayoutPanel tableLayoutPanelFanControl;
        private AdvancedLabel labelAudio;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanelAudio;
        private System.Windows.Forms.PictureBox pictureBoxAudio;
        private LinkLabel linkLabelAudioHelp;
        private CheckBox checkBoxAudioOption;

        private AdvancedLabel labelAudioDevice;
        private ComboBox comboBoxAudioDevice;
        private AdvancedLabel labelEncoderDisabled;
        private CheckBox checkBoxHardwareEncoderOption;
        private PictureBox pictureBoxAudioInput;

        private AdvancedLabel labelHdrMode;
        private AdvancedComboBox comboBoxHdrMode;

        private AdvancedLabel labelAdaptiveMode;
        private AdvancedComboBox comboBoxAdaptiveMode;

        private CheckBox checkBoxLed;
        /// <summary>
        /// The encoder values the check boxes stand for; they are kept while a profile disables
        /// the check boxes, so they come back when a larger profile is chosen again.
        /// </summary>
        private bool currentEnableFullFrameRate = false;
        private bool currentPreserveNativeFormat = true;
        /// <summary>
        /// -1 until the bitrate slider has a value to compare with.
        /// </summary>
        private int m_lastValueBitrateFactor = -1;
        /// <summary>
        /// False only while a firmware update runs.
        /// </summary>
        private bool m_CanClose = true;
        /// <summary>
        /// Tabs can be changed once the controls are filled, and not while a firmware update runs.
        /// </summary>
        private bool m_ValueRetrievalComplete = false;

        #endregion


        #region Properties

        /// <summary>
        /// Read only in OnCreateControl, so it must be set before the form is shown. Setting it or
        /// ShowFirmwareUpdate makes the advanced settings button available.
        /// </summary>
        public bool ShowAdvancedSettings { get => showAdvancedSettings; set => showAdvancedSettings = value; }
        /// <summary>
        /// Can be used to show the Firmware update button on the obs style settings dialog
        /// </summary>
        public bool ShowFirmwareUpdate { get => showFirmwareUpdate; set => showFirmwareUpdate = value; }

        /// <summary>
        /// Null when nothing is selected.
        /// </summary>
        private ComboboxItemDeviceInput NewSelectedDeviceInput
        {
            get
            {
                if (comboBoxDeviceInput != null && comboBoxDeviceInput.SelectedItem != null)
                {
                    // The direct cast requires an AdvancedComboBoxItem. The as cast returns null
                    // if its ItemData is some other type.
                    return ((AdvancedComboBoxItem)(comboBoxDeviceInput.SelectedItem)).ItemData as ComboboxItemDeviceInput;
                }

                return null;
            }
        }

        private VideoCapture_VideoInput NewSelectedVideoInput
        {
            get
            {
                if (comboBoxVideoInput != null && comboBoxVideoInput.SelectedItem != null)
                {
                    // ItemData is unboxed straight to the enum, so it must hold a
                    // VideoCapture_VideoInput.
                    return (VideoCapture_VideoInput)(((AdvancedComboBoxItem)(comboBoxVideoInput.SelectedItem)).ItemData);
                }

                return VideoCapture_VideoInput.Invalid;
            }
        }

        private VideoCapture_AudioInput NewSelectedAudioInput
        {
            get
            {
                // A selected item with null ItemData gives Invalid, just like having no selection.
                if (comboBoxAudioInput != null && comboBoxAudioInput.SelectedItem != null && (comboBoxAudioInput.SelectedItem as AdvancedComboBoxItem).ItemData != null)
                {
                    ComboboxItemAudioInput item = (comboBoxAudioInput.SelectedItem as AdvancedComboBoxItem).ItemData as ComboboxItemAudioInput;

                    return item.audioInput;
                }

                return VideoCapture_AudioInput.Invalid;
            }
        }

        private string NewSelectedSoundCardIdentifier
        {
            get
            {
                // Uses the same checks as NewSelectedAudioInput, but returns an empty string
                // instead of Invalid.
                if (comboBoxAudioInput != null && comboBoxAudioInput.SelectedItem != null && (comboBoxAudioInput.SelectedItem as AdvancedComboBoxItem).ItemData != null)
                {
                    ComboboxItemAudioInput item = (comboBoxAudioInput.SelectedItem as AdvancedComboBoxItem).ItemData as ComboboxItemAudioInput;
                    return item.soundCardIdentifier;
                }

                return "";
            }
        }

        VideoCapture_ColorRange NewSelectedColorRange
        {
            get
            {
                // Limited is the default. Full is returned only when Game.Settings exists and the
                // full range radio button is checked.
                VideoCapture_ColorRange range = VideoCapture_ColorRange.Limited;

                if (Game.Settings != null)
                {
                    if (radioButtonColorRangeFullRange.Checked)
                        range = VideoCapture_ColorRange.Full;
                }

                return range;
            }
        }

        private VideoCapture_VidEncProfile NewSelectedVideoEncProfile
        {
            get
            {
                if (comboBoxResolution != null && comboBoxResolution.SelectedItem != null)
                {
                    // The items of comboBoxResolution are ComboboxItemVidEncProfile objects
                    // themselves, not AdvancedComboBoxItem wrappers.
                    ComboboxItemVidEncProfile profile = (ComboboxItemVidEncProfile)comboBoxResolution.SelectedItem;
                    return profile.profile;
                }

                return VideoCapture_VidEncProfile.Profile_Invalid;
            }
            set
            {
                if (comboBoxResolution != null)
                {
                    // Selects the first item whose profile equals the value. If no item matches,
                    // the selection stays as it is.
                    foreach (ComboboxItemVidEncProfile profile in comboBoxResolution.Items)
                    {
                        if (profile.profile == value)
                        {
                            // Setting SelectedItem raises the combo box's selection events
                            // synchronously, so the flag is true while they run. Afterwards the
                            // flag is false, whatever it was before.
                            currentlyInitializing = true;
                            comboBoxResolution.SelectedItem = profile;
                            currentlyInitializing = false;

                            break;
                        }
                    }
                }
            }
        }

        private bool IsEncoderOptionAvailable
        {
            get
            {
                // The 360 profile never offers the encoder option, whatever encoderOptionEnabled
                // holds.
                if (NewSelectedVideoEncProfile == VideoCapture_VidEncProfile.Profile_360)
                {
                    return false;
                }

                return encoderOptionEnabled;
            }
        }

        private bool IsQualityOptionAvailable
        {
            get
            {
                // The quality option is withheld for both the 360 and the 480 profiles.
                if (NewSelectedVideoEncProfile == VideoCapture_VidEncProfile.Profile_360 || NewSelectedVideoEncProfile == VideoCapture_VidEncProfile.Profile_480)
                {
                    return false;
                }

                return qualityOptionEnabled;
            }
        }

        private VideoCapture_AspectRatio NewSelectedVideoAspectRatio
        {
            get
            {
                if (checkBoxStretchSD != null)
                {
                    // A checked stretch box means 16:9 and an unchecked one means 4:3. Invalid is
                    // returned only when the check box does not exist.
                    if (checkBoxStretchSD.Checked)
                    {
                        return VideoCapture_AspectRatio.Format_16_9;
                    }
                    else
                    {
                        return VideoCapture_AspectRatio.Format_4_3;
                    }
                }

                return VideoCapture_AspectRatio.Invalid;
            }
        }



        /// <summary>
        /// These are thin wrappers that return the matching NewSelected properties unchanged.
        /// </summary>
        private ComboboxItemDeviceInput GetCurrentDeviceInput() { return NewSelectedDeviceInput; }
        private VideoCapture_VideoInput GetCurrentVideoInput() { return NewSelectedVideoInput; }
        private VideoCapture_AudioInput GetCurrentAudioInput() { return NewSelectedAudioInput; }
        private string GetCurrentAudioInputId() { return NewSelectedSoundCardIdentifier; }
        private VideoCapture_ColorRange GetCurrentColorRange() { return NewSelectedColorRange; }
        private VideoCapture_VidEncProfile GetCurrentEncodingProfile() { return NewSelectedVideoEncProfile; }
        private VideoCapture_AspectRatio GetCurrentAspectRatio() { return NewSelectedVideoAspectRatio; }
        private double GetCurrentVideoBitrateFactor() { return NewSelectedVideoBitrateFactor; }

        /// <summary>
        /// Inverted: checking the interlaced video box means the native format is not preserved.
        /// </summary>
        private bool NewSelectedPreserveNativeFormat { get { return !checkBoxEnableInterlacedVideo.Checked; } }

        private bool NewSelectedEnableFullFrameRate { get { return checkBoxEnableFullFrameRate.Checked; } }

        private double NewSelectedVideoBitrateFactor
        {
            get
            {
                if (trackBarBitrate != null)
                {
                    // The slider stores the factor times 100, so a value of 150 gives 1.5. The
                    // division is done in double because the operand is cast to double.
                    return ((double)trackBarBitrate.Value) / 100.0f;
                }
                else
                    return 1.0f;
            }
        }


        /// <summary>
        /// Read once in OnCreateControl to enable tableLayoutAudioVideo, so it must be set before
        /// the form is created.
        /// </summary>
        public bool EnableEncoderSettings { get => enableEncoderSettings; set => enableEncoderSettings = value; }

        #endregion



        /** \brief Constructor does not do much
            *
            */
        public GameCaptureFormDeviceSettings()
        {
            // Double buffering and painting only in WM_PAINT reduce flicker while the many nested
            // controls redraw.
            DoubleBuffered = true;
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);



            // Set before InitializeComponent so the designer-created controls are laid out with
            // the right reading direction.
            RightToLeft = Loc.IsRightToLeftText ? RightToLeft.Yes : RightToLeft.No;
            RightToLeftLayout = Loc.IsRightToLeftText ? true : false; // This has to be called ON the form itself, NOT the custom dialog or contrnol.

            InitializeComponent();

            if (Game.UserStatistics != null)
                this.FormClosing += new FormClosingEventHandler(Game.UserStatistics.Form_FormClosing);

            if (Loc.IsRightToLeftText)
            {
                // Right-to-left tab order and right docking mirror the tab control and the colour
                // range radio buttons for right-to-left languages.
                tabControlMain.RightToLeftLayout = true;
                radioButtonColorRangeFullRange.Dock = DockStyle.Right;
                radioButtonColorRangeLimitedRange.Dock = DockStyle.Right;
            }

            m_comboBoxProfileName.RightToLeft = Loc.IsRightToLeftText ? RightToLeft.Yes : RightToLeft.No;

            // Logs the first page only when the saved tab is 0. OnCreateControl selects any other
            // saved tab later.
            if (Game.UserStatistics != null && Game.Settings.Application_SelectedDeviceSettingsTab == 0)
                Game.UserStatistics.LogPageFormDeviceSettings(this.tabControlMain.SelectedTab.Name);
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams createParams = base.CreateParams;
                // WS_EX_COMPOSITED paints the window and all its child windows together, bottom to
                // top, with double buffering.
                createParams.ExStyle |= 0x02000000;  // WS_EX_COMPOSITED       

                return createParams;

            }
        }

        protected override void OnCreateControl()
        {
            string deviceName;

            base.OnCreateControl();

            Icon = Game.AppIcon;
            // The size cap comes from the screen that shows the main form, not the screen that
            // shows this dialog.
            Screen screen = Screen.FromHandle(Game.UiManager.MainForm.Handle);
            MaximumSize = screen.Bounds.Size;

            // The name buffer holds up to 256 characters, and its capacity is passed as the limit
            // to Device_GetName.
            StringBuilder stringBuilder = new StringBuilder(256);
            Game.VideoCaptureApi.Device_GetName(Game.Settings.CurrentDeviceIndex, stringBuilder, stringBuilder.Capacity);
            deviceName = stringBuilder.ToString();

            // Runs before the explicit text assignments below, so those assignments take
            // precedence over the general localization.
            Loc.LocalizeControls(this);

            this.Text = String.Format(Loc.GetString(StringResources.LookupString(7324)), stringBuilder);
            this.buttonOk.Text = Loc.GetString(StringResources.LookupString(35919));


            this.buttonResetDefaults.Text = Loc.GetString(StringResources.LookupString(36516));
            this.buttonImportFromClipboard.Text = Loc.GetString(StringResources.LookupString(47877));
            this.buttonExportPictureSettings.Text = Loc.GetString(StringResources.LookupString(7354));
            this.tabPageCompatibility.Text = Loc.GetString(StringResources.LookupString(7336));
            this.tabPageVideoAdjustments.Text = Loc.GetString(StringResources.LookupString(7421));
            this.tabPageColorControl.Text = Loc.GetString(StringResources.LookupString(7428));
            this.tabPageAdvanced.Text = Loc.GetString(StringResources.LookupString(7471));

            this.labelUpdateFirmwareCurrentStatus.Text = Loc.GetString(StringResources.LookupString(7638));
            this.labelUpdateFirmwareStatus.Text = Loc.GetString(StringResources.LookupString(7649));

            int deviceSettings = 0;
            // The available features are returned as a bit mask. For example, 25 is 1 | 8 | 16,
            // meaning firmware update, audio input and colour range.
            Game.VideoCaptureApi.Device_GetAvailableDeviceSettings(Game.Settings.CurrentDeviceIndex, out deviceSettings);

            // The advanced button appears if either flag is set, but the firmware button needs
            // both ShowFirmwareUpdate and the firmware bit.
            bool canShowAdvancedSettingsButton = (showAdvancedSettings || showFirmwareUpdate);
            bool canShowAdvancedFirmwareUpdateButton = showFirmwareUpdate;
            bool hideAdvancedSettingsWhenNoOptionsAvailable = showFirmwareUpdate;

            bool canDeviceShowHDMIStandardComboBox = ((deviceSettings & DeviceSettingColorRange) == DeviceSettingColorRange);


            // When ShowFirmwareUpdate is true, this condition is true as well, so the firmware bit
            // is always checked before the firmware button is shown.
            if (canShowAdvancedSettingsButton)
            {
                bool hasFirmwareUpdate = ((deviceSettings & DeviceSettingFirmwareUpdate) == DeviceSettingFirmwareUpdate);

                if (canShowAdvancedFirmwareUpdateButton)
                    canShowAdvancedFirmwareUpdateButton = hasFirmwareUpdate;
            }

            SetShowAdvancedSettings(canShowAdvancedSettingsButton);
            SetShowFirmwareUpdate(canShowAdvancedFirmwareUpdateButton, hideAdvancedSettingsWhenNoOptionsAvailable);
            SetShowColorRangeSettings(canDeviceShowHDMIStandardComboBox);

            // Audio settings are hidden only when bit 8 is missing. When it is present, nothing is
            // called and the audio section keeps its designer state.
            if ((deviceSettings & DeviceSettingAudioInput) != DeviceSettingAudioInput)
                SetShowAudioSettings(false);



            toolTips.Active = Game.ToolTips.Active;
            toolTips.AutomaticDelay = Game.ToolTips.AutomaticDelay;
            toolTips.AutoPopDelay = Game.ToolTips.AutoPopDelay;
            toolTips.InitialDelay = Game.ToolTips.InitialDelay;
            toolTips.ReshowDelay = Game.ToolTips.ReshowDelay;
            toolTips.UseAnimation = Game.ToolTips.UseAnimation;
            toolTips.UseFading = Game.ToolTips.UseFading;
            toolTips.Popup += new PopupEventHandler(toolTips_Popup);

            toolTips.SetToolTip(this.checkBoxStretchSD, Loc.GetString(StringResources.LookupString(7941)));

            // The bitrate slider works in hundredths of a factor. Its minimum comes from a global
            // constant, and its maximum comes from the device.
            this.trackBarBitrate.Minimum = GameCaptureGlobals.SETTINGS_BITRATEFACTOR_MIN;
            this.trackBarBrightness.Minimum = GameCaptureGlobals.SETTINGS_BRIGHTNESS_CONTRAST_SATURATION_MIN;
            this.trackBarContrast.Minimum = GameCaptureGlobals.SETTINGS_BRIGHTNESS_CONTRAST_SATURATION_MIN;
            this.trackBarSaturation.Minimum = GameCaptureGlobals.SETTINGS_BRIGHTNESS_CONTRAST_SATURATION_MIN;
            this.trackBarHue.Minimum = GameCaptureGlobals.SETTINGS_HUE_MIN;

            // For example, a device maximum of 2.5 gives 250. The product is truncated to an int.
            this.trackBarBitrate.Maximum = (int)(Game.VideoCaptureApi.Device_GetMaxBitRateFactor(Game.Settings.CurrentDeviceIndex) * 100);
            this.trackBarBrightness.Maximum = GameCaptureGlobals.SETTINGS_BRIGHTNESS_CONTRAST_SATURATION_MAX;
            this.trackBarContrast.Maximum = GameCaptureGlobals.SETTINGS_BRIGHTNESS_CONTRAST_SATURATION_MAX;
            this.trackBarSaturation.Maximum = GameCaptureGlobals.SETTINGS_BRIGHTNESS_CONTRAST_SATURATION_MAX;
            this.trackBarHue.Maximum = GameCaptureGlobals.SETTINGS_HUE_MAX;

            // All four InitControls calls fill controls while this flag is true. The flag is
            // cleared again before the tabs, timers and profiles are set up.
            currentlyInitializing = true;

            InitControls_Common();
            InitControls_Video();
            InitControls_Audio();
            InitControls_Advanced();


            currentlyInitializing = false;
            // Marks that the controls are filled, which the tab restore below relies on.
            m_ValueRetrievalComplete = true;

            timerBitrate = new System.Windows.Forms.Timer();
            timerBitrate.Enabled = false;
            timerBitrate.Interval = 500;
            timerBitrate.Tick += new EventHandler(timerBitrate_Tick);

            timerPerformanceCheck = new System.Windows.Forms.Timer();
            timerPerformanceCheck.Enabled = false;
            timerPerformanceCheck.Interval = 3000;
            timerPerformanceCheck.Tick += new EventHandler(timerPerformanceCheck_Tick);

            // Runs after initialization, when the controls hold the device's current values.
            CheckForChanges();

            Game.VideoCaptureApi.Dubbing_GetDevices();

            // A saved tab is restored only when it lies between 0 and TabPages.Count - 1. With
            // four pages, a saved value of 5 leaves the designer's default tab selected.
            if ((Game.Settings.Application_SelectedDeviceSettingsTab >= 0) &&
                    (Game.Settings.Application_SelectedDeviceSettingsTab < this.tabControlMain.TabPages.Count))
            {
                this.tabControlMain.SelectedIndex = Game.Settings.Application_SelectedDeviceSettingsTab;
            }

            tableLayoutAudioVideo.Enabled = EnableEncoderSettings;

            m_noLoadableProfile = Loc.GetString(StringResources.LookupString(8021));

            // The profile list is built from the stored profiles, and the combo box receives their
            // names in sorted order.
            m_pictureSettingsProfiles = new PictureSettingsProfiles(Game.Settings.PSProfiles);
            this.m_comboBoxProfileName.Items.Clear();
            this.m_comboBoxProfileName.Items.AddRange(m_pictureSettingsProfiles.GetPictureSettingsProfileNamesAsSortedList().ToArray());

            // A pending link or clipboard profile from the main form is imported only when its
            // string is not empty. The link is imported before the clipboard profile.
            if (!Game.UiManager.MainForm.latestLink.Equals(""))
            {

               ImportPictureSettingsProfileFromLink(Game.UiManager.MainForm.latestLink);
            }

            if (!Game.UiManager.MainForm.latestProfileFromClipboard.Equals(""))
            {
                ImportPictureSettingsProfileFromLink(Game.UiManager.MainForm.latestProfileFromClipboard);
            }

            // Subscribes after the pending imports, so links that arrive later are imported
            // through URL_Listener_OnUrlReceived.
            Game.UiManager.MainForm.URL_Listener.OnUrlReceived += URL_Listener_OnUrlReceived;


            // Checked after the imports. When the list has no names, a localized placeholder entry
            // is added and selected.
            if (m_comboBoxProfileName.Items.Count == 0)
            {
                var item = Loc.GetString(StringResources.LookupString(8060));
                this.m_comboBoxProfileName.Items.Add(item);
                this.m_comboBoxProfileName.SelectedItem = item;
            }

            // Joins the clipboard viewer chain using the form's window handle, and stores the next
            // viewer in the chain.
            m_HWNDNextClipboardWindow = (IntPtr)Win32.SetClipboardViewer((int)Handle);
            CheckSettingsProfileDeleteButtonComboBox();

            // Applies the last selected profile from the settings while loadingProfile is true.
            loadingProfile = true;
            m_currentPictureSettingsProfile = Game.Settings.LastSelectedProfile;
            PSProfileSettingsChanged();
            loadingProfile = false;
            // Subscribed last, after every control and profile has been set up.
            Activated += FormActivated;
        }

        private void URL_Listener_OnUrlReceived(string Link)
        {
            // BeginInvoke queues the activation on the form's UI thread and returns at once. The
            // import below then runs on the thread that raised the event.
            this.BeginInvoke((MethodInvoker)delegate ()
            {
                this.Activate();
            });
            ImportPictureSettingsProfileFromLink(Link);
        }
    }
}
