using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using Obvoto.BaseClasses;
using Obvoto.BaseClasses.Localization;
using Obvoto.BaseClasses.Streaming;
using Obvoto.BaseClasses.Streaming.CustomRtmp;
using Obvoto.BaseClasses.Streaming.Dailymotion;
using Obvoto.BaseClasses.Streaming.Facebook;
using Obvoto.BaseClasses.Streaming.RestreamIo;
using Obvoto.BaseClasses.Streaming.Twitch;
using Obvoto.BaseClasses.Streaming.Ustream;
using Obvoto.BaseClasses.Streaming.YouTubeStreaming;
using Obvoto.BaseClasses.UI;
using BaseClasses.UI;
using Obvoto.VideoCapture;
using GameCapture.Controls;
using GameCapture.Controls.WPF;
using ImageButton = Obvoto.BaseClasses.UI.ImageButton;

namespace GameCapture.GameCaptureUI
{
    /// <summary>
    /// Capture sidebar area of Form 1.5.
    /// </summary>
    public partial class GameCaptureSidebarCapture : GameCaptureSidebarBase
    {
        #region Controls

        private AdvancedTableLayoutPanel tableLayoutPanelTags;
        private WidgetPanel widgetTags;
        private AdvancedLabel labelTagsGame;
        private AdvancedTextBox textBoxTagsGame;
        private AdvancedLabel labelTagsTitle;
        private AdvancedTextBox textBoxTagsTitle;
        private AdvancedLabel labelTagsDescription;
        private AdvancedTextBox textBoxTagsDescription;
        private AdvancedLabel labelTagsTags;
        private AdvancedTokenField textBoxTagsTags;
        private CollapsiblePanel Expander3;
        private ImageProgressBar progressBarAudioLevelMicB;
        private ImageProgressBar progressBarAudioLevelMicA;
        private AdvancedLabel advancedLabel1;
        private ImageButton imageButton1;
        private CollapsiblePanel collapsiblePanel1;
        private CollapsiblePanel cursorCollapseControl4;
        private AdvancedPanel advancedPanel1;
        private AdvancedLabel labelDeviceName;
        private ImageButton imageButton2;
        private AdvancedPanel advancedPanel2;
        private ImageButton imageButton3;
        private AdvancedTableLayoutPanel tableLayoutPanel1;
        private AdvancedLabel advancedLabel2;
        private CollapsiblePanel collapsiblePanel2;
        private ScrollablePanel scrollablePanelWidgets;
        private ImageButton imageButton4;
        private ImageButton imageButton5;
        private CollapsiblePanel streamPanel1;
        private AdvancedLabel advancedLabel3;
        private ImageComboBox imageComboBox1;
        private PictureBox pictureBox1;
        private AdvancedLabel advancedLabel4;
        private AdvancedTextBox advancedTextBox1;
        private ImageButton imageButton6;
        private ImageButton imageButton7;
        private ImageComboBox imageComboBox2;
        private ImageProgressBar imageProgressBar1;
        private ImageButton imageButton8;
        private AdvancedLabel advancedLabel5;
        private CircularImageTrackBar trackBarDubbingGain;
        private ImageProgressBar imageProgressBar2;
        private CircularImageTrackBar trackBarAudioGain;
        private ImageButton cursorPlayButton1;
        private ImageButton imageButton9;
        private ImageButton imageButton10;
        private ImageButton imageButton11;
        private ImageButton imageButton12;
        private AdvancedTableLayoutPanel panelContainerToPopulate;
        private AdvancedPanel advancedPanel3;
        private ImageButton imageButton13;
        private AdvancedLabel labelTitlePanelLayout1;
        private ImageComboBox imageComboBox3;
        private ImageComboBox imageComboBox4;
        private ImageButton imageButton14;
        private ImageButton imageButton15;
        private AdvancedFlowLayoutPanel flowLayoutPanel1;
        private AdvancedPanel advancedPanel4;
        private AdvancedLabel advancedLabel6;
        private AdvancedTextBox advancedTextBox2;
        private AdvancedPanel advancedPanel5;
        private AdvancedTextBox advancedTextBox3;
        private AdvancedLabel advancedLabel7;
        private AdvancedPanel advancedPanel6;
        private AdvancedTextBox advancedTextBox4;
        private AdvancedLabel advancedLabel8;
        private AdvancedPanel advancedPanel7;
        private AdvancedTextBox advancedTextBox5;
        private AdvancedLabel advancedLabel9;
        private AdvancedFlowLayoutPanel flowLayoutPanel2;
        private AdvancedLabel advancedLabel10;
        private ImageButton imageButton16;
        private CircularImageTrackBar trackBarVAGain;
        private ImageButton imageButton17;
        private AdvancedPanel advancedPanel8;
        private ImageComboBox imageComboBox5;
        private CollapsiblePanel collapsiblePanel3;
        private ImageProgressBar imageProgressBar3;
        private AdvancedLabel advancedLabel11;
        private ImageButton imageButton18;
        private ImageButton imageButton19;
        private AdvancedLabel advancedLabel12;
        private ImageProgressBar imageProgressBar4;
        private AdvancedLabel advancedLabel13;
        private ImageProgressBar progressBarAudioLevel;
        private AdvancedFlowLayoutPanel flowLayoutPanel3;
        private AdvancedPanel advancedPanel9;
        private AdvancedTableLayoutPanel tableLayoutPanel2;
        private ImageButton imageButton20;
        private ImageButton imageButton21;
        private AdvancedTableLayoutPanel tableLayoutPanel3;
        private ImageProgressBar imageProgressBar5;
        private ImageButton imageButton22;
        private AdvancedFlowLayoutPanel flowLayoutPanel4;
        private AdvancedButton advancedButton1;
        private AdvancedButton advancedButton2;
        private AdvancedButton advancedButton3;
        private AdvancedLabel advancedLabel14;
        private ImageButton imageButton23;
        private AdvancedPanel advancedPanel10;
        private AdvancedTableLayoutPanel tableLayoutPanel4;
        private AdvancedPanel advancedPanel11;
        private PictureBox pictureBox2;
        private PictureBox pictureBox3;
        private AdvancedPanel advancedPanel12;
        private PictureBox buttonVolume;
        private AdvancedTableLayoutPanel tableLayoutPanel5;
        private AdvancedPanel advancedPanel13;
        private AdvancedLabel labelDeviceStatus;
        private AdvancedLabel rigidLabel5;
        private AdvancedLabel advancedLabel15;
        private AdvancedLabel rigidLabel6;
        private ImageButton imageButton24;
        private AdvancedPanel advancedPanel14;
        private AdvancedPanel advancedPanel15;
        private AdvancedLabel advancedLabel16;
        private PictureBox pictureBox4;
        private AdvancedTableLayoutPanel tableLayoutPanel6;
        private ImageButton imageButton25;
        private ImageButton audioControlButtonMute;
        private PictureBox pictureBox5;
        private PictureBox pictureBox6;
        private AdvancedFlowLayoutPanel flowLayoutPanel5;
        private AdvancedButton advancedButton4;

