/*
 * Runs the capture sidebar's video preview and its live-commentary (dubbing) audio controls. The
 * preview side builds format text, picks the preview aspect ratio from cropping, passes cropping
 * to the preview, asks for snapshots and drives the statistics overlay timer. The dubbing side
 * sets up the gain sliders, ducking and game-audio buttons, and reacts to capture API events.
 * Those event handlers move their work onto the control's thread with BeginInvoke. The device list
 * requested in InitControls_Dubbing reaches the combo box only through the DubbingGetDevices
 * handler that InitApi_Dubbing subscribes. The dubbingInitializing and ignoreDubbingInputSelection
 * flags keep control events from writing settings while the code itself is filling the controls.
 */
namespace GameCapture.GameCaptureUI
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using Obvoto.BaseClasses;
    using Obvoto.BaseClasses.UI;
    using Obvoto.BaseClasses.Localization;
    using GameCapture;
    using Obvoto.VideoCapture;
    using static Obvoto.VideoCapture.Api;
    using GameCapture.Controls.WPF;

    using WF = System.Windows.Forms;

    public partial class GameCaptureSidebarCapture : GameCaptureSidebarBase
    {
        #region GameCaptureSidebarBase

        /// <summary>
        /// Builds a text such as "1920x1080 60 fps Progressive". With output set, two more lines
        /// give the bitrate and the estimated gigabytes per hour. The frame-rate part is left empty
        /// when frameRate is zero or below, which leaves two spaces between size and scan type.
        /// </summary>
        public string GetFormatString(VideoCapture_Format format, bool output)
        {
            string formatString = "";
            string frameRateString = "";

            if (format.frameRate > 0)
            {
                // Tells whole rates from fractional ones by their hundredths. 60 gives 6000 % 100
                // == 0 and prints "60 fps", while 59.94 gives 5994 % 100 == 94 and prints "59.94
                // fps".
                if (format.frameRate * 100 % 100 == 0)
                    frameRateString = string.Format("{0:0} fps", format.frameRate);
                else
                    frameRateString = string.Format("{0:0.00} fps", format.frameRate);
            }

            formatString = format.videoWidth + "x" + format.videoHeight;
            formatString += " " + frameRateString;
            formatString += " " + (format.isInterlaced ? "Interlaced" : "Progressive");

            if (output)
            {
                // Kbps divided by 1000 gives Mbit/s, so 8000 kbps shows as "8.0 Mbit/s".
                formatString += string.Format("\n{0:0.0} Mbit/s", (format.videoBitrateKbps / 1000.0));

                // Video plus audio kbps, times 3600 seconds, divided by 8 bits per byte and by
                // 1000 twice, gives gigabytes per hour. For 8000 + 192 kbps that is 8192 * 3600 /
                // 8 / 1,000,000 = 3.69 GB per hour.
                double sizeGBperHour = (format.videoBitrateKbps + format.audioBitrateKbps) * 60.0 * 60.0 / 8.0 / 1000.0 / 1000.0;
                string sizeString = string.Format(Loc.GetString("GBPerHour"), sizeGBperHour);

                formatString += string.Format("\n{0}", sizeString);
            }

            return formatString;
        }

        /// <summary>
        /// Picks the preview's aspect ratio. For game, desktop and other inputs with cropping on,
        /// the ratio left after cropping is snapped to 4:3 or 16:9. Every other case uses the
        /// requested ratio as it is. The requested ratio is always stored in requestedAspectRatio, so UpdateCropping
        /// can work it out again later.
        /// </summary>
        private void SetVideoPanelAspectRatio(VideoCapture_AspectRatio aspectRatio)
        {
            // Returning here skips the store into requestedAspectRatio at the end, so a call made
            // before the video window exists is not remembered.
            if (VideoWindow == null) return;

            if (Game.Settings.CurrentDeviceInput == GameCapture_DeviceInput.PC || Game.Settings.CurrentDeviceInput == GameCapture_DeviceInput.Other)
            {
                if (Game.Settings.CurrentCropping != GameCapture_Cropping.None)
                {
                    double horizontalCroppingPercent = 0;
                    double verticalCroppingPercent = 0;

                    // The requested ratio is used as a 16:9 or 4:3 frame of unit sizes, so that
                    // the cropping percentages can be applied to its sides.
                    int unCroppedWidth = 16;
                    int unCroppedHeight = 9;

                    if (aspectRatio == VideoCapture_AspectRatio.Format_4_3)
                    {
                        unCroppedWidth = 4;
                        unCroppedHeight = 3;
                    }

                    Game.Settings.GetCroppingValues(out horizontalCroppingPercent, out verticalCroppingPercent);

                    // Each side keeps the share that is not cropped. From 16:9, a 25% horizontal
                    // crop leaves 12 by 9, which is 1.33 and snaps to 4:3. From 4:3, a 25%
                    // vertical crop leaves 4 by 2.25, which is 1.78 and snaps to 16:9.
                    double width = unCroppedWidth * (1.0 - horizontalCroppingPercent / 100.0);
                    double height = unCroppedHeight * (1.0 - verticalCroppingPercent / 100.0);
                    double croppedAspectRatio = width / height;

                    // Calculating with floating point precision is risky
                    // Allow for some tolerance
                    if (croppedAspectRatio >= 1.2 && croppedAspectRatio <= 1.5)
                        VideoWindow.AspectRatio = VideoCapture_AspectRatio.Format_4_3;
                    else if (croppedAspectRatio >= 1.6 && croppedAspectRatio <= 1.9)
                        VideoWindow.AspectRatio = VideoCapture_AspectRatio.Format_16_9;
                    else
                        VideoWindow.AspectRatio = aspectRatio;
                }
                else
                {
                    VideoWindow.AspectRatio = aspectRatio;
                }
            }
            else
            {
                VideoWindow.AspectRatio = aspectRatio;
            }

            requestedAspectRatio = aspectRatio;
        }

        /// <summary>
        /// Call this after the cropping settings change. It first works the aspect ratio out again
        /// from the stored request, then hands the same percentages to the preview so the panel
        /// shape and the cropped image agree.
        /// </summary>
        public void UpdateCropping()
        {
            SetVideoPanelAspectRatio(requestedAspectRatio);

            if (Game.Settings != null)
            {
                double horizontalCroppingPercent = 0;
                double verticalCroppingPercent = 0;
                Game.Settings.GetCroppingValues(out horizontalCroppingPercent, out verticalCroppingPercent);

                Game.VideoCaptureApi.Preview_SetCropping(horizontalCroppingPercent, verticalCroppingPercent);
            }
        }

        /// <summary>
        /// Returns true only to say the snapshot request was sent, which happens only while the
        /// preview is running. Otherwise nothing is asked of the API and false is returned.
        /// </summary>
        protected override bool RequestSnapshot(bool withOverlays, bool withBrowserOverlays)
        {
            if (Game.CaptureStateManager.HasState(StateCapture.PreviewRunning))
            {
                Game.VideoCaptureApi.Preview_GetSnapshot(withOverlays, withBrowserOverlays);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Shows the overlay only when every guard passes: the feature is on, the capture sidebar
        /// is active, the preview runs with video present and is not disabled, overlay editing is
        /// off, and the control bar is live.
        /// </summary>
        public void ShowInstantGameviewOverlay()
        {
            if (VideoWindow == null) return;
            if (Game.VideoCaptureApi == null) return;
            if (Game.Settings == null) return;
            if (Game.UiManager == null) return;
            if (Game.UiManager.ControlBar == null) return;

            if (!Game.Settings.Application_EnableInstantGameviewOverlay) return;
            if (!Game.UiManager.MainForm.CaptureSidebarActive) return;
            if (Game.CaptureStateManager.HasState(StateCapture.PreviewDisabled)) return;
            if (!Game.CaptureStateManager.HasState(StateCapture.PreviewRunning)) return;
            if (!Game.CaptureStateManager.HasState(StateCapture.VideoPresent)) return;
            if (Game.CaptureStateManager.HasState(StateCapture.OverlayEditMode)) return;

            if (!Game.UiManager.ControlBar.IsLive) return;

            // Any positive device delay stops the overlay, so it appears only when the device
            // reports a delay of zero or less.
            int delayMs = Game.VideoCaptureApi.Device_GetDelayMs(Game.Settings.CurrentDeviceIndex, false);
            if (delayMs > 0) return;

            VideoWindow.ShowInstantGameviewOverlay();
        }

        /// <summary>
        /// Turning on sets a 1 ms interval so the first tick, and with it the first statistics
        /// request, comes at once. The tick handler then slows the timer to one second. The timer
        /// is only restarted when its state differs from the one asked for, but the overlay's
        /// visibility is set on every call.
        /// </summary>
        public void EnableStatisticsOverlay(bool enable)
        {
            if (timerStatisticsOverlay == null)
                return;

            if (timerStatisticsOverlay.Enabled != enable)
            {
                timerStatisticsOverlay.Stop();

                if (enable)
                {
                    timerStatisticsOverlay.Interval = 1;
                    timerStatisticsOverlay.Start();
                }
            }
            
            if (Game.UiManager != null && Game.UiManager.VideoWindowCapture != null && Game.UiManager.VideoWindowCapture.StatisticsOverlay != null)
            {
                Game.UiManager.VideoWindowCapture.StatisticsOverlay.Visible = enable;
            }
        }

        private void timerStatisticsOverlay_Tick(object sender, EventArgs e)
        {
            // The first tick after EnableStatisticsOverlay(true) runs after 1 ms. From then on,
            // statistics are requested once a second.
            timerStatisticsOverlay.Interval = 1000;
            Game.VideoCaptureApi.Device_GetStatistics();
        }

        #endregion GameCaptureSidebarBase

        #region Dubbing

        /// <summary>
        /// Read-only views onto the dubbing state that this class keeps up to date. The peak arrays
        /// are replaced, not cleared, when dubbing stops, so readers should fetch them again
        /// instead of holding on to them.
        /// </summary>
        public bool CanLiveComment { get { return canLiveComment; } }
        public float[] DubbingAudioPeakDb_left { get { return dubbingAudioPeakDbLeft; } }
        public float[] DubbingAudioPeakDb_right { get { return dubbingAudioPeakDbRight; } }
        public string AudioInputName { get { return audioInputName; } }
        public List<VIDEO_CAPTURE_AUDIO_ENDPOINT> AudioInputs { get { return audioInputs; } }
        /// <summary>
        /// Counts as low latency when the current device reports a delay under 60 ms. The value is
        /// read from the API on each access.
        /// </summary>
        public bool LowLatencyDubbing { get { return (Game.VideoCaptureApi.Device_GetDelayMs(Game.Settings.CurrentDeviceIndex, false)) < 60; } }

        /// <summary>
        /// Sets up the dubbing widgets. It returns early, leaving the sound capture linker
        /// unstarted, if any of the four checked controls is missing.
        /// </summary>
        public void InitControls_Dubbing()
        {
            if (trackBarDubbingGain == null) return;
            if (buttonDubbingDucking == null) return;
            if (buttonCaptureVirtualAudio == null) return;
            if (widgetDubbing == null) return;

            // Only sends the request. The list comes back through Api_DubbingGetDevices, which
            // fills the combo box and restores the stored device and its gain.
            Game.VideoCaptureApi.Dubbing_GetDevices();

            // Every level meter gets the same maximum: the transformed minimum visible level,
            // negated, plus one, truncated to an int and then multiplied by 100.
            this.progressBarDubbingLevel.Maximum = 100 * (int)(-GameCaptureGlobals.TransformFromDecibel(GameCaptureGlobals.MIN_VISIBLE_AUDIO_LEVEL_DB) + 1);
            this.progressBarVirtualAudioLevel.Maximum = 100 * (int)(-GameCaptureGlobals.TransformFromDecibel(GameCaptureGlobals.MIN_VISIBLE_AUDIO_LEVEL_DB) + 1);
            this.progressBarDubbingMeter.Maximum = 100 * (int)(-GameCaptureGlobals.TransformFromDecibel(GameCaptureGlobals.MIN_VISIBLE_AUDIO_LEVEL_DB) + 1);
            this.progressBarVirtualAudioLeft.Maximum = 100 * (int)(-GameCaptureGlobals.TransformFromDecibel(GameCaptureGlobals.MIN_VISIBLE_AUDIO_LEVEL_DB) + 1);
            this.progressBarVirtualAudioRight.Maximum = 100 * (int)(-GameCaptureGlobals.TransformFromDecibel(GameCaptureGlobals.MIN_VISIBLE_AUDIO_LEVEL_DB) + 1);
            panelDubbing.Size = new Size(panelDubbing.Width, 158);

            // When the sound capture linker is not running, the panels are built for mode none
            // whatever mode is selected in it.
            Obvoto.BaseClasses.GameCaptureSoundCaptureLinker.SoundCaptureMode soundCaptureMode = (soundCaptureLinker.SoundCaptureIsRunning) ? soundCaptureLinker.SelectedMode : Obvoto.BaseClasses.GameCaptureSoundCaptureLinker.SoundCaptureMode.none;

            UpdateSoundCapturePanel(soundCaptureMode);
            UpdateAudioOutput(soundCaptureMode);

            // no value change while init
            dubbingInitializing = true;

            if (Game.Settings != null)
            {
                AppSettings_AudioDubbing audioDubbingSettings = new AppSettings_AudioDubbing();

                // Gain is set in whole decibels from -20 to +20 with 0 as the default. Setting
                // these while dubbingInitializing is true keeps the ValueChanged handlers from
                // writing a gain back into the settings.
                trackBarDubbingGain.Minimum = -20;
                trackBarDubbingGain.Maximum = 20;
                trackBarDubbingGain.DefaultValue = 0;

                UpdateDubbingGain();
                UpdateControls_Dubbing();
            }

            // value change ready
            dubbingInitializing = false;


            Game.VideoCaptureApi.TraceLine(TraceLevel.Info, "Dubbing inited");

            Game.ToolTips.SetToolTip(buttonDubbingDucking, Loc.GetString("#Tooltip_Dubbing_Ducking"));
            Game.ToolTips.SetToolTip(labelDubbingDucking, Loc.GetString("#Tooltip_Dubbing_Ducking"));
            Game.ToolTips.SetToolTip(buttonCaptureVirtualAudio, Loc.GetString("#Tooltip_Dubbing_AddGameAudio"));
            Game.ToolTips.SetToolTip(labelCaptureVirtualAudio, Loc.GetString("#Tooltip_Dubbing_AddGameAudio"));
            Game.ToolTips.SetToolTip(buttonVirtualAudioSettings, Loc.GetString("#Tooltip_Dubbing_AddGameAudio_Settings"));
            Game.ToolTips.SetToolTip(buttonLiveCommentarySettings, Loc.GetString("#Tooltip_Dubbing_Settings"));

            // soundCaptureLinker must be subscribed before Start, so setting changes raised while it starts are
            // not missed.
            soundCaptureAudioInput = soundCaptureLinker.SelectedAudioInput;

            soundCaptureLinker.SettingsChanged += new EventHandler(gcLinkerSettingsChanged);
            soundCaptureLinker.Start();
        }

        private void ReleaseControls_Dubbing()
        {
            if (trackBarDubbingGain == null) return;
            if (buttonDubbingDucking == null) return;

            // Mirrors InitControls_Dubbing, and returns early under the same first two control
            // checks. Removing an equal new delegate detaches the handler added there, because
            // delegates for the same method and target compare equal.
            soundCaptureLinker.SettingsChanged -= new EventHandler(gcLinkerSettingsChanged);
            soundCaptureLinker.Stop();
        }

        /// <summary>
        /// Both DubbingStarted and DubbingStopped get two handlers each: one here for state and
        /// logging, and one for the per-device controls. ReleaseApi_Dubbing must remove exactly the
        /// same set.
        /// </summary>
        private void InitApi_Dubbing()
        {
            Game.VideoCaptureApi.DubbingStarted += new VideoCaptureApiEx.DubbingResponse_Delegate(Api_DubbingStarted);
            Game.VideoCaptureApi.DubbingStopped += new VideoCaptureApiEx.DubbingResponse_Delegate(Api_DubbingStopped);
            Game.VideoCaptureApi.DubbingStarted += new VideoCaptureApiEx.DubbingResponse_Delegate(Device_AudioDubbingStarted);
            Game.VideoCaptureApi.DubbingStopped += new VideoCaptureApiEx.DubbingResponse_Delegate(Device_AudioDubbingStopped);
            Game.VideoCaptureApi.DubbingLevel += new VideoCaptureApiEx.AudioLevel_Delegate(Api_DubbingLevel);

            Game.VideoCaptureApi.DubbingDeviceAdded += new VoidDelegate(Api_DubbingDeviceAdded);
            Game.VideoCaptureApi.DubbingDeviceRemoved += new VoidDelegate(Api_DubbingDeviceRemoved);
            Game.VideoCaptureApi.DubbingGetDevices += new VideoCaptureApiEx.DubbingGetDevices_Delegate(Api_DubbingGetDevices);
        }

        private void ReleaseApi_Dubbing()
        {
            Game.VideoCaptureApi.DubbingStarted -= new VideoCaptureApiEx.DubbingResponse_Delegate(Api_DubbingStarted);
            Game.VideoCaptureApi.DubbingStopped -= new VideoCaptureApiEx.DubbingResponse_Delegate(Api_DubbingStopped);
            Game.VideoCaptureApi.DubbingStarted -= new VideoCaptureApiEx.DubbingResponse_Delegate(Device_AudioDubbingStarted);
            Game.VideoCaptureApi.DubbingStopped -= new VideoCaptureApiEx.DubbingResponse_Delegate(Device_AudioDubbingStopped);
            Game.VideoCaptureApi.DubbingLevel -= new VideoCaptureApiEx.AudioLevel_Delegate(Api_DubbingLevel);

            Game.VideoCaptureApi.DubbingDeviceAdded -= new VoidDelegate(Api_DubbingDeviceAdded);
            Game.VideoCaptureApi.DubbingDeviceRemoved -= new VoidDelegate(Api_DubbingDeviceRemoved);
            Game.VideoCaptureApi.DubbingGetDevices -= new VideoCaptureApiEx.DubbingGetDevices_Delegate(Api_DubbingGetDevices);
        }

        /// <summary>
        /// The visible item text and the device id are passed on, so the name shown to the user and
        /// the stored id come from the same entry.
        /// </summary>
        private void comboBoxDubbingAudioInput_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (dubbingInitializing) return;
            // ignoreDubbingInputSelection is set while the device list is rebuilt, so filling the combo box does not
            // switch the input.
            if (ignoreDubbingInputSelection) return;
            if (comboBoxDubbingAudioInput.SelectedItem == null) return;

            ComboBoxDubbingItem dubbingItem = comboBoxDubbingAudioInput.SelectedItem as ComboBoxDubbingItem;
            if (dubbingItem == null) return;

            SetDubbingAudioInput(dubbingItem.ToString(), dubbingItem.device.Id, false);
        }

        /// <summary>
        /// Stores the slider value as the gain of the selected commentary device, keyed by its id,
        /// and then updates the commentary mixer track. With no device selected nothing is stored,
        /// but the track is still updated.
        /// </summary>
        public void trackBarDubbing_ValueChanged(object sender, EventArgs e)
        {
            if (dubbingInitializing) return;

            if (Game.Settings != null)
            {
                if (!string.IsNullOrEmpty(Game.Settings.AudioDubbing_SelectedDeviceId))
                    Game.Settings.SetAudioDubbing_InputGainDb(Game.Settings.AudioDubbing_SelectedDeviceId, (int)trackBarDubbingGain.Value);
            }

            UpdateControls_Dubbing();
            UpdateMixingTrack(VIDEO_CAPTURE_MIXER_TRACK.COMMENTARY, false);
        }

        /// <summary>
        /// Same as the commentary slider, but keyed by virtualAudioDeviceId. That id is only known
        /// after a device list containing the virtual audio device has arrived.
        /// </summary>
        public void trackBarSoundCaptureGain_ValueChanged(object sender, EventArgs e)
        {
            if (dubbingInitializing) return;

            if (Game.Settings != null)
            {
                if (!string.IsNullOrEmpty(virtualAudioDeviceId))
                    Game.Settings.SetAudioDubbing_InputGainDb(virtualAudioDeviceId, (int)trackBarVAGain.Value);
            }

            UpdateControls_Dubbing();
            UpdateMixingTrack(VIDEO_CAPTURE_MIXER_TRACK.SOUND_CAPTURE, false);
        }

        public void buttonDubbingDucking_MouseClick(object sender, WF.MouseEventArgs e)
        {
            if (dubbingInitializing) return;

            if (e.Button != WF.MouseButtons.Left) return;
            if (buttonDubbingDucking == null) return;
            if (!(buttonDubbingDucking.Enabled == true)) return;
            if (Game.Settings == null) return;

            // Ducking is a plain toggle of the setting. The controls are refreshed right away to
            // show the new state.
            Game.Settings.AudioDubbing_EnableDucking = !(Game.Settings.AudioDubbing_EnableDucking);
            UpdateControls_Dubbing();

            // While dubbing runs, the commentary track is started again so that it is run with the
            // new ducking setting. When dubbing is off, the setting is simply used the next time
            // it starts.
            if (Game.CaptureStateManager.HasState(StateCapture.Dubbing))
                StartMixingTrack(VIDEO_CAPTURE_MIXER_TRACK.COMMENTARY, false, "");
        }

        private void labelDubbingDucking_MouseClick(object sender, WF.MouseEventArgs e)
        {
            buttonDubbingDucking_MouseClick(sender, e);
        }

        private void buttonCaptureVirtualAudio_MouseClick(object sender, WF.MouseEventArgs e)
        {
            if (dubbingInitializing) return;

            if (e.Button != WF.MouseButtons.Left) return;
            if (buttonCaptureVirtualAudio == null) return;
            if (!(buttonCaptureVirtualAudio.Enabled == true)) return;
            if (Game.Settings == null) return;

            string reason = "#Mixer_SoundEnabled_Off_Toggled";

            // The stored setting decides the direction, so each click starts or stops the sound
            // capture track. Both directions pass the same reason key.
            if (Game.Settings.AudioDubbing_CaptureVirtualAudioDriver)
                StopMixingTrack(VIDEO_CAPTURE_MIXER_TRACK.SOUND_CAPTURE, true, reason);
            else
                StartMixingTrack(VIDEO_CAPTURE_MIXER_TRACK.SOUND_CAPTURE, true, reason);
        }

        private void buttonVirtualAudioSettings_MouseClick(object sender, WF.MouseEventArgs e)
        {
            // A new linker instance is made here only to read the folder of its executable, and
            // the tray app file name is joined to that folder.
            Obvoto.BaseClasses.GameCaptureSoundCaptureLinker gcLinker = new Obvoto.BaseClasses.GameCaptureSoundCaptureLinker();
            string gcLinkerExePath = gcLinker.ExePath;
            string soundCaptureTrayApp_Path = Path.Combine(gcLinkerExePath, GameCaptureGlobals.SOUND_CAPTURE_TRAY_APP_FILENAME);

            if (!string.IsNullOrEmpty(soundCaptureTrayApp_Path))
            {
                Process process = null;
                try
                {
                    // Failing to start the tray app is only logged. The statistics call below runs
                    // in either case.
                    process = Process.Start(soundCaptureTrayApp_Path);
                } catch (Exception ex)
                {
                    Obvoto.BaseClasses.Log.Instance.TraceLine(TraceLevel.Error, ex.Message);
                }
            }

            // log
            if (Game.UserStatistics != null)
            {
                Game.UserStatistics.LogPageSoundCaptureControlPanel();
            }
        }

        private void labelCaptureVirtualAudio_MouseClick(object sender, WF.MouseEventArgs e)
        {
            buttonCaptureVirtualAudio_MouseClick(sender, e);
        }

        private void buttonLiveCommentarySettings_MouseClick(object sender, WF.MouseEventArgs e)
        {
            if (e.Button != WF.MouseButtons.Left) return;
            if (buttonLiveCommentarySettings == null) return;
            if (buttonLiveCommentarySettings.Parent == null) return;
            // Only one settings popover at a time; popoverLiveCommentarySettings is cleared again when it closes.
            if (popoverLiveCommentarySettings != null) return;

            // Holding Ctrl while clicking opens the settings with useLocalControl set.
            bool useLocalControl = (WF.Control.ModifierKeys == WF.Keys.Control);

            PopoverLiveCommentarySettings settings =
                new PopoverLiveCommentarySettings(useLocalControl, this.LowLatencyDubbing);

            // While the popover is open, the sidebar does not hide itself and fullscreen is
            // blocked. The close handler turns both back on.
            Game.UiManager.AutoHideSidebar = false;
            popoverLiveCommentarySettings = new PopoverWindow(settings, new EventHandler(popoverLiveCommentarySettings_PopoverClosed));
            MainForm.AllowFullscreen = false;

            popoverLiveCommentarySettings.Show(buttonLiveCommentarySettings, null);
        }

        private void popoverLiveCommentarySettings_PopoverClosed(object sender, EventArgs e)
        {
            // The close handler acts only when the sender is exactly the commentary settings
            // popover; for any other sender popoverLiveCommentarySettings and fullscreen stay as they are.
            if (sender.GetType() != typeof(GameCapture.Controls.WPF.PopoverLiveCommentarySettings)) return;
            {
                popoverLiveCommentarySettings = null;
                MainForm.AllowFullscreen = true;
            }

            // This line is reached only after the type check above has passed, so an unmatched
            // sender also leaves sidebar auto-hide switched off.
            Game.UiManager.AutoHideSidebar = true;
        }

        /// <summary>
        /// Collapsing or expanding either panel changes which controls are shown, so both handlers
        /// just refresh the dubbing controls.
        /// </summary>
        private void widgetPanelDubbing_OnCollapsed(object sender, EventArgs e)
        {
            UpdateControls_Dubbing();
        }

        private void widgetPanelVirtualAudio_OnCollapsed(object sender, EventArgs e)
        {
            UpdateControls_Dubbing();
        }

        private void buttonDubbingInfo_MouseClick(object sender, WF.MouseEventArgs e)
        {
            if (e.Button != WF.MouseButtons.Left) return;

            // The help page is chosen by topic and by the current UI language code.
            Game.OpenHelpUrl(HelpLinkType.LiveCommentary, Loc.GetLanguageCode());
        }

        private void buttonVirtualAudioInfo_MouseClick(object sender, WF.MouseEventArgs e)
        {
            if (e.Button != WF.MouseButtons.Left) return;

            Game.OpenHelpUrl(HelpLinkType.VirtualAudio, Loc.GetLanguageCode());
        }

        #region API

        private void Api_DubbingStarted(VIDEO_CAPTURE_DUBBING_RESPONSE dubbingResponse)
        {
            // API events may arrive off the UI thread, so the work is queued onto the control's
            // thread with BeginInvoke before it touches state or controls.
            this.BeginInvoke(new WF.MethodInvoker(() =>
            {
                switch (dubbingResponse.Success)
                {
                    case true:
                        Game.VideoCaptureApi.TraceLine(TraceLevel.Info, "Dubbing started");

                        // Responses come per mixer track. Only the DUBBING track sets the Dubbing
                        // capture state, while successes for other tracks are just logged.
                        if (Game.CaptureStateManager != null && dubbingResponse.TrackId == VIDEO_CAPTURE_MIXER_TRACK.DUBBING)
                        {
                            Game.CaptureStateManager.SetState(StateCapture.Dubbing, true, false);
                        }

                        break;
                    default:
                        Game.VideoCaptureApi.TraceLine(TraceLevel.Error, "Dubbing error: " + dubbingResponse.TrackId);
                        break;
                }
            }));
        }

        private void Api_DubbingStopped(VIDEO_CAPTURE_DUBBING_RESPONSE dubbingResponse)
        {
            this.BeginInvoke(new WF.MethodInvoker(() =>
            {
                switch (dubbingResponse.Success)
                {
                    case true:
                        // Every track's peak is set to negative infinity, one slot per mixer
                        // track, so the meters fall to silence after dubbing stops.
                        dubbingAudioPeakDbLeft = Enumerable.Repeat(float.NegativeInfinity, (int)VIDEO_CAPTURE_MIXER_TRACK.VIDEO_CAPTURE_MIXER_NUM_TRACKS).ToArray();
                        dubbingAudioPeakDbRight = Enumerable.Repeat(float.NegativeInfinity, (int)VIDEO_CAPTURE_MIXER_TRACK.VIDEO_CAPTURE_MIXER_NUM_TRACKS).ToArray();

                        Game.VideoCaptureApi.TraceLine(TraceLevel.Info, "Dubbing stopped");

                        if (Game.CaptureStateManager != null && dubbingResponse.TrackId == VIDEO_CAPTURE_MIXER_TRACK.DUBBING)
                        {
                            Game.CaptureStateManager.SetState(StateCapture.Dubbing, false, false);
                        }

                        break;
                    default:
                        Game.VideoCaptureApi.TraceLine(TraceLevel.Error, "Dubbing error: " + dubbingResponse.TrackId);
                        break;
                }
            }));
        }

        private void Api_DubbingLevel(VIDEO_CAPTURE_AUDIO_LEVEL audioLevel)
        {
            this.BeginInvoke(new WF.MethodInvoker(() =>
            {
                // Slot 0 of each peak array holds the overall dubbing level. The full level record
                // is then passed on for the per-track meters before the control bar gets both
                // arrays.
                dubbingAudioPeakDbLeft[0] = audioLevel.peakLeft;
                dubbingAudioPeakDbRight[0] = audioLevel.peakRight;
                // the per-track levels go to the commentary and PC-sound meters
                Device_AudioDubbingLevel(audioLevel);

                if (Game.UiManager.ControlBar != null)
                {
                    Game.UiManager.ControlBar.SetDubbingAudioPeakDb(dubbingAudioPeakDbLeft, dubbingAudioPeakDbRight);
                }

                UpdateControls_Dubbing();
            }));
        }

        /// <summary>
        /// Both device-change events request a fresh list. Api_DubbingGetDevices then rebuilds the
        /// combo box from the reply.
        /// </summary>
        private void Api_DubbingDeviceAdded()
        {
            Game.VideoCaptureApi.Dubbing_GetDevices();
        }

        private void Api_DubbingDeviceRemoved()
        {
            Game.VideoCaptureApi.Dubbing_GetDevices();
        }

        private void Api_DubbingGetDevices(List<VIDEO_CAPTURE_AUDIO_ENDPOINT> deviceList)
        {
            // The incoming list is copied before it is sorted, so the caller's list is left in its
            // order. Devices are ordered by InputName, and this sort runs before the switch to the
            // UI thread.
            audioInputs = new List<VIDEO_CAPTURE_AUDIO_ENDPOINT>(deviceList);
            audioInputs.Sort(delegate(VIDEO_CAPTURE_AUDIO_ENDPOINT device1, VIDEO_CAPTURE_AUDIO_ENDPOINT device2)
            {
                return device1.InputName.CompareTo(device2.InputName);
            });

            this.BeginInvoke(new WF.MethodInvoker(() =>
            {
                if (comboBoxDubbingAudioInput == null) return;

                // no selection handling while updating
                ignoreDubbingInputSelection = true;

                comboBoxDubbingAudioInput.SuspendLayout();
                comboBoxDubbingAudioInput.Items.Clear();

                // discover settingsSelectedDeviceIndex
                int settingsSelectedDeviceIndex = 0;

                // Combo indices differ from audioInputs indices once the virtual device is
                // skipped, so the index returned by Items.Add is the one recorded for the stored
                // device.
                foreach (VIDEO_CAPTURE_AUDIO_ENDPOINT device in this.audioInputs)
                {
                    // The virtual audio device is kept out of the microphone list; its id is
                    // stored in virtualAudioDeviceId for the sound capture gain instead. If several devices match,
                    // the last one wins.
                    if (device.DeviceName.ToLower().IndexOf(GameCaptureGlobals.EVAD_NAME.ToLower()) >= 0)
                    {
                        // Exclude the virtual audio device
                        virtualAudioDeviceId = device.Id;
                        continue;
                    }
                    
                    // The stored device's index is taken from the value Items.Add returns, so it
                    // points at the right entry even after skipped devices.
                    int i = comboBoxDubbingAudioInput.Items.Add(new ComboBoxDubbingItem(device));

                    if (Game.Settings != null)
                    {
                        if (!string.IsNullOrEmpty(Game.Settings.AudioDubbing_SelectedDeviceId))
                        {
                            if (device.Id == Game.Settings.AudioDubbing_SelectedDeviceId)
                            {
                                settingsSelectedDeviceIndex = i;
                            }
                        }
                    }
                }

                // If the stored id is not in the list, settingsSelectedDeviceIndex stays 0 and the
                // first device is picked. The settings then switch to that device and dubbing is
                // turned off, so a replaced microphone does not start commentary by itself.
                if (comboBoxDubbingAudioInput.Items.Count > 0)
                {
                    ComboBoxDubbingItem dubbingItem = comboBoxDubbingAudioInput.Items[settingsSelectedDeviceIndex] as ComboBoxDubbingItem;
                    comboBoxDubbingAudioInput.SelectedIndex = settingsSelectedDeviceIndex;

                    if (Game.Settings != null)
                    {
                        if (Game.Settings.AudioDubbing_SelectedDeviceId != dubbingItem.device.Id)
                        {
                            Game.Settings.AudioDubbing_SelectedDeviceId = dubbingItem.device.Id;
                            Game.Settings.AudioDubbing_Enable = false;
                        }

                        audioInputName = dubbingItem.ToString(); // cache Audio Input name for GetDubbingDescription()
                        // The slider shows the gain stored for this device. Because
                        // ignoreDubbingInputSelection is set here but dubbingInitializing is not,
                        // this also runs trackBarDubbing_ValueChanged and updates the commentary
                        // track.
                        trackBarDubbingGain.Value = Game.Settings.GetAudioDubbing_InputGainDb(dubbingItem.device.Id);
                    }
                }
                else
                {
                    // With no usable input, one placeholder text is shown and selected. It is not
                    // a ComboBoxDubbingItem, so the selection handler ignores it later.
                    comboBoxDubbingAudioInput.Items.Add(Loc.GetString("#Dubbing_NoAudioInput"));
                    comboBoxDubbingAudioInput.SelectedIndex = 0;

                    audioInputName = "";

                    // Losing every input while dubbing runs stops the commentary track and clears
                    // the Dubbing state straight away, without waiting for a stop response.
                    if (Game.CaptureStateManager.HasState(StateCapture.Dubbing))
                    {
                        const string reason = "#Mixer_DubbingEnabled_Off_DeviceDisconnected";
                        StopMixingTrack(VIDEO_CAPTURE_MIXER_TRACK.COMMENTARY, true, reason);

                        Game.CaptureStateManager.SetState(StateCapture.Dubbing, false, false);
                    }
                }

                comboBoxDubbingAudioInput.ResumeLayout();
                UpdateControls_Dubbing();

                if (Game.UiManager != null && Game.UiManager.ControlBar != null)
                {
                    // The control bar's commentary controls are refreshed too, so they show the
                    // new list or the loss of all inputs.
                    Game.UiManager.ControlBar.UpdateControls_Commentary();
                }

                // value change ready
                ignoreDubbingInputSelection = false;
            }));
        }

        #endregion API

        #endregion Dubbing
    }
}
