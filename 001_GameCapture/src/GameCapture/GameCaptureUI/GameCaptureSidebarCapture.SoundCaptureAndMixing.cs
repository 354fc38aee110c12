/*
 * Reacts to sound-capture linker changes by storing the selected audio input, restarting the
 * virtual-audio mixer track when it is running, and refreshing the sound-capture panel and the
 * audio output for the effective mode. Mixer tracks are described by a
 * VIDEO_CAPTURE_AUDIOTRACK_SETTINGS that InitializeMixerSettingsForTrack fills from Game.Settings
 * and the gain track bars. StartMixingTrack and UpdateMixingTrack pass it to Dubbing_Config,
 * StopMixingTrack calls Dubbing_Stop, and both can log usage statistics. UpdateControls_Dubbing
 * derives the enabled, visible and warning state of the dubbing and virtual-audio controls from
 * capture state flags and settings. The streaming members map the provider of the selected account
 * item to a display name and a streaming manager.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.Drawing.Imaging;
using Obvoto.VideoCapture;
using Obvoto.BaseClasses;
using Obvoto.BaseClasses.UI;
using static Obvoto.VideoCapture.Api;
using Obvoto.BaseClasses.Streaming.CustomRtmp;
using Obvoto.BaseClasses.Streaming.Twitch;
using Obvoto.BaseClasses.Streaming.Ustream;
using Obvoto.BaseClasses.Streaming.Dailymotion;
using Obvoto.BaseClasses.Streaming.Facebook;
using Obvoto.BaseClasses.Streaming.RestreamIo;
using Obvoto.BaseClasses.Localization;
using Obvoto.BaseClasses.Streaming;
using Obvoto.BaseClasses.Streaming.YouTubeStreaming;
using Newtonsoft.Json;
using System.Threading;
using System.Text.RegularExpressions;
using GameCapture;
using Resources = Obvoto.BaseClasses.Resources;

namespace GameCapture.GameCaptureUI
{
    public partial class GameCaptureSidebarCapture : GameCaptureSidebarBase
    {
        /// <summary>
        /// Linker change handler; the order matters because the virtual-audio restart reads the
        /// linker's new mode, and the panel and output updates use the effective mode computed
        /// afterwards.
        /// </summary>
        void gcLinkerSettingsChanged(object sender, EventArgs e)
        {
            // Kept in a field so that UpdateAudioOutput can later compare the mode against the
            // input stored here.
            soundCaptureAudioInput = soundCaptureLinker.SelectedAudioInput;
            bool linkedMode = (soundCaptureLinker.SelectedMode == GameCaptureSoundCaptureLinker.SoundCaptureMode.Game || soundCaptureLinker.SelectedMode == GameCaptureSoundCaptureLinker.SoundCaptureMode.Headset);
            if (linkedMode)
            {
                // The track is only restarted while the VirtualAudio capture state is set, so a
                // mode change with virtual audio off touches no mixer track.
                if (!soundCaptureLinker.SelectedMode.Equals(soundCaptureAudioInput) && Game.CaptureStateManager.HasState(StateCapture.VirtualAudio))
                {
                    // The same event type goes to both the stop and the start call, so the two
                    // usage entries are logged under one "Mode Change" label.
                    string eventType = String.Format(Resources.Strings.UsageStatistics_SoundCaptureEventType_Audio, "Mode Change");
                    // Stopping and then starting re-applies the track with the current settings;
                    // in Game or Headset mode the start also reconfigures the SOUND_CAPTURE_INPUT
                    // companion track from the linker's selected input.
                    StopMixingTrack(VIDEO_CAPTURE_MIXER_TRACK.VIRTUAL_AUDIO, true, eventType);
                    StartMixingTrack(VIDEO_CAPTURE_MIXER_TRACK.VIRTUAL_AUDIO, true, eventType);
                }
            }

            // While sound capture is not running, the panel and the output are updated as Disabled
            // whatever mode is selected. For example, Headset selected but not running gives
            // Disabled, which hides the source label and clears the automatic output id.
            GameCaptureSoundCaptureLinker.SoundCaptureMode newMode2 = soundCaptureLinker.SoundCaptureIsRunning ? soundCaptureLinker.SelectedMode : GameCaptureSoundCaptureLinker.SoundCaptureMode.Disabled;
            // Queued onto the UI thread with BeginInvoke without waiting, so the dubbing controls
            // may refresh after the panel and output updates below have already been issued.
            BeginInvoke((MethodInvoker)delegate {
                UpdateControls_Dubbing();
            });
            UpdateSoundCapturePanel(newMode2);
            
            UpdateAudioOutput(newMode2);
        }

        /// <summary>
        /// Game, Headset and Custom show the source label and pass the mode on to
        /// Device_InputAudioSoundCaptureModeChanged. Every other mode, Disabled and Monitor
        /// included, hides the label, the hint picture and both hook and native indicators. Both
        /// branches marshal their work to the UI thread with BeginInvoke.
        /// </summary>
        void UpdateSoundCapturePanel(GameCaptureSoundCaptureLinker.SoundCaptureMode newMode)
        {
            if (newMode == GameCaptureSoundCaptureLinker.SoundCaptureMode.Game || newMode == GameCaptureSoundCaptureLinker.SoundCaptureMode.Headset || newMode == GameCaptureSoundCaptureLinker.SoundCaptureMode.Custom)
            {
                BeginInvoke((MethodInvoker)delegate
                {
                    labelSoundCaptureSource.Visible = true;
                    Device_InputAudioSoundCaptureModeChanged(newMode);
                });
            }
            else
            {
                BeginInvoke((MethodInvoker)delegate
                {
                    labelSoundCaptureSource.Visible = false;
                    pictureBoxSoundCaptureHint.Hide();
                    soundCaptureHookIndicator.Visible = false;
                    soundCaptureNativeIndicator.Visible = false;
                });
            }
        }

        /// <summary>
        /// Does nothing without settings. Game, Custom and Monitor take the linker's default output
        /// as the automatic output id and then push Application_AudioOutputId to the capture API.
        /// Any other mode, Headset included, only clears the automatic id to an empty string and
        /// makes no API call.
        /// </summary>
        void UpdateAudioOutput(GameCaptureSoundCaptureLinker.SoundCaptureMode newMode)
        {
            if (Game.Settings == null) return;
            if (newMode == GameCaptureSoundCaptureLinker.SoundCaptureMode.Game
                || newMode == GameCaptureSoundCaptureLinker.SoundCaptureMode.Custom
                || newMode == GameCaptureSoundCaptureLinker.SoundCaptureMode.Monitor)
            {
                // The output is only changed when the mode differs from the input stored by
                // gcLinkerSettingsChanged; otherwise the automatic id is left as it was.
                if (!newMode.Equals(soundCaptureAudioInput))
                {
                    Game.Settings.Application_AudioOutputIdAutomatic = soundCaptureLinker.DefaultAudioOutput;
                    Game.VideoCaptureApi.Audio_SetAudioOutput(Game.Settings.Application_AudioOutputId);
                }
            }
            else
            {
                Game.Settings.Application_AudioOutputIdAutomatic = "";
            }
        }

        /// <summary>
        /// Configures the track with restart set; if no settings can be built for it (for example,
        /// no dubbing device selected), UpdateMixingTrack sends nothing and the rest still runs.
        /// </summary>
        public void StartMixingTrack(VIDEO_CAPTURE_MIXER_TRACK trackId, bool logAsUsageStatisticsEvent, string soundCaptureEventType)
        {
            UpdateMixingTrack(trackId, true);
            
            // For the virtual-audio track in Game or Headset mode, a second SOUND_CAPTURE_INPUT
            // track is configured alongside it, mirroring the extra Dubbing_Stop in
            // StopMixingTrack.
            if ((soundCaptureLinker.SelectedMode == GameCaptureSoundCaptureLinker.SoundCaptureMode.Game || soundCaptureLinker.SelectedMode == GameCaptureSoundCaptureLinker.SoundCaptureMode.Headset) && VIDEO_CAPTURE_MIXER_TRACK.VIRTUAL_AUDIO == trackId)
			{
                var settings = new VIDEO_CAPTURE_AUDIOTRACK_SETTINGS();
				// The companion track starts from the VIRTUAL_AUDIO settings (ducking off, shared
				// delay and buffer values, low-latency overrides), so it is only configured when
				// that track's settings are valid, which also requires a selected dubbing device.
				if (InitializeMixerSettingsForTrack(trackId, ref settings))
				{
					// Only the track id, endpoint and gain are overridden; the endpoint is the
					// linker's selected input rather than the virtual audio device.
					settings.TrackId = VIDEO_CAPTURE_MIXER_TRACK.SOUND_CAPTURE_INPUT;
					settings.EndpointId = soundCaptureLinker.SelectedAudioInput;
					settings.InputGainDb = 1;

					Game.VideoCaptureApi.Dubbing_Config(ref settings, true);
				}
			}

            // Logging needs the flag, a statistics object and a non-empty event type;
            // SetDubbingAudioInput passes false and an empty string, so its restarts are never
            // logged.
            if (logAsUsageStatisticsEvent && Game.UserStatistics != null && !String.IsNullOrEmpty(soundCaptureEventType))
            {
                switch (trackId)
                {
                    case VIDEO_CAPTURE_MIXER_TRACK.VIRTUAL_AUDIO:
                        {
                            bool capturing = Game.CaptureStateManager.HasState(StateCapture.Capturing);
                            bool streaming = Game.CaptureStateManager.HasState(StateCapture.Streaming);
                            Game.UserStatistics.LogSoundCaptureStarted(capturing, streaming, soundCaptureEventType);
                            break;
                        }
                    // The commentary entry records the ducking, mono-mix, threshold and
                    // attenuation settings in force when the track starts.
                    case VIDEO_CAPTURE_MIXER_TRACK.DUBBING:
                        if (Game.Settings != null)
                        {
                            Game.UserStatistics.LogLiveCommentaryStart(Game.Settings.AudioDubbing_EnableDucking, Game.Settings.AudioDubbing_ApplyMonoMix, Game.Settings.AudioDubbing_DuckingThresholdDb, Game.Settings.AudioDubbing_AttenuationDb);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Without settings the method returns before stopping anything, so no track is stopped and
        /// nothing is logged.
        /// </summary>
        public void StopMixingTrack(VIDEO_CAPTURE_MIXER_TRACK trackId, bool logAsUsageStatisticsEvent, string soundCaptureEventType)
        {
            if (Game.Settings == null) return;

            Game.VideoCaptureApi.Dubbing_Stop(trackId);

            // The mode is read at the time of the call, so whether SOUND_CAPTURE_INPUT is also
            // stopped depends on the linker's current mode, not on the mode the track was started
            // in.
            if ((soundCaptureLinker.SelectedMode == GameCaptureSoundCaptureLinker.SoundCaptureMode.Game || soundCaptureLinker.SelectedMode == GameCaptureSoundCaptureLinker.SoundCaptureMode.Headset) && VIDEO_CAPTURE_MIXER_TRACK.VIRTUAL_AUDIO == trackId)
            {
                Game.VideoCaptureApi.Dubbing_Stop(VIDEO_CAPTURE_MIXER_TRACK.SOUND_CAPTURE_INPUT);
            }

            // Unlike StartMixingTrack, an empty event type does not suppress the log entry here.
            if (logAsUsageStatisticsEvent && Game.UserStatistics != null)
            {
                switch (trackId)
                {
                    case VIDEO_CAPTURE_MIXER_TRACK.VIRTUAL_AUDIO:
                        {
                            bool capturing = Game.CaptureStateManager.HasState(StateCapture.Capturing);
                            bool streaming = Game.CaptureStateManager.HasState(StateCapture.Streaming);
                            Game.UserStatistics.LogSoundCaptureStopped(capturing, streaming, soundCaptureEventType);
                            break;
                        }
                    case VIDEO_CAPTURE_MIXER_TRACK.DUBBING:
                        if (Game.Settings != null)
                        {
                            Game.UserStatistics.LogLiveCommentaryStop(Game.Settings.AudioDubbing_EnableDucking, Game.Settings.AudioDubbing_ApplyMonoMix, Game.Settings.AudioDubbing_DuckingThresholdDb, Game.Settings.AudioDubbing_AttenuationDb);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Returns true only when settings could be built and Dubbing_Config was called; restart is
        /// passed through to the API unchanged.
        /// </summary>
        public bool UpdateMixingTrack(VIDEO_CAPTURE_MIXER_TRACK trackId, bool restart)
        {
            var settings = new VIDEO_CAPTURE_AUDIOTRACK_SETTINGS();

            if (InitializeMixerSettingsForTrack(trackId, ref settings))
            {
                Game.VideoCaptureApi.Dubbing_Config(ref settings, restart);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Fills settings for one track and returns whether it may be sent. Settings that are null,
        /// an empty dubbing device id, an unlisted track or an empty endpoint all return false, so
        /// even the virtual-audio track needs a dubbing device selected. Fields a branch does not
        /// set keep the values the caller's new struct holds.
        /// </summary>
        bool InitializeMixerSettingsForTrack(VIDEO_CAPTURE_MIXER_TRACK trackId, ref VIDEO_CAPTURE_AUDIOTRACK_SETTINGS settings)
        {
            if (Game.Settings == null) return false;
            if (string.IsNullOrEmpty(Game.Settings.AudioDubbing_SelectedDeviceId)) return false;

            // Default settings
            settings.EndpointId = "";

            switch (trackId)
            {
                case VIDEO_CAPTURE_MIXER_TRACK.DUBBING:
                    if (!string.IsNullOrEmpty(Game.Settings.AudioDubbing_SelectedDeviceId))
                    {
                        settings.EndpointId = Game.Settings.AudioDubbing_SelectedDeviceId;
                        settings.AttenuationDb = Game.Settings.AudioDubbing_AttenuationDb;
                        settings.EnableDucking = Game.Settings.AudioDubbing_EnableDucking;
                        settings.ApplyMonoMix = Game.Settings.AudioDubbing_ApplyMonoMix;
                        settings.DuckingFadeInMsec = Game.Settings.AudioDubbing_DuckingFadeInMsec;
                        settings.DuckingFadeOutMsec = Game.Settings.AudioDubbing_DuckingFadeOutMsec;
                        settings.DuckingThresholdDb = Game.Settings.AudioDubbing_DuckingThresholdDb;
                        // The gain comes from the current slider position, not from the stored
                        // per-device gain, so an unsaved slider move is applied too.
                        settings.InputGainDb = (int)trackBarDubbingGain.Value;
                    }
                    break;
                case VIDEO_CAPTURE_MIXER_TRACK.VIRTUAL_AUDIO:
                    // Without a known virtual audio device the endpoint stays empty and the check
                    // below rejects the track.
                    if (!string.IsNullOrEmpty(virtualAudioDeviceId))
                    {
                        settings.EndpointId = virtualAudioDeviceId;
                        settings.EnableDucking = false; // no ducking for Virtual Audio
                        settings.InputGainDb = (int)trackBarVAGain.Value;
                    }
                    break;
                case VIDEO_CAPTURE_MIXER_TRACK.COMMENTARY_AUDIO:
                    settings.EnableDucking = false; // no ducking for Commentary
                    break;
                default:
                    return false;
            }

            // Rejects any track whose branch left the endpoint empty, so Dubbing_Config never
            // receives settings without an endpoint.
            if (string.IsNullOrEmpty(settings.EndpointId)) return false;

            settings.TrackId = trackId;
            // These timing and resampler values come from the dubbing settings and are shared by
            // every track that gets this far.
            settings.AudioDelayOffsetMsec = Game.Settings.AudioDubbing_AudioDelayOffsetMsec;
            settings.AudioClientBuffersizeMs = Game.Settings.AudioDubbing_AudioClientBuffersizeMs;
            settings.SrcMaxClump = Game.Settings.AudioDubbing_SrcMaxClump;
            settings.SrcMemoryTarget = Game.Settings.AudioDubbing_SrcMemoryTarget;
            // Low latency overrides values set earlier, so it wins over both the shared and the
            // track values; for example, a stored delay offset of 120 ms is sent as 0, and the
            // dubbing fade-out is zeroed as well.
            if (LowLatencyDubbing)
            {
                settings.AudioDelayOffsetMsec = 0;
                settings.DuckingFadeOutMsec = 0;
            }
            return true;
        }
        #region Controls' event handlers


        /// <summary>
        /// Recomputes the enabled, visible and image state of the dubbing and virtual-audio
        /// controls from capture state flags, settings and the linker. It returns early while
        /// settings or any of the checked controls are null, and ends by syncing the virtual-audio
        /// gain slider.
        /// </summary>
        public void UpdateControls_Dubbing()
        {
            if (Game.Settings == null) return;
            if (trackBarDubbingGain == null) return;
            if (buttonDubbingDucking == null) return;
            if (buttonCaptureVirtualAudio == null) return;
            if (trackBarVAGain == null) return;

            // Capture: Input
            bool deviceIsInitialized = Game.CaptureStateManager.HasState(StateCapture.DeviceInitialized);
            bool dubbingOptionIsAvailable = widgetDubbing.IsAvailable;
            bool dubbingIsRunning = Game.CaptureStateManager.HasState(StateCapture.Dubbing);
            // A setting that throws on read is treated as false, so a failing read leaves ducking
            // and the virtual-audio driver unselected instead of aborting the refresh.
            bool enableDucking = false; try { enableDucking = Game.Settings.AudioDubbing_EnableDucking; } catch { }
            bool isVirtualAudioSelected = false; try { isVirtualAudioSelected = Game.Settings.AudioDubbing_CaptureVirtualAudioDriver; } catch { }
            // The input list only counts as available when it has items and the selected item is a
            // ComboBoxDubbingItem; an empty list or no selection disables the input combo,
            // ducking, gain and settings controls below.
            bool dubbingInputListIsAvailable = comboBoxDubbingAudioInput.Items.Count > 0;
            if (dubbingInputListIsAvailable)
                dubbingInputListIsAvailable = comboBoxDubbingAudioInput.SelectedItem is ComboBoxDubbingItem;

            // Stored in a field, so other members see the same availability that drives the
            // controls here.
            canLiveComment = deviceIsInitialized && dubbingInputListIsAvailable;

            // Blending is turned off while the buttons' state is changed and turned back on once
            // all changes are made further down.
            buttonDubbingDucking.EnableBlend = false;
            buttonVirtualAudioSettings.EnableBlend = false;
            buttonLiveCommentarySettings.EnableBlend = false;
            buttonCaptureVirtualAudio.EnableBlend = false;

            comboBoxDubbingAudioInput.Enabled = deviceIsInitialized && dubbingInputListIsAvailable;
            buttonDubbingDucking.Enabled = deviceIsInitialized && dubbingInputListIsAvailable;

            // Capture: Virtual Audio
            bool virtualAudioInternalPassthrough = Game.CaptureStateManager.HasState(StateCapture.VirtualAudio);
            bool virtualAudioDeviceAvailable = virtualAudioDeviceId.Length > 0;
            bool addVirtualAudioOptionIsAvailable = widgetVirtualAudio.IsAvailable;

            buttonCaptureVirtualAudio.Enabled = deviceIsInitialized && virtualAudioDeviceAvailable;
            // The level bar needs all four conditions: device initialized, VirtualAudio state set,
            // the widget available and a virtual audio device id.
            progressBarVirtualAudioLevel.Visible = deviceIsInitialized && virtualAudioInternalPassthrough && addVirtualAudioOptionIsAvailable && virtualAudioDeviceAvailable;
            trackBarVAGain.Enabled = deviceIsInitialized && virtualAudioDeviceAvailable;
            labelDBVAGain.Enabled = deviceIsInitialized && virtualAudioDeviceAvailable;
            buttonLiveCommentaryMonitoring.Enabled = deviceIsInitialized && virtualAudioDeviceAvailable;
            pictureBoxSoundCaptureGain.Enabled = deviceIsInitialized && virtualAudioDeviceAvailable;

            // Reset meters when no device attached or when no Live Commentary is started
            if (!deviceIsInitialized || !dubbingIsRunning)
            {
                progressBarVirtualAudioLeft.Value = progressBarVirtualAudioLeft.Minimum;
                progressBarVirtualAudioRight.Value = progressBarVirtualAudioRight.Minimum;
                progressBarVirtualAudioLevel.Value = progressBarVirtualAudioLevel.Minimum;
            }

            // Dubbing track
            bool inputHasAudio = !string.IsNullOrEmpty(soundCaptureLinker.SelectedAudioInput) && !soundCaptureLinker.SelectedAudioInput.ToUpper().Contains("OFF") ? true : false;
            if (soundCaptureLinker.SelectedMode == GameCaptureSoundCaptureLinker.SoundCaptureMode.Custom) inputHasAudio = true;
            bool audioOutputExists = !string.IsNullOrEmpty(soundCaptureLinker.SelectedAudioEndpointName) && !soundCaptureLinker.SelectedAudioEndpointName.ToUpper().Contains("OFF") ? true : false;     
            bool isGameMode = soundCaptureLinker.SelectedMode == GameCaptureSoundCaptureLinker.SoundCaptureMode.Game;
            bool isHeadsetMode = soundCaptureLinker.SelectedMode == GameCaptureSoundCaptureLinker.SoundCaptureMode.Headset;
            // Only one warning shows, chosen in this order: a missing input or output outside Game
            // mode, then the dubbing device equal to the linker input in Game or Headset mode
            // while dubbing with the virtual-audio driver selected, then the dubbing device equal
            // to the current audio input while dubbing; otherwise the icon is hidden.
            if (!isGameMode && (!inputHasAudio || !audioOutputExists))
            {
                pictureBoxWarning.Show();
                string warningText = "";
                if (!inputHasAudio && !audioOutputExists) warningText = Obvoto.BaseClasses.Localization.Loc.GetString("SidebarControl_Dubbing_AudioInputAndAudioOutputUnavailable"); // both unavailable
                else if (!inputHasAudio) warningText = Obvoto.BaseClasses.Localization.Loc.GetString("SidebarControl_Dubbing_AudioInputUnavailable"); // input not ativate
                else if (!audioOutputExists) warningText = Obvoto.BaseClasses.Localization.Loc.GetString("SidebarControl_Dubbing_AudioOutputUnavailable"); // out not activated
                // The chosen text is formatted with the linker's selected mode.
                Game.ToolTips.SetToolTip(pictureBoxWarning, String.Format(warningText, soundCaptureLinker.SelectedMode));
            }
            else if ((isGameMode || isHeadsetMode) && Game.Settings.AudioDubbing_SelectedDeviceId.Equals(soundCaptureLinker.SelectedAudioInput) && Game.CaptureStateManager.HasState(StateCapture.Dubbing) && Game.Settings.AudioDubbing_CaptureVirtualAudioDriver)
            {
                pictureBoxWarning.Show();
                string warningText = Obvoto.BaseClasses.Localization.Loc.GetString("SidebarControl_Dubbing_AudioInputIsVirtualAudio");
                // The tooltip names the device by the DeviceName of the selected combo box item.
                ComboBoxDubbingItem dubbingInputItem = comboBoxDubbingAudioInput.SelectedItem as ComboBoxDubbingItem;
                string deviceName = dubbingInputItem.device.DeviceName;
                Game.ToolTips.SetToolTip(pictureBoxWarning, String.Format(warningText, deviceName));
            }
            else if (Game.Settings.AudioDubbing_SelectedDeviceId.Equals(Game.Settings.CurrentAudioInputId) && Game.CaptureStateManager.HasState(StateCapture.Dubbing))
            {
                pictureBoxWarning.Show();
                string warningText = Obvoto.BaseClasses.Localization.Loc.GetString("SidebarControl_Dubbing_AudioInputIsAlreadyDefault");
                ComboBoxDubbingItem dubbingInputItem = comboBoxDubbingAudioInput.SelectedItem as ComboBoxDubbingItem;
                string deviceName = dubbingInputItem.device.DeviceName;
                Game.ToolTips.SetToolTip(pictureBoxWarning, String.Format(warningText, deviceName));
            }
            else
            {
                pictureBoxWarning.Hide();
            }

            trackBarDubbingGain.Enabled = deviceIsInitialized && dubbingInputListIsAvailable;
            labelDBDubbingGain.Enabled = deviceIsInitialized && dubbingInputListIsAvailable;
            pictureBoxDubbingGain.Enabled = deviceIsInitialized && dubbingInputListIsAvailable;
            buttonSoundCaptureMonitoring.Enabled = deviceIsInitialized && dubbingInputListIsAvailable;
            // The dubbing level bar is visible only while dubbing runs, with the device
            // initialized, the input list available and the dubbing widget available.
            progressBarDubbingLevel.Visible = deviceIsInitialized && dubbingInputListIsAvailable && dubbingIsRunning && dubbingOptionIsAvailable;
            buttonVirtualAudioSettings.Enabled = deviceIsInitialized && dubbingInputListIsAvailable && dubbingIsRunning;
            buttonLiveCommentarySettings.Enabled = deviceIsInitialized && dubbingInputListIsAvailable;

            // uncheck the toggle if it is disabled
            if (!buttonVirtualAudioSettings.Enabled)
                buttonVirtualAudioSettings.Checked = false;

            // When dubbing cannot run or is not running, the stored peaks are lowered to the
            // minimum visible level and both meters drop to their minimum, so stale levels do not
            // remain on screen. The loop starts at index 1, leaving the entry at index 0
            // untouched.
            if (!deviceIsInitialized || !dubbingInputListIsAvailable || !dubbingIsRunning)
            {
                for (int i = 1; i < (int)VIDEO_CAPTURE_MIXER_TRACK.VIDEO_CAPTURE_MIXER_NUM_TRACKS; i++)
                {
                    dubbingAudioPeakDbLeft[i] = (float)GameCaptureGlobals.MIN_VISIBLE_AUDIO_LEVEL_DB;
                    dubbingAudioPeakDbRight[i] = (float)GameCaptureGlobals.MIN_VISIBLE_AUDIO_LEVEL_DB;
                }
                progressBarDubbingMeter.Value = progressBarDubbingMeter.Minimum;
                progressBarDubbingLevel.Value = progressBarDubbingLevel.Minimum;
            }

            buttonDubbingDucking.EnableBlend = true;
            buttonVirtualAudioSettings.EnableBlend = true;
            buttonLiveCommentarySettings.EnableBlend = true;
            buttonCaptureVirtualAudio.EnableBlend = true;
            
            // The gain is shown as a whole number followed by the localized dB suffix.
            Game.ToolTips.SetToolTip(trackBarDubbingGain, ((long)(trackBarDubbingGain.Value)).ToString() + Obvoto.BaseClasses.Resources.Strings.CaptureUI_AudioGain_DBString);

            // The checkbox images follow the ducking setting read above, which is false when that
            // read failed.
            if (enableDucking)
            {
                buttonDubbingDucking.ImageRegular = Properties.Resources.checkbox_checked;
                buttonDubbingDucking.ImageDisabled = Properties.Resources.checkbox_checkeddisabled;
                buttonDubbingDucking.ImagePushed = Properties.Resources.checkbox_checkedmousedown;
            }
            else
            {
                buttonDubbingDucking.ImageRegular = Properties.Resources.checkbox_active;
                buttonDubbingDucking.ImageDisabled = Properties.Resources.checkbox_disabled;
                buttonDubbingDucking.ImagePushed = Properties.Resources.checkbox_mousedown;
            }


            // Set all tooltips            
            Game.ToolTips.SetToolTip(trackBarVAGain, ((long)(trackBarVAGain.Value)).ToString() + Obvoto.BaseClasses.Resources.Strings.CaptureUI_AudioGain_DBString);

            // The checkbox shows checked only when the driver option is set and a virtual audio
            // device exists, so it appears unchecked while no device is present even if the
            // setting is on.
            if (isVirtualAudioSelected && virtualAudioDeviceAvailable)
            {
                buttonCaptureVirtualAudio.ImageRegular = Properties.Resources.checkbox_checked;
                buttonCaptureVirtualAudio.ImageDisabled = Properties.Resources.checkbox_checkeddisabled;
                buttonCaptureVirtualAudio.ImagePushed = Properties.Resources.checkbox_checkedmousedown;
            }
            else
            {
                buttonCaptureVirtualAudio.ImageRegular = Properties.Resources.checkbox_active;
                buttonCaptureVirtualAudio.ImageDisabled = Properties.Resources.checkbox_disabled;
                buttonCaptureVirtualAudio.ImagePushed = Properties.Resources.checkbox_mousedown;
            }
            
            UpdateVirtualAudioGain();

        }

        /// <summary>
        /// Loads the stored gain for the selected dubbing device into the slider. A value outside
        /// the slider's range is ignored, leaving the slider unchanged; with a range of -20 to 20,
        /// a stored 30 would be skipped.
        /// </summary>
        public void UpdateDubbingGain()
        {
            if (trackBarDubbingGain == null) return;
            if (Game.Settings == null) return;
            if (string.IsNullOrEmpty(Game.Settings.AudioDubbing_SelectedDeviceId)) return;

            int gain = Game.Settings.GetAudioDubbing_InputGainDb(Game.Settings.AudioDubbing_SelectedDeviceId);
            if (gain >= trackBarDubbingGain.Minimum && gain <= trackBarDubbingGain.Maximum)
            {
                trackBarDubbingGain.Value = gain;
            }
        }

        /// <summary>
        /// Same as UpdateDubbingGain but for the virtual audio device, and the slider is only
        /// written when the stored gain differs from its current value.
        /// </summary>
        public void UpdateVirtualAudioGain()
        {
            if (trackBarVAGain == null) return;
            if (Game.Settings == null) return;
            if (string.IsNullOrEmpty(virtualAudioDeviceId)) return;

            int gain = Game.Settings.GetAudioDubbing_InputGainDb(virtualAudioDeviceId);
            if ((int)trackBarVAGain.Value != gain && gain >= trackBarVAGain.Minimum && gain <= trackBarVAGain.Maximum)
            {
                trackBarVAGain.Value = gain;
            }
        }

        /// <summary>
        /// Switches the dubbing input: it optionally selects the matching combo item, saves the
        /// slider gain for the previous device, stores the new device id and name, loads that
        /// device's gain, refreshes the controls and, if dubbing runs, reconfigures the track.
        /// </summary>
        public void SetDubbingAudioInput(string name, string uniqueIdentifier, bool updateUI)
        {
            if (Game.Settings == null) return;
            if (updateUI)
            {
                // The flag is raised only around the programmatic selection and lowered again
                // after the loop.
                this.ignoreDubbingInputSelection = true;

                if (comboBoxDubbingAudioInput != null)
                {
                    // Items are matched on device.Id; if none matches, the selection stays as it
                    // was while the setting below still changes.
                    foreach (ComboBoxDubbingItem itemInList in comboBoxDubbingAudioInput.Items)
                    {
                        if (itemInList.device.Id == uniqueIdentifier)
                        {
                            comboBoxDubbingAudioInput.SelectedItem = itemInList;
                            break;
                        }
                    }
                }
                this.ignoreDubbingInputSelection = false;
            }

            // The slider value is saved under the old device id before the id changes; doing it
            // after would store the old device's gain under the new one.
            Game.Settings.SetAudioDubbing_InputGainDb(Game.Settings.AudioDubbing_SelectedDeviceId, (int)trackBarDubbingGain.Value);
            Game.Settings.AudioDubbing_SelectedDeviceId = uniqueIdentifier;
            audioInputName = name;
            trackBarDubbingGain.Value = Game.Settings.GetAudioDubbing_InputGainDb(uniqueIdentifier);

            UpdateControls_Dubbing();

            bool dubbingIsRunning = Game.CaptureStateManager.HasState(StateCapture.Dubbing);
            // While dubbing runs, the track is restarted so it picks up the new endpoint and gain;
            // the call passes no logging, so no usage entry is written.
            if (dubbingIsRunning)
            {
                StartMixingTrack(VIDEO_CAPTURE_MIXER_TRACK.DUBBING, false, "");
            }
        }

        #endregion

        #region Posthook functions

        private void comboBoxCapturableWindows_SelectedIndexChanged(Object sender, EventArgs e)
        {
        }
        
        private void ComboBoxCapturableTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        #endregion

        #region Screen capture

        private void ButtonAddScreenCaptureSource_MouseClick(object sender, MouseEventArgs e)
        {
        }

        private void ButtonRemoveScreenCaptureSource_MouseClick(object sender, MouseEventArgs e)
        {
        }

        private void ButtonToggleScreenCaptureUseSection_MouseClick(object sender, MouseEventArgs e)
        {
        }

        private void TextBoxRectangleLeft_AdvancedTextChanged(AdvancedTextBox advancedTextBox)
        {
        }
        
        private void TextBoxRectangleRight_AdvancedTextChanged(AdvancedTextBox advancedTextBox)
        {
        }
        
        private void TextBoxRectangleTop_AdvancedTextChanged(AdvancedTextBox advancedTextBox)
        {
        }
        
        private void TextBoxRectangleBottom_AdvancedTextChanged(AdvancedTextBox advancedTextBox)
        {
        }
        
        public void UpdateControls_ScreenCapture()
        {
        }

        #endregion

        #region Streaming

        public void ResetCapturableWindows()
        {
        }

        public GameCapture_StreamingProvider SelectedStreamingProvider
        {
            get
            {
                GameCapture_StreamingProvider provider = GameCapture_StreamingProvider.Invalid;
                // The provider comes from the selected account item; the list holds the accounts
                // of all providers, so its index is no provider.
                Action action = delegate { ComboBoxStreamingItem item = twitchAccountComboBox.SelectedItem as ComboBoxStreamingItem; if (item != null) provider = item.provider; };
                // Invalid is returned while the combo box is null or its handle is not created yet.
                // Otherwise the index is read on the UI thread, using Invoke when called from
                // another thread.
                if (twitchAccountComboBox != null && twitchAccountComboBox.Created)
                {
                    // Invoke runs the delegate synchronously on the UI thread, so provider is
                    // assigned before it is returned below.
                    if (twitchAccountComboBox.InvokeRequired)
                        Invoke(action);
                    else
                        action.Invoke();
                }
                // Invalid when no item is selected or the selection is not a
                // ComboBoxStreamingItem.
                return provider;
            }
        }

        /// <summary>
        /// CustomRtmp uses a localized name and the other providers use fixed service names;
        /// Invalid or any unlisted value gives an empty string.
        /// </summary>
        public static string GetProviderName(GameCapture_StreamingProvider provider)
        {
            switch(provider)
            {
                case GameCapture_StreamingProvider.TwitchTV:
                    return SERVICE_NAME_TWITCH_TV;
                case GameCapture_StreamingProvider.YouTube:
                    return SERVICE_NAME_YOUTUBE;
                case GameCapture_StreamingProvider.Ustream:
                    return SERVICE_NAME_USTREAM;
                case GameCapture_StreamingProvider.Dailymotion:
                    return SERVICE_NAME_DAILYMOTION;
                case GameCapture_StreamingProvider.Facebook:
                    return SERVICE_NAME_FACEBOOK;
                case GameCapture_StreamingProvider.RestreamIo:
                    return SERVICE_NAME_RESTREAM_IO;
                case GameCapture_StreamingProvider.CustomRtmp:
                    return Obvoto.BaseClasses.Localization.Loc.GetString("Streaming_Provider_CustomRtmp_Name");
            }
            return "";
        }
        
        public string SelectedStreamingProviderName
        {
            get
            {
                // Reads the provider once, which may marshal to the UI thread, then maps it to its
                // display name.
                GameCapture_StreamingProvider selectedProvider = SelectedStreamingProvider;
                return (GetProviderName(selectedProvider));
            }
        }

        /// <summary>
        /// Returns the manager field for the provider; Invalid or any unlisted value gives null, so
        /// callers must handle a missing manager.
        /// </summary>
        private StreamingManager GetStreamingManager(GameCapture_StreamingProvider streamingProvider)
        {
            switch(streamingProvider)
            {
                case GameCapture_StreamingProvider.TwitchTV:
                    return twitchManager;                   
                case GameCapture_StreamingProvider.YouTube:
                    return YouTubeManagerVar;
                case GameCapture_StreamingProvider.Ustream:
                    return ustreamManager;
                case GameCapture_StreamingProvider.Dailymotion:
                    return m_DailymotionManager;
                case GameCapture_StreamingProvider.Facebook:
                    return facebookStreamingManager;
                case GameCapture_StreamingProvider.RestreamIo:
                    return restreamIoManager;
                case GameCapture_StreamingProvider.CustomRtmp:
                    return customRtmpManager;
            }
            return null;
        }

        public bool NeedsSoftwareTranscodingForStreaming
        {
            get
            {
                // True exactly when the stream command setting is enabled; nothing else is
                // consulted.
                bool postHookServiceIsActive = Game.Settings.Application_EnableStreamCommand;
                if (postHookServiceIsActive)
                {
                    return true;
                }
                return false;
            }
        }

        public StreamingManager SelectedStreamingManager
        {
            // Null whenever no valid provider is selected, since Invalid maps to no manager.
            get { return GetStreamingManager(SelectedStreamingProvider); }
        }

        #endregion
    }
}