        #endregion

        /// <summary>
        /// These names are looked up once, when the class is first used. A language change after
        /// that is not reflected in them.
        /// </summary>
        public static string SERVICE_NAME_TWITCH_TV = Loc.GetString("txt_streaming_service_name_twitchtv");
        public static string SERVICE_NAME_YOUTUBE = Loc.GetString("txt_streaming_service_name_youtube");
        public static string SERVICE_NAME_USTREAM = Loc.GetString("txt_streaming_service_name_ustream");
        public static string SERVICE_NAME_DAILYMOTION = Loc.GetString("txt_streaming_service_name_dailymotion");
        public static string SERVICE_NAME_FACEBOOK = Loc.GetString("txt_streaming_service_name_facebook");
        public static string SERVICE_NAME_RESTREAM_IO = Loc.GetString("txt_streaming_service_name_restreamio");
        public static string SERVICE_NAME_BEAM = Loc.GetString("txt_streaming_service_name_beam2");
        #region Properties

		/// <summary>
		/// Gets the twitch.tv service component manager.
		/// </summary>
		/// <value>The twitch.tv service component manager.</value>
        public TwitchManager TwitchManager
        {
			get { return this.twitchManager; }
        }
		
		/// <summary>
		/// Gets the Facebook streaming service component manager.
		/// </summary>
		/// <value>The Facebook streaming service component manager.</value>
        public FacebookStreamingManager FacebookStreamingManager
        {
			get { return this.facebookStreamingManager; }
        }

        /// <summary>
        /// Gets the Restream.io streaming service component manager.
        /// </summary>
        /// <value>The Restream.io streaming service component manager.</value>
        public RestreamIoManager RestreamIoManager
        {
            get { return this.restreamIoManager; }
        }

		/// <summary>
		/// Gets the YouTube streaming service component manager.
		/// </summary>
		/// <value>The YouTube streaming service component manager.</value>
        public YouTubeStreamingManager YouTubeStreamingManager
        {
            get { return this.YouTubeManagerVar; }
        }

        private bool videoInputActive = false;

        /// <summary>
        /// Gets the left audio level in Db.
        /// </summary>
        /// <value>The left audio level in Db.</value>
        public float AudioLevelLeftDb
        {
            get { return this.audioLevelLeftDb; }
        }

        /// <summary>
        /// Gets the right audio level in Db.
        /// </summary>
        /// <value>The right audio level in Db.</value>
        public float AudioLevelRightDb
        {
            get { return this.audioLevelRightDb; }
        }

        private float audioLevelLeftDb = -48f;
        private float audioLevelRightDb = -48f;
        private PopoverWindow popoverWindow1 = null;
        private bool stateFlag = false;

        #endregion

        #region Audio Level

