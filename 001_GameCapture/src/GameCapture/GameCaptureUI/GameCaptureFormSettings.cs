/*
 * Implements a settings dialog that copies values from Game.Settings into its controls, tracks
 * edits through CheckForChanges, and writes the values back only when closed with OK. The
 * constructor sets the layout direction, builds the controls and fills the quick-capture duration
 * list. OnCreateControl then fills each tab while m_isLoading holds off the change handlers, and
 * restores the last selected tab. Encoder and decoder lists arrive through API events: Load
 * subscribes and requests them, and the callbacks store each list and refill its combo box on the
 * form's thread. FormClosing unsubscribes and, on OK, OR-s together the results of the
 * StoreSettings_ methods, releasing the current device when any of them reports a change.
 */
namespace GameCapture.GameCaptureUI
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Linq;
	using System.Windows.Forms;
	using Obvoto.BaseClasses.Localization;
	using Obvoto.BaseClasses.UI;
	using Obvoto.VideoCapture;
	using static Obvoto.VideoCapture.Api;

	public partial class GameCaptureFormSettings : Form
	{
		private Keys m_hotkeyToggleRecording;
		private Keys m_hotkeyTakeScreenshot;
		private Keys m_hotkeyQuickCapture;
		private Keys m_hotkeyToggleLiveCommentary;

		private AdvancedTableLayoutPanel advancedTableLayoutPanelHotkeys;
		private CheckBox checkBoxCheckForUpdates;
		private Button buttonHotkeysReset;
		private Button buttonHotkeysDefault;
		private CheckBox checkBoxSimpleModeAddMicrophone;
		private TableLayoutPanel tableLayoutPanelMain;
		private AdvancedTableLayoutPanel advancedTableLayoutPanelAdvanced;
		private TabControl tabControlSettings;
		private TabPage tabPageGeneral;
		private TabPage tabPageCapture;
		private AdvancedTableLayoutPanel advancedTableLayoutPanelCapture;
		private TabPage tabPageHotkeys;
		private TabPage tabPageAbout;
		private AdvancedTableLayoutPanel advancedTableLayoutPanelAbout;
		private Button buttonOk;
		private CheckBox checkBoxUseGpuAdapterForEncoding;
		private AdvancedLabel labelCombined;
		private AdvancedLabel labelSeparate;
		private Panel panelBitmapCombined;
		private Panel panelBitmapSeparate;
		private Panel panelAdvancedBeta;
		private AdvancedLabel labelAdvancedBeta;
		private AdvancedTableLayoutPanel advancedTableLayoutPanelAudioTracks;
		private PictureBox pictureBoxLogo;
		private PictureBox pictureBoxProduct;
		private LinkLabel linkLabelRemoteControl;
		private AdvancedTableLayoutPanel tableLayoutPanelGeneral;
		private AdvancedTableLayoutPanel advancedTableLayoutPanelUserStatistics;
		private CheckBox checkBoxDontExportDesktopAndMicAudioTracksSeperately_disableBoth;
		private CheckBox checkBoxAlwaysExportDesktopAndMicTrackSeperately_disableBoth;
		private Panel panelBitmapNone;
		private AdvancedLabel labelAdvancedCapture;
		private Panel panelAdvancedCapture;
		private AdvancedLabel labelNone;
		private ListView listColorCorrectPresets;
		private CheckBox checkBoxESeparateCombinedEnable;
		private CheckBox checkBoxESeparateSeparateEnable;
		private CheckBox checkBoxESeparateCombinedDesktopAndMicCombined;
		private CheckBox checkBoxESeparateCombinedDesktopAndMicSeparate;
		private CheckBox checkBoxColorCorrection;
		private Label labelCombinedInfo;
		private Label labelSeparateInfo;
		private LinkLabel linkPerformSupport;
		private Panel panelPerformSupport;
		private AdvancedLabel labelVersion;
		private Label labelSelectedVideoEncoder;
		private ComboBox comboBoxSelectedVideoEncoder;
		private Label labelSelectedVideoDecoder;
		private ComboBox comboBoxSelectedVideoDecoder;
		private Panel panelDevice;
		private AdvancedLabel labelAdvancedDevice;
		private CheckBox checkBoxRestartCaptureWhenSignalIsLost;
		private CheckBox checkBoxPassthroughVideo;
		private CheckBox checkBoxPassthroughAudio;
		private Panel panelStreamingEncoder;
		private AdvancedTableLayoutPanel advancedTableLayoutPanelStreamingEncoder;
		private AdvancedLabel labelStreamingEncoderQualityLabel;
		private AdvancedLabel labelStreamingEncoderQualityLabelRight;
		private AdvancedTrackBar trackBarStreamingEncoderQuality;
		private AdvancedTableLayoutPanel advancedTableLayoutPanelDirectories;
		private Button buttonSelectLibraryDirectory;
		private Panel panelDirectories;
		private AdvancedLabel labelStreamingEncoderQuality;
		private Label labelCaptureCanNotAdjustSettingWarning;
		private TextBox textBoxLibraryDirectory;
		private Label labelLibraryDirectory;
		private TextBox textBoxExportDirectory;
		private TextBox textBoxSnapshotDirectory;
		private Button buttonSelectExportDirectory;
		private Button buttonSelectSnapshotDirectory;
		private Label labelExportDirectory;
		private Label labelSnapshotDirectory;
		private Button buttonAdvancedReset;
		private TableLayoutPanel tableLayoutPanelCapture;
		private TabPage tabPageSharing;
		private TableLayoutPanel tableLayoutPanelSharing;
		private AdvancedLabel labelSharing;
		private Label labelSharingName;
		private TextBoxEx textBoxSharingName;
		private Panel panelSharing;
		private Label labelSharingDescription;
		private TextBoxEx textBoxSharingDescription;
		private Label labelSharingTags;
		private TextBoxEx textBoxSharingTags;
		private LinkLabel linkVideoExport_Help;
		private CheckBox checkBoxUserStatisticsActivate;
		private Panel panelUserStatistics;
		private AdvancedLabel labelUserStatistics;
		private CheckBox checkBoxDontExportDesktopAndMicAudioTracksSeperately;
		private CheckBox checkBoxAlwaysExportDesktopAndMicTrackSeperately;
		private CheckBox checkBoxEnableStreamCommand;
		private CheckBox checkBoxEnableTimeshift;
		private TextBoxEx textBoxStreamCommand;
		private Label labelStreamCommand;
		private AdvancedFlowLayoutPanel flowLayoutPanelMaxSimultaneousExports;
		private Label labelMaxSimultaneousExports;
		private NumericUpDown upDownMaxSimultaneousExports;
		private AdvancedLabel labelEncoderParameters;
		private Label labelEncodingInfo;
		private TextBoxEx textBoxEncoderParameters;
		private ComboBox comboBoxQuickCaptureSeconds;

		/// <summary>
		/// Maps a pair of check boxes to one export mode and back through GetSelectedExportMode and
		/// SetCheckBoxStateByExportMode. The fields are passed by ref, so the helpers receive the
		/// field variables themselves. Order matters: the first box of the pair is always the first
		/// argument.
		/// </summary>
		private VIDEO_CAPTURE_TRACK_EXPORT_MODE CombinedTrackExportMode
		{
			get { return GetSelectedExportMode(ref checkBoxESeparateCombinedDesktopAndMicCombined, ref checkBoxESeparateCombinedDesktopAndMicSeparate); }
			set { SetCheckBoxStateByExportMode(ref checkBoxESeparateCombinedDesktopAndMicCombined, ref checkBoxESeparateCombinedDesktopAndMicSeparate, value); }
		}

		private VIDEO_CAPTURE_TRACK_EXPORT_MODE SeparateTrackExportMode
		{
			get { return GetSelectedExportMode(ref checkBoxAlwaysExportDesktopAndMicTrackSeperately, ref checkBoxDontExportDesktopAndMicAudioTracksSeperately); }
			set { SetCheckBoxStateByExportMode(ref checkBoxAlwaysExportDesktopAndMicTrackSeperately, ref checkBoxDontExportDesktopAndMicAudioTracksSeperately, value); }
		}

		private VIDEO_CAPTURE_TRACK_EXPORT_MODE NoneTrackExportMode
		{
			get { return GetSelectedExportMode(ref checkBoxAlwaysExportDesktopAndMicTrackSeperately_disableBoth, ref checkBoxDontExportDesktopAndMicAudioTracksSeperately_disableBoth); }
			set { SetCheckBoxStateByExportMode(ref checkBoxAlwaysExportDesktopAndMicTrackSeperately_disableBoth, ref checkBoxDontExportDesktopAndMicAudioTracksSeperately_disableBoth, value); }
		}

		/// <summary>
		/// The same pairing for live commentary: the include-in-video box comes first and the
		/// separate-file box second.
		/// </summary>
		private VIDEO_CAPTURE_TRACK_EXPORT_MODE exportModeLiveCommentaryF
		{
			get { return GetSelectedExportMode(ref checkBoxLiveCommentaryIncludeInVideo, ref checkBoxLiveCommentaryExportToSeparateFile); }
			set { SetCheckBoxStateByExportMode(ref checkBoxLiveCommentaryIncludeInVideo, ref checkBoxLiveCommentaryExportToSeparateFile, value); }
		}

		private VIDEO_CAPTURE_TRACK_EXPORT_MODE exportModeSoundCaptureF
		{
			get { return GetSelectedExportMode(ref checkBoxSoundCaptureIncludeInVideo, ref checkBoxSoundCaptureExportToSeparateFile); }
			set { SetCheckBoxStateByExportMode(ref checkBoxSoundCaptureIncludeInVideo, ref checkBoxSoundCaptureExportToSeparateFile, value); }
		}

		/// <summary>
		/// This pair mixes two groups: the overlays include-in-video box comes first and the webcam
		/// separate-file box second.
		/// </summary>
		private VIDEO_CAPTURE_TRACK_EXPORT_MODE exportModeWebcamF
		{
			get { return GetSelectedExportMode(ref checkBoxOverlaysIncludeInVideo, ref checkBoxWebcamExportToSeparateFile); }
			set { SetCheckBoxStateByExportMode(ref checkBoxOverlaysIncludeInVideo, ref checkBoxWebcamExportToSeparateFile, value); }
		}

		/// <summary>
		/// Set to true while OnCreateControl fills the controls, so the change handlers return
		/// early instead of calling CheckForChanges for every value assigned in code.
		/// </summary>
		private bool m_isLoading = false;
		/// <summary>
		/// A tooltip object owned by this form. OnCreateControl copies its activity and timing
		/// values from Game.ToolTips and attaches toolTips_Popup.
		/// </summary>
		private ToolTip m_toolTips = new ToolTip();
		/// <summary>
		/// These stay null until the first API callback delivers a list. InitControls_Capture
		/// passes along whatever is stored at that time, which may still be null.
		/// </summary>
		private List<ES_VIDEO_CODEC_DESCRIPTION> m_availableVideoEncoders = null;
		private List<ES_VIDEO_CODEC_DESCRIPTION> m_availableVideoDecoders = null;
		private IntPtr m_hotkeyHook = IntPtr.Zero;
		private bool m_hotkeyEditActive = false;
		private bool m_hotkeysEnabled = true;
		/// <summary>
		/// Candidate durations in seconds, kept in the same order as the duration combo box. Item i
		/// of the combo box stands for entry i of this array; for example, index 6 means 300
		/// seconds.
		/// </summary>
		private int[] QuickCaptureSeconds = new int[] { 15, 30, 45, 60, 90, 120, 300, 600, 1200, 1800 };
		/// <summary>
		/// The folder dialog's select button, the folder check asked for and whether the folder
		/// shown is writable; the select button is enabled only for a writable folder.
		/// </summary>
		private IntPtr m_folderSelectButton = IntPtr.Zero;
		private bool m_folderCreationCheck = false;
		private bool m_isFolderWritable = true;
		private IContainer components = null;

		/// <summary>
		/// When showAdvancedSettings is false, the encoder arguments text box is hidden. Its value
		/// is still loaded in InitControls_Capture and compared in SettingsChanged_Capture.
		/// </summary>
		public GameCaptureFormSettings(bool showAdvancedSettings)
		{
			DoubleBuffered = true;
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

			// The direction is set before InitializeComponent, so the child controls created there
			// pick up the form's right-to-left value.
			RightToLeft = Loc.IsRightToLeftText ? RightToLeft.Yes : RightToLeft.No;
			RightToLeftLayout = Loc.IsRightToLeftText;

			InitializeComponent();

			// Attaches the statistics closing handler only when a statistics object exists. That
			// handler then runs alongside GameCaptureFormSettings_FormClosing when the form
			// closes.
			if (Game.UserStatistics != null)
			{
				this.FormClosing += new FormClosingEventHandler(Game.UserStatistics.Form_FormClosing);
			}


			if (!showAdvancedSettings)
			{
				this.textBoxNvidiaEncoderArguments.Visible = false;
			}

			// This reads the dereference of Game.Settings without a null check, while other paths here
			// guard Game.Settings; it also reads SelectedTab, which requires at least one tab page.
			if (Game.UserStatistics != null && Game.Settings.Application_SelectedSettingsTab == 0) Game.UserStatistics.LogPageFormSystemSettings(this.tabControlMain.SelectedTab.Name);

			// Adds one text entry per duration through SecondsToText, then selects the entry whose
			// value equals the stored Capture_QuickCaptureSeconds. If no entry matches, for
			// example a stored 20, the loop finds nothing and the list stays unselected after
			// Items.Clear.
			if (comboBoxQuickCaptureDuration != null)
			{
				comboBoxQuickCaptureDuration.Items.Clear();

				foreach (int seconds in QuickCaptureSeconds)
				{
					comboBoxQuickCaptureDuration.Items.Add(SecondsToText(seconds));
				}

				for (int i = 0; i < QuickCaptureSeconds.Length; i++)
				{
					if (QuickCaptureSeconds[i] == (int)Game.Settings.Capture_QuickCaptureSeconds)
					{
						comboBoxQuickCaptureDuration.SelectedIndex = i;
						break;
					}
				}
			}
		}

		/// <summary>
		/// Runs once the control is created. Loading happens here rather than in the constructor,
		/// so localization and the settings values are applied to controls that already exist.
		/// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl();

			#region Localize controls

			this.Icon = Game.AppIcon;

			Loc.LocalizeControls(this);

			this.Text = GameCaptureGlobals.PRODUCT_NAME_LONG + " " + Loc.GetString("uiSystemSettings");

			this.advancedLabelUserStatsHeadline.Text = Loc.GetString("uiDataCollection");
			this.checkBoxUserStatisticsActivate.Text = string.Format(Loc.GetString("uiSystemSettingsDataCollectionText"), GameCaptureGlobals.PRODUCT_NAME_LONG);
			#endregion

			// Every InitControls_ call and EnableSeparateAudioTracks runs between these two
			// assignments. Any CheckedChanged or ValueChanged events they raise are therefore
			// ignored by the handlers that test m_isLoading.
			m_isLoading = true;
			InitControls_General();
			InitControls_Capture();
			InitControls_Sharing();
			InitControls_Advanced();
			InitControls_Hotkeys();
			EnableSeparateAudioTracks(Game.Settings.Edit_SeparateAudioTracks);
			m_isLoading = false;

			// Restores the tab saved in OnHandleDestroyed only when the index is in range. For
			// example, a stored 7 on a form with 5 tabs is ignored and the designer's default tab
			// stays selected.
			if (Game.Settings.Application_SelectedSettingsTab >= 0 && Game.Settings.Application_SelectedSettingsTab < tabControlMain.TabPages.Count)
			{
				this.tabControlMain.SelectedIndex = Game.Settings.Application_SelectedSettingsTab;
			}

			// Called once after loading, because the handlers skipped their calls during loading;
			// this sets the form's starting state.
			CheckForChanges();

			// update tooltip behaviour according to settings from main window
			m_toolTips.Active = Game.ToolTips.Active;
			m_toolTips.AutomaticDelay = Game.ToolTips.AutomaticDelay;
			m_toolTips.AutoPopDelay = Game.ToolTips.AutoPopDelay;
			m_toolTips.InitialDelay = Game.ToolTips.InitialDelay;
			m_toolTips.ReshowDelay = Game.ToolTips.ReshowDelay;
			m_toolTips.UseAnimation = Game.ToolTips.UseAnimation;
			m_toolTips.UseFading = Game.ToolTips.UseFading;

			m_toolTips.Popup += toolTips_Popup;
		}

		/// <summary>
		/// Passes the sizing of each popup to Game.UpdateTooltipSize, together with the tooltip
		/// that raised it.
		/// </summary>
		public void toolTips_Popup(object sender, PopupEventArgs e)
		{
			Game.UpdateTooltipSize(m_toolTips, sender, e);
		}

		/// <summary>
		/// Saves the selected tab index before the handle goes away, so OnCreateControl can reopen
		/// the dialog on the same tab next time.
		/// </summary>
		protected override void OnHandleDestroyed(EventArgs e)
		{
			if (this.tabControlMain != null)
				Game.Settings.Application_SelectedSettingsTab = this.tabControlMain.SelectedIndex;

			base.OnHandleDestroyed(e);
		}

		// Save + cancel button ========================================================================================================
		private void buttonOk_Click(object sender, EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// With Cancel, FormClosing only unsubscribes from the API events and writes no settings.
		/// </summary>
		private void buttonCancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// Each handler is attached before its list is requested, so a reply raised during the
		/// request call still reaches this form.
		/// </summary>
		private void GameCaptureFormSettings_Load(object sender, EventArgs e)
		{
			Game.VideoCaptureApi.StreamingGetAvailableEncoders += Api_StreamingGetAvailableEncoders;
			Game.VideoCaptureApi.StreamingAvailableEncodersChanged += Api_StreamingAvailableEncodersChanged;
			UpdateAvailableEncoders();

			Game.VideoCaptureApi.StreamingGetAvailableDecoders += Api_StreamingGetAvailableDecoders;
			Game.VideoCaptureApi.StreamingAvailableDecodersChanged += Api_StreamingAvailableDecodersChanged;
			UpdateAvailableDecoders();
		}

		/// <summary>
		/// Unsubscribes first, so a list that arrives after the form closes does not call
		/// BeginInvoke on a form that is going away.
		/// </summary>
		private void GameCaptureFormSettings_FormClosing(object sender, FormClosingEventArgs e)
		{
			Game.VideoCaptureApi.StreamingGetAvailableEncoders -= Api_StreamingGetAvailableEncoders;
			Game.VideoCaptureApi.StreamingAvailableEncodersChanged -= Api_StreamingAvailableEncodersChanged;
			Game.VideoCaptureApi.StreamingGetAvailableDecoders -= Api_StreamingGetAvailableDecoders;
			Game.VideoCaptureApi.StreamingAvailableDecodersChanged -= Api_StreamingAvailableDecodersChanged;

			if (DialogResult.OK == this.DialogResult)
			{
				// changes collects the results of all five store calls. StoreSettings_General
				// returns false, so a change on the General tab alone does not release the device.
				bool changes = false;
				bool videoEncoderChanged = false;

				// General
				changes |= StoreSettings_General();

				// Capture
				changes |= StoreSettings_Capture(out videoEncoderChanged);

				// Sharing
				changes |= StoreSettings_Sharing();

				// Advanced
				changes |= StoreSettings_Advanced();

				// Hotkeys
				changes |= StoreSettings_Hotkeys();

				// Apply settings to sidebar button(s)
				if (videoEncoderChanged)
				{
					// This might open a message box to warn the user, that his settings were changed automated
					Game.UiManager.SidebarCapture.SetEncoderSettings(false);
				}

				if (changes)
				{
					// Releases the capture device only when a device index is set (zero or more),
					// which leads to a fresh initialization with the stored settings.
					if (Game.Settings.CurrentDeviceIndex >= 0) Game.VideoCaptureApi.Device_Release(); // Force application to do (re)init
				}
			}
		}
		#region ### GENERAL TAB ####################################################################################################

		/// <summary>
		/// Shared handler for controls whose edits only need the change check. Events raised during
		/// loading are ignored.
		/// </summary>
		private void control_DefaultHandler(object sender, EventArgs e)
		{
			if (m_isLoading) return;

			CheckForChanges();
		}

		/// <summary>
		/// The early return also skips UpdateEncoderQualityText during loading.
		/// InitControls_Capture calls that method once itself after setting the quality value.
		/// </summary>
		private void comboBoxStreamingEncoder_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (m_isLoading) return;

			control_DefaultHandler(sender, e);

			UpdateEncoderQualityText();
		}

		private void trackBarStreamingEncoderQuality_ValueChanged(object sender, EventArgs e)
		{
			if (m_isLoading) return;

			control_DefaultHandler(sender, e);

			UpdateEncoderQualityText();
		}

		private void upDownMaxSimultaneousExports_ValueChanged(object sender, EventArgs e)
		{
			CheckForChanges();
		}

		/// <summary>
		/// The list is stored even when the combo box does not exist yet, so InitControls_Capture
		/// can use it later. Once the combo box exists, BeginInvoke queues the refill on the thread
		/// that owns the form; the lambda uses the received list rather than re-reading the field.
		/// </summary>
		private void Api_StreamingGetAvailableEncoders(List<ES_VIDEO_CODEC_DESCRIPTION> encoderList)
		{
			this.m_availableVideoEncoders = encoderList;

			if (!this.comboBoxStreamingEncoder.Created)
				return;

			this.BeginInvoke(new MethodInvoker(() =>
			{
				InitComboBox_Encoder(encoderList);
			}));
		}

		private void Api_StreamingAvailableEncodersChanged()
		{
			UpdateAvailableEncoders();
		}

		/// <summary>
		/// Requests only H264 encoders. The result arrives through
		/// Api_StreamingGetAvailableEncoders, not as a return value.
		/// </summary>
		private void UpdateAvailableEncoders()
		{
			// When the list is ready, Api_StreamingGetAvailableEncoders will be called with the new encoder list
			Game.VideoCaptureApi.Streaming_GetAvailableEncoders(ES_VIDEO_CODEC_TYPE.H264);
		}

		/// <summary>
		/// Same pattern as the encoder callback, applied to the decoder list and
		/// comboBoxStreamingDecoder.
		/// </summary>
		private void Api_StreamingGetAvailableDecoders(List<ES_VIDEO_CODEC_DESCRIPTION> decoderList)
		{
			this.m_availableVideoDecoders = decoderList;

			if (!this.comboBoxStreamingDecoder.Created)
				return;

			this.BeginInvoke(new MethodInvoker(() =>
			{
				InitComboBox_Decoder(decoderList);
			}));
		}

		private void Api_StreamingAvailableDecodersChanged()
		{
			UpdateAvailableDecoders();
		}

		/// <summary>
		/// Requests only H264 decoders. The result arrives through
		/// Api_StreamingGetAvailableDecoders.
		/// </summary>
		private void UpdateAvailableDecoders()
		{
			// When the list is ready, Api_StreamingGetAvailableDecoders will be called with the new decoder list
			Game.VideoCaptureApi.Streaming_GetAvailableDecoders(ES_VIDEO_CODEC_TYPE.H264);
		}

		/// <summary>
		/// With no settings object, the check boxes keep their designer values.
		/// </summary>
		private void InitControls_General()
		{
			if (Game.Settings == null) return;

			this.checkBoxCheckForUpdates.Checked = Game.Settings.Application_CheckForUpdates;
			this.checkBoxUserStatisticsActivate.Checked = Game.Settings.UserStatistics_Activated;
		}

		/// <summary>
		/// Compares each control with its stored value and returns true on the first difference.
		/// </summary>
		private bool SettingsChanged_General()
		{
			if (Game.Settings == null) return false;

			if (Game.Settings.Application_CheckForUpdates != this.checkBoxCheckForUpdates.Checked) return true;
			if (Game.Settings.UserStatistics_Activated != this.checkBoxUserStatisticsActivate.Checked) return true;

			return false;
		}

		private void checkBox_CheckedChanged(object sender, EventArgs e)
		{
			if (m_isLoading) return;

			CheckForChanges();
		}

		/// <summary>
		/// Writes both values, but always returns false, so these two options never cause the
		/// device to be released on closing.
		/// </summary>
		private bool StoreSettings_General()
		{
			if (Game.Settings == null) return false;

			Game.Settings.Application_CheckForUpdates = this.checkBoxCheckForUpdates.Checked;
			Game.Settings.UserStatistics_Activated = this.checkBoxUserStatisticsActivate.Checked;

			return false;
		}

		private void checkBoxCheckForUpdates_CheckedChanged(object sender, EventArgs e)
		{
			checkBox_CheckedChanged(sender, e);
		}

		private void checkBoxUserStatisticsActivate_CheckedChanged(object sender, EventArgs e)
		{
			checkBox_CheckedChanged(sender, e);
		}

		private void linkUserStatisticsPrivacyPolicy_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			Game.OpenHelpUrl(HelpLinkType.PrivacyPolicy, Loc.GetLanguageCode());
		}

		private void checkBoxLEDAnimations_CheckedChanged(object sender, EventArgs e)
		{
			checkBox_CheckedChanged(sender, e);
		}

		private void checkBoxEnableRemoteControl_CheckedChanged(object sender, EventArgs e)
		{
		}

		private void buttonRemoteControlPin_Click(object sender, EventArgs e)
		{
		}

		private void linkLabelRemoteControl_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			Game.OpenHelpUrl(HelpLinkType.RemoteControl, Loc.GetLanguageCode());
		}
		#endregion
		#region ### CAPTURE TAB ###################################################################################################

		/// <summary>
		/// Fills the Capture tab and locks editing while a capture or stream is running. The combo
		/// boxes are refilled before their item counts are read, so the counts reflect the lists
		/// just set.
		/// </summary>
		private void InitControls_Capture()
		{
			if (Game.Settings == null) return;

			// Library
			this.textBoxLibraryLocation.Text = Game.Settings.Capture_LibraryDirectory;

			// Export
			this.textBoxClipLocation.Text = Game.Settings.Capture_VideoExportDirectory;

			// Snapshot
			this.textBoxScreenshotLocation.Text = Game.Settings.Capture_SnapshotDirectory;

			this.checkBoxEnableTimeshift.Checked = Game.Settings.Application_EnableTimeshift;
			this.checkboxEnableStreamCommand.Checked = Game.Settings.Application_EnableStreamCommand;

			InitComboBox_Encoder(m_availableVideoEncoders);
			InitComboBox_Decoder(m_availableVideoDecoders);
			// Maximum is set before Value because a TrackBar throws ArgumentOutOfRangeException
			// for a value above its current maximum.
			this.trackBarStreamingEncoderQuality.Maximum = Game.Settings.StreamingVideoEncoderMaxQuality;
			this.trackBarStreamingEncoderQuality.Value = Game.Settings.StreamingVideoEncoderQuality;
			this.textBoxNvidiaEncoderArguments.Text = Game.Settings.StreamingVideoEncoderParameters;

			UpdateEncoderQualityText();

			bool isCapturing = Game.CaptureStateManager.HasState(StateCapture.Capturing);
			bool isStreaming = Game.CaptureStateManager.HasState(StateCapture.Streaming);

			// Editing is allowed only when neither a capture nor a stream is running.
			bool enableEdit = !(isCapturing || isStreaming);

			// A list with a single item offers no choice; for example, one encoder entry gives a
			// count of 1, and that combo box stays disabled even when editing is allowed.
			bool isEncoderListModifyable = (this.comboBoxStreamingEncoder.Items.Count > 1);
			bool isDecoderListModifyable = (this.comboBoxStreamingDecoder.Items.Count > 1);

			this.buttonChangeLibraryLocation.Enabled = enableEdit;
			this.buttonChangeVideoExportLocation.Enabled = enableEdit;
			this.buttonChangeSnapshotLocation.Enabled = enableEdit;

			this.textBoxLibraryLocation.Enabled = enableEdit;
			this.textBoxClipLocation.Enabled = enableEdit;
			this.textBoxScreenshotLocation.Enabled = enableEdit;

			this.checkBoxEnableTimeshift.Enabled = enableEdit;
			this.checkboxEnableStreamCommand.Enabled = enableEdit;

			this.comboBoxStreamingEncoder.Enabled = enableEdit && isEncoderListModifyable;
			this.comboBoxStreamingDecoder.Enabled = enableEdit && isDecoderListModifyable;

			this.trackBarStreamingEncoderQuality.Enabled = enableEdit;
		}

		/// <summary>
		/// Returns true on the first control that differs from the stored settings. The encoder and
		/// decoder selections are compared only when their combo boxes are enabled, so a locked or
		/// single-item list never counts as a change. Quality and encoder parameters are compared
		/// in every case.
		/// </summary>
		private bool SettingsChanged_Capture()
		{
			if (Game.Settings == null) return false;

			if (Game.Settings.Capture_LibraryDirectory != this.textBoxLibraryLocation.Text) return true;
			if (Game.Settings.Capture_VideoExportDirectory != this.textBoxClipLocation.Text) return true;
			if (Game.Settings.Capture_SnapshotDirectory != this.textBoxScreenshotLocation.Text) return true;

			if (Game.Settings.Application_EnableTimeshift != this.checkBoxEnableTimeshift.Checked) return true;
			if (Game.Settings.Application_EnableStreamCommand != this.checkboxEnableStreamCommand.Checked) return true;

			if (this.comboBoxStreamingEncoder.Enabled)
			{
				// Note that item can be null, if we have no devices at all!
				ComboBoxCodecItem item = this.comboBoxStreamingEncoder.SelectedItem as ComboBoxCodecItem;
				if (item != null)
				{
					// An encoder differs from the stored one when either its mode or its GPU index
					// differs. Two GPUs with the same mode therefore count as different encoders.
					if (Game.Settings.StreamingVideoEncoderMode != item.desc.mode.encoderMode) return true;
					if (Game.Settings.StreamingVideoEncoderGpuIndex != item.desc.gpuIndex) return true;
				}
			}

			if (Game.Settings.StreamingVideoEncoderQuality != this.trackBarStreamingEncoderQuality.Value) return true;
			if (Game.Settings.StreamingVideoEncoderParameters != this.textBoxNvidiaEncoderArguments.Text) return true;

			if (this.comboBoxStreamingDecoder.Enabled)
			{
				ComboBoxCodecItem item = this.comboBoxStreamingDecoder.SelectedItem as ComboBoxCodecItem;
				if (item != null)
				{
					// Only the decoder mode is compared; the decoder's GPU index plays no part in
					// this check.
					if (Game.Settings.StreamingVideoDecoderMode != item.desc.mode.decoderMode) return true;
				}
			}

			return false;
		}
		#endregion
	}
}