        /// <summary>
        /// Initializes the audio level controls.
        /// </summary>
        private void InitControls_Audio()
        {
            // Leaves the method when the designer has not created the gain and level controls, so
            // the property writes below never meet a null control.
            if (this.trackBarAudioGain == null)
                return;

            if (this.progressBarAudioLevelMicA == null)
                return;

            if (this.progressBarAudioLevelMicB == null)
                return;

            if (this.progressBarAudioLevel == null)
                return;
            Game.ToolTips.SetToolTip(this.buttonVolume, Loc.GetString("txt_tooltip_volume_setting"));

            // Loads the stored gain of the current video input through the same slider mapping
            // that trackBarAudioGain_ValueChanged uses when saving.
            if (Game.Settings != null)
                this.trackBarAudioGain.Value = AudioGainFromSetting(Game.Settings.Device_GetDigitalAudioGain(Game.Settings.CurrentVideoInput));

            // calculate highest audio level meter value

            this.progressBarAudioLevelMicA.Maximum = 100 * (int)(-GameCaptureGlobals.TransformFromDecibel(GameCaptureGlobals.MIN_VISIBLE_AUDIO_LEVEL_DB) + 1);
            this.progressBarAudioLevelMicB.Maximum = 100 * (int)(-GameCaptureGlobals.TransformFromDecibel(GameCaptureGlobals.MIN_VISIBLE_AUDIO_LEVEL_DB) + 1);

            this.progressBarAudioLevel.Maximum = 100 * (int)(-GameCaptureGlobals.TransformFromDecibel(GameCaptureGlobals.MIN_VISIBLE_AUDIO_LEVEL_DB) + 1);

            if (this.trackBarAudioGain != null)
                trackBarAudioGain.DisplayModeCenterDisplay = Game.Settings.GainControls_GameAudioGainMode;
            if (this.trackBarVAGain != null)
                trackBarVAGain.DisplayModeCenterDisplay = Game.Settings.GainControls_VAGainMode;
            if (this.trackBarDubbingGain != null)
                trackBarDubbingGain.DisplayModeCenterDisplay = Game.Settings.GainControls_DubbingGainMode;
        }

        /// <summary>
        /// Releases the audio level controls.
        /// </summary>
        private void ReleaseControls_Audio()
        {
        }

        /// <summary>
        /// Initializes the API.
        /// </summary>
        private void InitApi_Audio()
        {
            Game.VideoCaptureApi.AudioLevel += new VideoCaptureApiEx.AudioLevel_Delegate(this.Api_AudioLevel);
            Game.VideoCaptureApi.VideoInputSet += new VideoCaptureApiEx.VideoInputResponse_Delegate(this.Api_VideoInputSet);
        }

        /// <summary>
        /// Releases the API.
        /// </summary>
        private void ReleaseApi_Audio()
        {
            // Removing a new delegate instance works because delegates compare equal by target and
            // method. This must run before the sidebar is discarded, or the API keeps it alive and
            // keeps calling into it.
            Game.VideoCaptureApi.AudioLevel -= new VideoCaptureApiEx.AudioLevel_Delegate(this.Api_AudioLevel);
            Game.VideoCaptureApi.VideoInputSet -= new VideoCaptureApiEx.VideoInputResponse_Delegate(this.Api_VideoInputSet);
        }

        /// <summary>
        /// Handles the audio gain slider ValueChanged event.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event arguments.</param>
        private void trackBarAudioGain_ValueChanged(object sender, EventArgs e)
        {
            if (DesignMode)
                return;

            double value = this.AudioGainToSetting(this.trackBarAudioGain.Value);

            // At slider 0 the driver gets -90 dB rather than the mapped -61. The settings below
            // still receive the mapped value, so reloading the setting maps back to slider
            // position 0.
            if (this.trackBarAudioGain.Value <= 0.0)
            {
                Game.VideoCaptureApi.Audio_SetDigitalGain(-90.0);
                Game.ToolTips.SetToolTip(this.trackBarAudioGain, Loc.GetString("txt_no_audio_gain"));
            }
            else
            {
                Game.VideoCaptureApi.Audio_SetDigitalGain(value);
                // The tooltip is built from RoundedValue while the driver gets the unrounded
                // Value. The displayed dB can therefore differ slightly from the gain that was
                // applied.
                Game.ToolTips.SetToolTip(this.trackBarAudioGain, this.AudioGainToSetting(this.trackBarAudioGain.RoundedValue) + " dB");
            }
            if (Game.Settings != null)
                Game.Settings.Device_SetDigitalAudioGain(Game.Settings.CurrentVideoInput, value);
        }

        private void widgetPanelLevels_OnCollapsed(object sender, System.EventArgs e)
        {
            this.UpdateControls_Audio();
        }

        /// <summary>
        /// Handles the capture driver audio level event.
        /// </summary>
        /// <param name="audioLevel">audio level</param>
        private void Api_AudioLevel(VIDEO_CAPTURE_AUDIO_LEVEL audioLevel)
        {
            // The driver event fires off the UI thread. BeginInvoke needs a created window handle,
            // and updating a hidden sidebar would only cost work, so the event is dropped in both
            // cases.
            if (false == this.Created || false == this.Visible)
                return;

            // Marshals onto the UI thread. The audio level is stored and the controls are
            // refreshed there, so audioLevelData is only written from the UI thread.
            this.BeginInvoke(new MethodInvoker(delegate {
                this.audioLevelData.AudioLevel = audioLevel;

                // Updates control which contains audio levels.
                this.UpdateControls_Audio();
            }));
        }

        /// <summary>
        /// Handles the capture driver video input changed event.
        /// </summary>
        /// <param name="response">The response code.</param>
        private void Api_VideoInputSet(VideoCapture_VideoInputResponse response)
        {
            // Input-change responses also come from the driver, so the refresh is posted to the UI
            // thread. The gain is stored per video input and has to be reloaded for the new one.
            this.BeginInvoke(new MethodInvoker(delegate {
                UpdateControls_Audio();
            }));
        }

        /// <summary>
        /// Updates the audio level controls.
        /// </summary>
        public void UpdateControls_Audio()
        {
            if (this.trackBarAudioGain == null)
                return;
            if (this.progressBarAudioLevelMicA == null)
                return;
            if (this.progressBarAudioLevelMicB == null)
                return;
            if (this.progressBarAudioLevel == null)
                return;

            // The total level meter is only shown while Expander3 is expanded.
            // widgetPanelLevels_OnCollapsed calls this method again so the visibility follows the
            // panel.
            this.progressBarAudioLevel.Visible = this.Expander3.Expanded;

            // Gain editing and the related controls require an initialized device. This is
            // re-evaluated on every refresh, so state changes take effect on the next level or
            // input event.
            this.trackBarAudioGain.Enabled = Game.CaptureStateManager.HasState(StateCapture.DeviceInitialized);
            this.rigidLabel5.Enabled = Game.CaptureStateManager.HasState(StateCapture.DeviceInitialized);
            this.cursorPlayButton1.Enabled = Game.CaptureStateManager.HasState( StateCapture.DeviceInitialized );


            double value = Game.Settings.Device_GetDigitalAudioGain(Game.Settings.CurrentVideoInput);

            if (Game.Settings != null)
            {
                this.trackBarAudioGain.Value = AudioGainFromSetting(value);
                // DefaultValue comes from the input's default gain through the same mapping, so
                // that resetting the slider restores that default gain.
                this.trackBarAudioGain.DefaultValue = AudioGainFromSetting(Game.Settings.Device_GetDefaultDigitalAudioGain(Game.Settings.CurrentVideoInput));
            }

            if (this.trackBarAudioGain.Value <= 0.0)
                Game.ToolTips.SetToolTip(this.trackBarAudioGain, Loc.GetString("txt_no_audio_gain"));
            else
                Game.ToolTips.SetToolTip(this.trackBarAudioGain, this.AudioGainToSetting(this.trackBarAudioGain.Value) + " dB");

            // The meters are zeroed and the stored peaks pulled down to the visible minimum unless
            // a device is present and initialized, video is present and the preview is running.
            // They are also zeroed while timeshift is active but not playing. Without this, the
            // last peak would stay frozen on screen.
            if (!(Game.CaptureStateManager.HasState(StateCapture.DevicePresent) && Game.CaptureStateManager.HasState(StateCapture.DeviceInitialized) && Game.CaptureStateManager.HasState(StateCapture.VideoPresent) &&
                Game.CaptureStateManager.HasState(StateCapture.PreviewRunning) && Game.CaptureStateManager.HasState(StateCapture.VideoPresent)) || (Game.CaptureStateManager.HasState(StateCapture.Timeshifting) && !Game.CaptureStateManager.HasState(StateCapture.TimeshiftPlaying)))
            {
                this.progressBarAudioLevelMicA.Value = 0;
                this.progressBarAudioLevelMicB.Value = 0;

                this.audioLevelLeftDb = (float)GameCaptureGlobals.MIN_VISIBLE_AUDIO_LEVEL_DB;
                this.audioLevelRightDb = (float)GameCaptureGlobals.MIN_VISIBLE_AUDIO_LEVEL_DB;
            }
            else
            {
                // the stored game-audio peaks go to the left and right meters
                this.audioLevelLeftDb = this.audioLevelData.AudioLevel.peakLeft;
                this.audioLevelRightDb = this.audioLevelData.AudioLevel.peakRight;
                UpdateAudioLevelControl(ref this.progressBarAudioLevelMicA, this.audioLevelLeftDb);
                UpdateAudioLevelControl(ref this.progressBarAudioLevelMicB, this.audioLevelRightDb);
            }
            // the total meter shows the mix of both, as the dubbing mix meters do
            this.progressBarAudioLevel.Value = (this.progressBarAudioLevelMicA.Value + this.progressBarAudioLevelMicB.Value) / 2;
        }

        /// <summary>
        /// Updates one audio level control.
        /// </summary>
        /// <param name="progressBar">The progress bar control.</param>
        /// <param name="valueDecibel">The peak audio level in Db.</param>
        private void UpdateAudioLevelControl(ref ImageProgressBar progressBar, double valueDecibel)
        {
            // The meter value counts down from Maximum by the transformed peak times 100, so a
            // louder peak gives a fuller bar. Levels outside the visible dB window are clamped
            // below to Maximum or Minimum.
            int newValue = progressBar.Maximum - (int)(-GameCaptureGlobals.TransformFromDecibel(valueDecibel) * 100);

            if (valueDecibel > GameCaptureGlobals.MAX_VISIBLE_AUDIO_LEVEL_DB)
                newValue = progressBar.Maximum;

            if (valueDecibel < GameCaptureGlobals.MIN_VISIBLE_AUDIO_LEVEL_DB)
                newValue = progressBar.Minimum;

            // Skipping an unchanged value avoids assigning, and possibly repainting, on every
            // driver level callback.
            if (progressBar.Value == newValue)
                return;

            progressBar.Value = newValue;
        }

        /// <summary>
        /// Map the raw audio gain to the setting value.
        /// </summary>
        /// <param name="audioGain">The raw audio gain.</param>
        /// <returns>The audio gain setting.</returns>
        private long AudioGainFromSetting(double audioGain)
        {
            // Below -60 dB the slider sits at 0. From -60 to -12 dB each slider step covers 3 dB,
            // and above -12 dB each step covers 1 dB. This must stay the exact inverse of
            // AudioGainToSetting, which uses the same two constants.
            const double VALUE_LOW = -60.0;
            const double VALUE_MIDDLE = -12.0;

            double value_begin_2, value_begin_1;
            long value_end_1;

            value_begin_1 = VALUE_LOW;
            value_begin_2 = VALUE_MIDDLE;
            // Number of coarse steps plus one: |(-12 - -60) / 3| + 1 = 17, so -12 dB maps to
            // slider position 17.
            value_end_1 = (long)Math.Abs(((value_begin_2 - value_begin_1) / 3.0)) + 1;

            long result = 0;
            // Worked values: -70 dB gives 0, -60 gives 1, -59 gives 1 because the division
            // truncates, -12 gives 17, 0 gives 17 + 12 = 29, and +6 gives 35. Both branches meet
            // at 17 for -12 dB, so the curve has no jump there.
            if (audioGain < value_begin_1)
                result = 0;
            else if (audioGain <= value_begin_2)
                result = (long)((audioGain - value_begin_1) / 3.0) + 1;
            else
                result = (value_end_1 + (long)(audioGain - value_begin_2));

            return result;
        }

        /// <summary>
        /// Map the audio gain setting to the raw value.
        /// </summary>
        /// <param name="audioGain">The audio gain setting.</param>
        /// <returns>The raw audio gain.</returns>
        private double AudioGainToSetting(double audioGain)
        {
            // Inverse of AudioGainFromSetting. Both methods must use the same breakpoints, or a
            // gain stored in the settings will drift each time it is read back into the slider.
            const double VALUE_LOW = -60;
            const double VALUE_MIDDLE = -12;

            long value_begin_2, value_begin_1;
            long value_end_1;

            value_begin_1 = (long)VALUE_LOW;
            value_begin_2 = (long)VALUE_MIDDLE;
            // Same value as in AudioGainFromSetting: 17, the slider position that maps to -12 dB.
            value_end_1 = (long)Math.Abs(((value_begin_2 - value_begin_1) / 3.0)) + 1;

            double result = 0.0;
            // Worked values: 0 gives -61, which lies below the -60 floor, so "no gain" stays
            // distinguishable. 1 gives -60, 17 gives -12, and 29 gives 0. A fractional slider
            // value lands between steps, and Math.Round snaps the result to whole dB.
            if (audioGain < 1)
                result = -61.0;
            else if (audioGain <= value_end_1)
                result = value_begin_1 + (audioGain - 1) * 3.0;
            else
                result = value_begin_2 + (audioGain - value_end_1);

            return Math.Round(result);
        }

        #endregion

        /// <summary>
        /// Gets a value indicating whether the form allows fullscreen mode.
        /// </summary>
        public override bool AllowFullscreen
        {
            get
            {
                IntPtr focus = Win32.GetFocus();

                // don't allow fullscreen mode when using the tag textbox, because the next hotkey won't trigger
                if (this.textBoxTagsTitle != null && this.textBoxTagsTitle.InternalTextBox != null && focus == this.textBoxTagsTitle.InternalTextBox.Handle)
                    return false;

                if (this.textBoxTagsGame != null && this.textBoxTagsGame.InternalTextBox != null && focus == this.textBoxTagsGame.InternalTextBox.Handle)
                    return false;

                if (this.textBoxTagsDescription != null && this.textBoxTagsDescription.InternalTextBox != null && focus == this.textBoxTagsDescription.InternalTextBox.Handle)
                    return false;

                // The token field has no single inner text box, so the handle of its currently
                // active child is compared instead.
                if (this.textBoxTagsTags != null && this.textBoxTagsTags.ActiveControl != null && focus == this.textBoxTagsTags.ActiveControl.Handle)
                    return false;

                return true;
            }
        }

		/// <summary>
		/// Gets a value indicating the capture sidebar panel.
		/// </summary>
		/// <value>The capture sidebar panel.</value>
		public ScrollablePanel ScrollPanel
        {
            get { return this.scrollablePanelWidgets; }
        }

        bool canEditTags = false;

        /// <summary>
        /// Gets a value indicating whether the current user is allowed to alter tags.
        /// </summary>
        public bool CanEditTags
        {
            get { return this.canEditTags; }
        }

		/// <summary>
		/// Gets the tag text box (Game).
		/// </summary>
		/// <value>The tag text box (Game).</value>
        public AdvancedTextBox TextBoxTagsGame
        {
            get { return this.textBoxTagsGame; }
        }

		/// <summary>
		/// Gets the tag input (Title).
		/// </summary>
		/// <value>The tag input (Title).</value>
        public AdvancedTextBox TextBoxTagsTitle
        {
            get { return this.textBoxTagsTitle; }
        }

        int freeMegabytesAtWarning = -1;

        /// <summary>
        /// Gets a value indicating whether voice over monitoring is active.
        /// </summary>
        bool monitoringVoiceOverActive = true;

        /// <summary>
        /// Gets a value indicating whether voice over monitoring is active.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool MonitoringVoiceOverActive        
        {
            get { return this.monitoringVoiceOverActive; }
            set 
            {
                // Acts only on a real change. The buttons are updated first, then the setting is
                // stored, so repeated assignments of the same value do nothing.
                if (this.monitoringVoiceOverActive!=value)
                {
                    this.monitoringVoiceOverActive = value;
                    this.UpdateMonitoringButtons();
                    this.UpdateMonitoringSetting();
                }
            }
        }
        
        /// <summary>
        /// Gets a value indicating whether system sound monitoring is active.
        /// </summary>
        bool monitoringSoundCaptureActive = true;

        /// <summary>
        /// Gets a value indicating whether system sound monitoring is active.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool MonitoringSoundCaptureActive        
        {
            get { return this.monitoringSoundCaptureActive; }
            set 
            {
                // Same pattern as MonitoringVoiceOverActive: acts only on a change, buttons first,
                // then the stored setting.
                if (this.monitoringSoundCaptureActive!=value)
                {
                    this.monitoringSoundCaptureActive = value;
                    this.UpdateMonitoringButtons();
                    this.UpdateMonitoringSetting();
                }
            }
        }

        #region Fields

        /// <summary>
        /// Contains all controls.
        /// </summary>
        private IContainer components = null;
        private VideoCapture_VideoSignalState _videoSignalState = VideoCapture_VideoSignalState.Lost;
        private VideoCapture_Format _inputFormat = new VideoCapture_Format();
        private VideoCapture_Format lastVideoFormat = new VideoCapture_Format();

        /// <summary>
        /// The popover window for the Hotkey overview.
        /// </summary>
        private PopoverWindow hotkeyPopover = null;
        private List<VideoCapture_DroppedFramesInfo> _droppedFramesInfo = new List<VideoCapture_DroppedFramesInfo>();
        private int lastDroppedFrameIndex = -1;

        /// <summary>
        /// Displays the color palette for color adjustment
        /// </summary>
        private PopoverWindow colorPopover = null;

        private GameCaptureSidebarCapture.AudioLevelData audioLevelData = new GameCaptureSidebarCapture.AudioLevelData();

        /// <summary>
        /// The last audio level reported by the capture driver.
        /// </summary>
        public class AudioLevelData
        {
            public VIDEO_CAPTURE_AUDIO_LEVEL AudioLevel;
        }

        /// <summary>
        /// The timer to check for live stream status
        /// </summary>
        private Timer liveStreamTimer = null;

        /// <summary>
        /// Flag to ensure that the sidebar is initialized once only.
        /// </summary>
        private bool sidebarInitialized = false;

        /// <summary>
        /// Flag to indicate when we don't want to synchronize our video settings with other devices.
        /// In some situations, messing with video settings of other devices is harmful,
        /// e.g. adjusting the the video settings of a component device while HDMI is connected.
        /// </summary>
        private bool suppressVideoSettingsSync = false;

        /// <summary>
        /// The current aspect ratio.
        /// </summary>
        private VideoCapture_AspectRatio requestedAspectRatio = VideoCapture_AspectRatio.Format_16_9;

        /// <summary>
        /// Indicates whether we should listen to layout change events in the initialization phase.
        /// With recent changes to connecting to devices and setting up capture device,
        /// the state within this class changes very rapidly.
        /// </summary>
        private bool listenLayoutChanges = false;

        /// <summary>
        /// Flag indicating whether the quick change options were shown.
        /// </summary>
        private bool quickChangeOptionsShown = false;

        /// <summary>
        /// Flag indicating whether the sidebar was initiated.
        /// </summary>
        private bool sidebarInitiated = false;

        private float[] levelBuffer1;

        private float[] levelBuffer2;

        /// <summary>
        /// The temporary destination of the game capture plugin when recording and streaming to a head device (Ultrabooks?)
        /// </summary>
        private string pluginDestination = "";

        /// <summary>
        /// For showing the recording disk space golden bar.
        /// </summary>
        private string diskSpaceWarningPath = "";
        private string diskSpaceInfo = "";
        private List<VIDEO_CAPTURE_AUDIO_ENDPOINT> audioInputs = new List<VIDEO_CAPTURE_AUDIO_ENDPOINT>();

        /// <summary>
        /// Displays hotkeys when no layout is configured
        /// </summary>
        private PopoverWindow noLayoutHotkeyPopover = null;

        /// <summary>
        /// Sync sound source widget to capture driver device.
        /// </summary>
        private GameCaptureSoundCaptureLinker soundCaptureLinker = new GameCaptureSoundCaptureLinker();
        private static int sharedCounter;

        /// <summary>
        /// Exists in this file only for synchronizing to test data structure.
        /// </summary>
        private static bool testSyncFlag;

        /// <summary>
        /// A flag that indicates if the user keeps the UStream.TV connection information entered.
        /// </summary>       
        private bool keepUstreamConnectionInfo = false;

        /// <summary>
        /// Detects loss of Ustream connection while the user cannot change connection settings.
        /// </summary>
        private Timer ustreamConnectionTimer = null;

        /// <summary>
        /// Detects loss of Dailymotion pairing code while the user cannot change connection settings.
        /// </summary>
        private Timer dailymotionPairingTimer = null;

        /// <summary>
        /// The network session with the twitch.tv service.
        /// </summary>
        private TwitchManager twitchManager = null;

        /// <summary>
        /// The network session with a custom service.
        /// </summary>
        private CustomRtmpManager customRtmpManager = null;

        /// <summary>
        /// The network session with the Ustream.TV service.
        /// </summary>
        private UstreamManager ustreamManager = null;

        /// <summary>
        /// The network session with the Dailymotion service.
        /// </summary>
        private DailymotionManager m_DailymotionManager = null;

        /// <summary>
        /// The network session with the Facebook service.
        /// </summary>
        private FacebookStreamingManager facebookStreamingManager = null;

        /// <summary>
        /// The network session with the Restream.io service.
        /// </summary>
        private RestreamIoManager restreamIoManager = null;

        private StringDelegate m_AccessTokenValidatedDelegate = null;

        /// <summary>
        /// Indicates whether to keep the YouTube Streaming streaming session.
        /// </summary>
        private bool keepYouTubeStreamingSession = false;

        private bool youTubeStreamingFlag = false;
        private List<YouTubeVideoCategory> m_YouTubeVideoCategories = new List<YouTubeVideoCategory>();
        private List<YouTubeVideoCategory> youTubeStreamingCategories = new List<YouTubeVideoCategory>();

        private bool optionFlag1 = false;
        private bool optionFlag2 = false;
        private bool optionFlag3 = false;

        /// <summary>
        /// Detects user camera device change.
        /// </summary>
        private bool cameraDeviceChanged = false;
        private bool cameraOptionFlag = false;

        private PopoverWindow popoverWindow2 = null;
        private PopoverWindow popoverWindow3 = null;
        private Image previewImage = null;

        private IImageComboBox m_popoverComboBox = new wpfImageComboBox();
        private object ServerLock = new Object();

        private YouTubeStreamingManager YouTubeManagerVar = null;

        private bool ignoreTagChanges = false;
        private PopoverWindow popoverTags = null;
        private int previousSpeed = -1;
        private string streamingAccessToken = null;
        private string m_FacebookDestinationId = "";
        private int m_FacebookMaximumDurationSeconds = 0;
        private IImageComboBox toolStripSelectAudioFormat = new wpfImageComboBox();
        private bool tagControlsEnabled = true;
        private bool capture_device = false;
        private bool releaseDeviceBeforeSelect = false;
        private bool deviceSwitchPending = false;
        private bool suppressUpdateDeviceSelection = false;
        private bool _p2p4kMode = false;
        private bool _windows10PowerModeChanging = false;
        private VideoCapture_Format _outputFormat = new VideoCapture_Format();
        private int _averageFrameRate = -1;
        private PopoverDeviceInfoData _popoverDeviceInfoData = new PopoverDeviceInfoData();
        private PopoverWindow _popoverDeviceInfo = null;
        private PopoverWindow _popoverLowFpsWarning = null;
        private PopoverWindow popoverLiveCommentarySettings = null;
        private PopoverWindow m_popoverStreamingSettings = null;
        private PopoverWindow S_popoverStreamingAccount = null;
        private System.Windows.Forms.Timer timerStatisticsOverlay = null;
        private System.Windows.Forms.Timer S_timerStreamingSetBitrate = null;
        private System.Windows.Forms.Timer S_timerStreamingServerTooltip = null;
        private object selectAudioFormatMethodLockObject = new object();

        private bool dubbingInitializing = false;
        private bool ignoreDubbingInputSelection = false;
        private bool canLiveComment = false;
        // one slot per mixer track of the level message (0 to 6)
        private float[] dubbingAudioPeakDbLeft = Enumerable.Repeat(float.NegativeInfinity, (int)Api.VIDEO_CAPTURE_MIXER_TRACK.VIDEO_CAPTURE_MIXER_NUM_TRACKS).ToArray();
        private float[] dubbingAudioPeakDbRight = Enumerable.Repeat(float.NegativeInfinity, (int)Api.VIDEO_CAPTURE_MIXER_TRACK.VIDEO_CAPTURE_MIXER_NUM_TRACKS).ToArray();
        private string audioInputName = "";
        private string virtualAudioDeviceId = "";
        private string soundCaptureAudioInput = "";

        private static int ConnectionCheckTimeout;
        private static bool s_bCachingStreamingServers;
        private static bool s_bIsClosingApp = false;
        private static Image sImageLogoStreamingRtmp = null;
        private bool canStream = false;
        private bool canSelectStreamingAccount = false;
        private bool canSelectStreamingServer = false;
        private bool canSetStreamingBitrate = false;
        private bool canOpenStreamingSettings = false;
        private bool streamAccountEnabled = false;
        private bool streamServerEnabled = false;
        private bool streamButtonEnabled = false;
        private bool streamingChannelEnabled = false;
        private bool streamParametersLightButtonEnabled = false;
        private bool twitchStreamComboBoxInside = false;
        private bool m_bTrackbarStreamingBitrateCallingValueChanged = false;
        private bool m_UpdateStreamingServers = false;
        private bool updatingStreamingServers = false;
        private StringDelegate m_UpdateStreamingChannelDelegate = null;
        private List<YouTubeVideoCategory> m_DailymotionVideoCategories = new List<YouTubeVideoCategory>();
        private List<StreamingServer> twitchStreamingServers = new List<StreamingServer>();
        private List<StreamingServer> twitchStreamingServers_beta = new List<StreamingServer>();
        private List<StreamingServer> twitchStreamingServers_alpha = new List<StreamingServer>();
        private List<StreamingServer> twitchStreamingServers_test = new List<StreamingServer>();
        private List<StreamingServer> m_StreamingServers_twitch = new List<StreamingServer>();
        private List<StreamingServer> m_StreamingServers_restream = new List<StreamingServer>();
        private List<StreamingServer> m_StreamingServers_open_relay = new List<StreamingServer>();
        private List<StreamingServer> m_StreamingServers_custom = new List<StreamingServer>();

        /// <summary>
        /// The input, output and audio texts shown in the device info popover.
        /// </summary>
        private class PopoverDeviceInfoData
        {
            public string Input = "";
            public string Output = "";
            public string Audio = "";

            public void Reset()
            {
                Input = "";
                Output = "";
                Audio = "";
            }
        }

        #endregion

        #region Constructor and Destructor

        /// <summary>
        /// Initializes a new instance of the GameCaptureSidebarCapture class.
        /// </summary>
        public GameCaptureSidebarCapture()
        {
            // When no capture API exists, the constructor leaves before InitializeComponent. In
            // that case every control field stays null, which is why the audio methods check their
            // controls for null.
            if (Game.VideoCaptureApi == null)
            {
                return;
            }

            Game.VideoCaptureApi.TraceIn( "GameCaptureSidebarCapture::.ctor", "GameCaptureSidebarCapture::.ctor" );

            Game.VideoCaptureApi.TraceLine( TraceLevel.Info, "GameCaptureSidebarCapture::.ctor: About to call InitializeComponent()" );
            // Initialize designer code.
            this.InitializeComponent();
            // update the Control colors any time we initialize the sidebar:
            GameCaptureFormMain.UpdateControlColors(this);   // because we create these things after we draw the UI

            if (Game.Appearance != null)
            {
                this.BackColor = Game.Appearance.Application_BackColor;
                this.labelDeviceName.ForeColor = Game.Appearance.SidebarCapture_LabelDeviceNameTextColor_Active;
                this.labelDeviceStatus.ForeColor = Game.Appearance.SidebarCapture_LabelDeviceNameTextColor_Active;
            }
            Game.VideoCaptureApi.TraceLine( TraceLevel.Info, "GameCaptureSidebarCapture::.ctor: Returned from InitializeComponent()" );

            // Localize controls.
            Loc.LocalizeControls(this);

            // Configure all label texts that are too long to be configured in the designer.
            this.cursorCollapseControl4.Title = Loc.GetString("txt_record_settings");

            // RTL fixes.
            if (Loc.IsRightToLeftText)
            {
                this.RightToLeft = RightToLeft.Yes;
                // In right-to-left mode these two buttons are moved to a fixed left offset of 15
                // pixels.
                this.audioControlButtonMute.Left = 15;
                this.imageButton25.Left = 15;
            }

            this.levelBuffer1 = new float[7];
            this.levelBuffer2 = new float[7];

            // When skin is applied, VU meter model is apply ant it's control height is 82;
            // This unnecessarily pushed apart hotkeys. To prevent this, adjust stream panel,
            // height to match the offset created by VU meter.
            int deltaVUmeterHeight = panelContainerToPopulate.Height - this.labelTitlePanelLayout1.Height - 6;

            // Collapse/Expand controls in sidebar, can cause become VU Meters control to expand.
            // because of this we need dynamically push Hotkeys panel down
            if (deltaVUmeterHeight > 0)
            {
                this.streamPanel1.Size = new Size(this.streamPanel1.Width, this.streamPanel1.Height - deltaVUmeterHeight);
                if (this.trackBarDubbingGain != null)
                {
                    int top = this.trackBarDubbingGain.Top;
                    // The dubbing slider moves up by half the delta, rounded. For example, a delta
                    // of 5 moves it up by 3 pixels.
                    this.trackBarDubbingGain.Location = new Point(this.trackBarDubbingGain.Left, top - (int)(deltaVUmeterHeight / 2.0 + 0.5));
                    if (this.imageButton24 != null)
                        this.imageButton24.Location = new Point(this.imageButton24.Left, this.imageButton24.Top - (top - this.trackBarDubbingGain.Top));
                    if (this.rigidLabel6 != null)
                        this.rigidLabel6.Location = new Point(this.rigidLabel6.Left, this.rigidLabel6.Top - (top - this.trackBarDubbingGain.Top));
                    if (this.audioControlButtonMute != null)
                        this.audioControlButtonMute.Location = new Point(this.audioControlButtonMute.Left, this.audioControlButtonMute.Top - (top - this.trackBarDubbingGain.Top));
                }
                if (this.imageButton9 != null)
                    this.imageButton9.Location = new Point(this.imageButton9.Left, this.imageButton9.Top - deltaVUmeterHeight);
            }

            float labelTextFontForAudioLevel = 20.0f;
            if (Game.CustomFontFamily != null)
            {
                // The size is in pixels, so the center text keeps the same size regardless of the
                // DPI point scaling.
                this.trackBarVAGain.CenterDisplayFont = new Font(Game.CustomFontFamily, labelTextFontForAudioLevel, FontStyle.Regular, GraphicsUnit.Pixel);
                this.trackBarAudioGain.CenterDisplayFont = new Font(Game.CustomFontFamily, labelTextFontForAudioLevel, FontStyle.Regular, GraphicsUnit.Pixel);
                this.trackBarDubbingGain.CenterDisplayFont = new Font(Game.CustomFontFamily, labelTextFontForAudioLevel, FontStyle.Regular, GraphicsUnit.Pixel);
                this.trackBarVAGain.CenterDisplayFont = new Font(Game.CustomFontFamily, labelTextFontForAudioLevel, FontStyle.Regular, GraphicsUnit.Pixel);
            }
			
            // listen to state changes
            Game.CaptureStateManager.StateChanged += new StateChangedDelegate(this.StateCapture_StateChanged);

            Game.VideoCaptureApi.TraceOut( "GameCaptureSidebarCapture::.ctor", "GameCaptureSidebarCapture::.ctor" );
        }

        #endregion
    }
}
