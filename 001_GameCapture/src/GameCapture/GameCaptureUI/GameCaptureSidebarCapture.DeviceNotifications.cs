/*
 * Handles the notifications that the video capture API raises for this sidebar: device
 * initialisation, signal changes, preview start and stop, statistics, audio dubbing start, stop
 * and levels, and sound capture mode changes. Each handler turns the API's response into flags on
 * Game.CaptureStateManager, writes results back into Game.Settings, and refreshes the sidebar
 * controls, the video window and the main form's thumbnail clip. Device_Init builds the init
 * settings from Game.Settings and sets capture_device. InitializeDeviceNotification clears
 * capture_device again when the reported device is the current one. The handlers share
 * capture_device, _videoSignalState and the per-track peak arrays. Timeshift can be started from
 * two handlers, Device_SignalChanged and Device_PreviewStarted, and each does so only while no
 * timeshift is running.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Linq;
using Obvoto.VideoCapture;
using GameCapture.Controls;
using Obvoto.BaseClasses.Localization;
using Obvoto.BaseClasses;
using Obvoto.BaseClasses.UI;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using static Obvoto.VideoCapture.Api;
using static Obvoto.BaseClasses.Win32;

namespace GameCapture.GameCaptureUI
{
    public partial class GameCaptureSidebarCapture : GameCaptureSidebarBase
    {
        /// <summary>
        /// Runs when a device notification arrives. If the reported index is the current or the
        /// last selected device, it resets the capture state and reapplies the bitrate. If it is
        /// the current device, it releases that device. It then clears the device-present flag when
        /// no devices remain, refreshes the device selection, and finally forgets the last selected
        /// index.
        /// </summary>
        private void InitializeDeviceNotification(VideoCapture_DeviceResponse deviceCurrentlyActive)
        {
            Game.VideoCaptureApi.TraceIn(Name);

            // Without settings there is no current or last selected index to compare against, so
            // nothing is reset.
            if (Game.Settings == null)
                return;

            // Either match is enough. A device that was just selected but not yet made current
            // still has its initialized, timeshifting and no-timeshift-playing flags cleared.
            if (deviceCurrentlyActive.deviceIndex == Game.Settings.CurrentDeviceIndex
                || deviceCurrentlyActive.deviceIndex == Game.Settings.LastSelectedDeviceIndex)
            {
                Game.VideoCaptureApi.TraceLine(TraceLevel.Info, "Init -> ");

                Game.CaptureStateManager.SetState(StateCapture.DeviceInitialized, false, false);
                Game.CaptureStateManager.SetState(StateCapture.Timeshifting, false, false);
                Game.CaptureStateManager.SetState(StateCapture.NoTimeshiftPlaying, false, false);

                // BeginInvoke queues the bitrate update on the thread that owns the track bar and
                // does not wait for it. The update reads trackBarStreamingBitrate.Value when the
                // delegate runs, not when this method is called.
                trackBarStreamingBitrate.BeginInvoke(new MethodInvoker(() =>
                {
                    SetStreamingBitrate(StreamingBitrateFromTrackBar(trackBarStreamingBitrate.Value), true);
                }));
            }

            if (Game.Settings != null)
            {
                // Only the current device is released. Setting the index to -1 and capture_device
                // to false marks that no device is in use, which undoes what Device_Init set.
                if (deviceCurrentlyActive.deviceIndex == Game.Settings.CurrentDeviceIndex)
                {
                    capture_device = false;

                    Game.Settings.CurrentDeviceIndex = -1;
                }
            }

            // The DesignMode check keeps the device count from being queried inside the forms
            // designer. A count of zero or less clears DevicePresent.
            if (!DesignMode && Game.VideoCaptureApi.Device_GetCount() <= 0)
                Game.CaptureStateManager.SetState(StateCapture.DevicePresent, false, false);

            // When suppressUpdateDeviceSelection is set, the selection list is left untouched. In
            // that case only the state flags and indices change here.
            if (!suppressUpdateDeviceSelection) UpdateDeviceSelection();

            // reset the device
            Game.Settings.LastSelectedDeviceIndex = -1;

            Game.VideoCaptureApi.TraceOut(Name);
        }

        /// <summary>
        /// Forwards the statistics list to the capture window's overlay. It is dropped without
        /// effect when the UI manager, the capture window or the overlay is not there.
        /// </summary>
        private void UpdateStatisticsAndDroppedFrames(List<VideoCapture_StatisticsValue> statistics)
        {
            if (Game.UiManager != null && Game.UiManager.VideoWindowCapture != null
                && Game.UiManager.VideoWindowCapture.StatisticsOverlay != null)
                Game.UiManager.VideoWindowCapture.StatisticsOverlay.UpdateStatistics(statistics);
        }
        /// <summary>
        /// Same null-guarded forwarding as the method above, using the overlay's dropped-frames
        /// overload.
        /// </summary>
        private void UpdateStatisticsAndDroppedFramesDroppedFrames(VideoCapture_DroppedFramesInfo vfsf)
        {
            if (Game.UiManager != null && Game.UiManager.VideoWindowCapture != null
                && Game.UiManager.VideoWindowCapture.StatisticsOverlay != null)
                Game.UiManager.VideoWindowCapture.StatisticsOverlay.UpdateStatistics(vfsf);
        }

        /// <summary>
        /// The parameter is the new signal state, not a flag. Work is done only when it differs
        /// from _videoSignalState, so repeated reports of the same state only produce the trace
        /// calls.
        /// </summary>
        private void Device_SignalChanged(VideoCapture_VideoSignalState signalGone)
        {
            Game.VideoCaptureApi.TraceIn(Name);

            if (signalGone != _videoSignalState)
            {
                _videoSignalState = signalGone;
                
                Game.VideoCaptureApi.TraceLine(TraceLevel.Info, "signalGone:" + signalGone.ToString());

                // VideoSignalGone is set only for Missing and VideoPresent only for Present. Any
                // other state clears both flags.
                Game.CaptureStateManager.SetState(StateCapture.VideoSignalGone, signalGone == VideoCapture_VideoSignalState.Missing ? true : false, false);
                Game.CaptureStateManager.SetState(StateCapture.VideoPresent, signalGone == VideoCapture_VideoSignalState.Present, false);

                if (signalGone == VideoCapture_VideoSignalState.Present)
                {
                    Game.VideoCaptureApi.TraceLine(TraceLevel.Info, "Signal Present");
                    // Once a signal is present, the input and output formats are requested again
                    // so that they describe the new signal.
                    Game.VideoCaptureApi.Video_GetInputFormat();
                    Game.VideoCaptureApi.Capture_GetOutputFormat();
                }
                
                // A running preview without timeshift gets timeshift started on the video panel's
                // window handle. The same condition guards the start in Device_PreviewStarted, so
                // whichever event comes second does not start it again.
                if (Game.CaptureStateManager.HasState(StateCapture.PreviewRunning) && !Game.CaptureStateManager.HasState(StateCapture.Timeshifting))
                {
                    if (MainForm != null && VideoWindow != null && VideoWindow.VideoPanel != null)
                        Game.UiManager.ControlBar.Timeshift_Start(VideoWindow.VideoPanel.Handle);
                }

                UpdateDeviceInfo();

                if (MainForm != null && VideoWindow != null)
                {
                    MainForm.UpdateThumbnailClip(VideoWindow.VisiblePanel);
                }
            }

            Game.VideoCaptureApi.TraceOut(Name);
        }

        /// <summary>
        /// Handles the result of a preview start. On failure it only traces and returns, leaving
        /// PreviewRunning unchanged. On success it applies the aspect ratio, marks the preview
        /// running, refreshes the thumbnail, requests the input format, starts timeshift if needed
        /// and shows the instant gameview overlay.
        /// </summary>
        private void Device_PreviewStarted(VideoCapture_PreviewStartedResponse r)
        {
            Game.VideoCaptureApi.TraceIn(Name);

            if (r.success)
            {
                Game.VideoCaptureApi.TraceLine(TraceLevel.Info, "preview start, signalPresent");

                SetVideoPanelAspectRatio(r.aspectRatio);
                Game.CaptureStateManager.SetState(StateCapture.PreviewRunning, true, false);

                if (MainForm != null && VideoWindow != null)
                {
                    MainForm.UpdateThumbnailClip(VideoWindow.VisiblePanel);
                    MainForm.SuppressFlickering();
                }
				
				Game.VideoCaptureApi.Video_GetInputFormat();

                if (MainForm != null && VideoWindow != null && VideoWindow.VideoPanel != null)
                    if (!Game.CaptureStateManager.HasState(StateCapture.Timeshifting))
                        Game.UiManager.ControlBar.Timeshift_Start(VideoWindow.VideoPanel.Handle);

                ShowInstantGameviewOverlay();

                // Device_GetName fills the builder up to its capacity of 256 characters for the
                // current device index.
                StringBuilder devname = new StringBuilder(256);
                Game.VideoCaptureApi.Device_GetName(Game.Settings.CurrentDeviceIndex, devname, devname.Capacity);
                // This is a substring match, so any device name that contains the constant takes
                // this branch.
                if (devname.ToString().Contains(Api_GameCaptureHD60Modern.Name))
                {
                    Game.VideoCaptureApi.TraceLine(TraceLevel.Info, GameCaptureStrings.DEVICE_GC60); //reset picture settings for Game Capture HD60, as some depend on a running preview
                    // The task is created and then started, so ReapplyPictureSettings runs with
                    // the arguments 1000 and true on a thread-pool thread. The notification
                    // handler does not wait for it.
                    Task t = new Task(() =>
                    {
                        ReapplyPictureSettings(1000, true);
                    });
                    t.Start();
                }
            }
            else
            {
                Game.VideoCaptureApi.TraceLine(TraceLevel.Error, GameCaptureStrings.DEVICE_SELECT_INIT_PREVIEW);
                Game.VideoCaptureApi.TraceOut(Name);
                return;
            }

            Game.VideoCaptureApi.TraceOut(Name);
        }

        /// <summary>
        /// Mirrors Device_PreviewStarted. A successful stop clears PreviewRunning and refreshes the
        /// thumbnail, and a failed stop only traces, so PreviewRunning stays set.
        /// </summary>
        private void Device_PreviewStopped(bool success)
        {
            Game.VideoCaptureApi.TraceIn(Name);

            if (success)
            {
                Game.VideoCaptureApi.TraceLine(TraceLevel.Info, "preview stop");

                Game.CaptureStateManager.SetState(StateCapture.PreviewRunning, false, false);

                if (MainForm != null && VideoWindow != null)
                {
                    MainForm.UpdateThumbnailClip(VideoWindow.VisiblePanel);
                }
            }
            else
            {
                Game.VideoCaptureApi.TraceLine(TraceLevel.Error, GameCaptureStrings.DEVICE_DESELECT_PREVIEW);
                Game.VideoCaptureApi.TraceOut(Name);
                return;
            }

            Game.VideoCaptureApi.TraceOut(Name);
        }

        /// <summary>
        /// Maps a width and height pair to one of two panel formats. Only exactly 4 by 3 gives
        /// Format_4_3, and every other size, such as 16 by 10 or 0 by 0, gives Format_16_9. The
        /// method returns early without a main form or video window.
        /// </summary>
        private void UpdateVideoPanelAspectRatio(Size aspectRatio)
        {
            if (Game.UiManager.MainForm == null)
                return;

            if (VideoWindow == null)
                return;

            if (aspectRatio.Width == 4 && aspectRatio.Height == 3)
                SetVideoPanelAspectRatio(VideoCapture_AspectRatio.Format_4_3);
            else
                SetVideoPanelAspectRatio(VideoCapture_AspectRatio.Format_16_9);

            Game.UiManager.MainForm.UpdateThumbnailClip(VideoWindow.VisiblePanel);
        }

        /// <summary>
        /// Trace texts and Loc keys of the device and sound-capture notifications.
        /// </summary>
        private static class GameCaptureStrings
        {
            /// <summary>
            /// The first four constants are trace texts written directly to the log. The others are
            /// keys passed to Loc.GetString, except SOUND_OUTPUT_DEVICE_TAG.
            /// </summary>
            public const string DEVICE_SELECT = "Device_Init: initializing device ";
            public const string DEVICE_GC60 = "Game Capture HD60: picture settings applied again";
            public const string DEVICE_SELECT_INIT_PREVIEW = "Preview could not be started";
            public const string DEVICE_DESELECT_PREVIEW = "Preview could not be stopped";
            public const string AUDIO_INPUTS_SAME = "AUDIO_INPUTS_SAME";
            /// <summary>
            /// CAPTURING_ENDPOINT is used as a format string with the endpoint name as argument 0,
            /// so its localized text has to accept that argument.
            /// </summary>
            public const string COULD_NOT_INIT_DUBBING = "COULD_NOT_INIT_DUBBING";
            public const string OK = "OK";
            public const string CAPTURING_HIGH_LATENCY = "CAPTURING_HIGH_LATENCY";
            public const string CAPTURING_NORMAL_LATENCY = "CAPTURING_NORMAL_LATENCY";
            public const string CAPTURING_VA = "CAPTURING_VA";
            public const string CAPTURING_ENDPOINT = "CAPTURING_ENDPOINT";
            public const string NOT_CAPTURING_SOUND = "NOT_CAPTURING_SOUND";
            public const string NOT_CAPTURING_ENDPOINT = "NOT_CAPTURING_ENDPOINT";
            /// <summary>
            /// Compared against names that have been upper-cased, so this tag must stay in upper
            /// case or it will never match.
            /// </summary>
            public const string SOUND_OUTPUT_DEVICE_TAG = "SOUND CAPTURE";
        }

        /// <summary>
        /// The device whose picture settings depend on a running preview.
        /// </summary>
        private static class Api_GameCaptureHD60Modern
        {
            /// <summary>
            /// Matched as a substring of the name that Device_GetName returns.
            /// </summary>
            public const string Name = "Game Capture HD60";
        }

        /// <summary>
        /// Builds the init settings almost entirely from Game.Settings, hands them to the API,
        /// marks a device as captured and then calls the callback on the same thread. The API's
        /// answer arrives later through the notification handlers above.
        /// </summary>
        private void Device_Init(Action afterFinshedCallback, int deviceIndexToInit)
        {
            Game.VideoCaptureApi.TraceLine(TraceLevel.Info, GameCaptureStrings.DEVICE_SELECT + deviceIndexToInit);

            // The linker is created here only so that SoundCaptureIsRunning can be checked.
            GameCaptureSoundCaptureLinker soundcaptureLinker = new GameCaptureSoundCaptureLinker();
            VideoCapture_DeviceInitSettings init = new VideoCapture_DeviceInitSettings();
            init.deviceIdx = deviceIndexToInit;
            init.videoInput = Game.Settings.Device_VideoInput;
            init.audioInputSettings.audioInput = Game.Settings.Device_AudioInput;
            init.audioInputSettings.DeviceId = Game.Settings.Device_AudioInputId;
            // The audio client buffer size and the two sample rate conversion values come from the
            // dubbing settings, even though they are part of the capture device's audio input.
            init.audioInputSettings.audioClientBufferSizeMs = Game.Settings.AudioDubbing_AudioClientBuffersizeMs;
            init.audioInputSettings.srcMaxClump = Game.Settings.AudioDubbing_SrcMaxClump;
            init.audioInputSettings.srcMemoryTarget = Game.Settings.AudioDubbing_SrcMemoryTarget;

            if (!soundcaptureLinker.SoundCaptureIsRunning)
                Game.Settings.Application_AudioOutputIdAutomatic = "";  // don't save invalid id

            init.audioDeviceIdOutput = Game.Settings.Application_AudioOutputId;
            init.correctAudioTimestamps = false;
            init.overwriteEDID = Game.Settings.Device_AlwaysOverwriteEDID;
            init.enableSeparateAudioTracks = Game.Settings.Edit_SeparateAudioTracks;

            init.tvFormat = VideoCapture_TvFormat.Auto;
            // With timeshift enabled the default graph is requested, and otherwise the render
            // graph.
            if (Game.Settings.Application_EnableTimeshift)
                init.graphType = VideoCapture_GraphType.Default;
            else
                init.graphType = VideoCapture_GraphType.Render;
            init.resetPreviewOnce = Game.Settings.Device_ResetPreviewOnce;
            init.usbPipeMode = Game.Settings.Device_UsbPipeMode;
            init.previewEnableFullFrameRate = Game.Settings.Device_PreviewEnableFullFrameRate;
            init.audioFrameBufferSize = Game.Settings.Device_AudioFrameBuffersize;
            init.enableInterlacedVideo = Game.Settings.Device_EnableInterlacedVideo;
            // The DXVA permission for the preview is taken from Application_EnableStreamCommand.
            init.previewAllowDXVA = Game.Settings.Application_EnableStreamCommand;
            init.encoderSettings = GetEncoderSettings(false);

            // The settings struct is passed by ref, so the API receives this local instance rather
            // than a copy.
            Game.VideoCaptureApi.Device_Init(ref init);

            // The flag is set as soon as the call returns, before any response has arrived.
            // InitializeDeviceNotification clears it again for the current device.
            capture_device = true;

            if (afterFinshedCallback != null) afterFinshedCallback();
        }

		/// <summary>
		/// On success, marks the started track as active. The physical track turns on dubbing in
		/// settings, the virtual track sets VirtualAudio and its settings flag, and the external
		/// track sets ExternalAudio, after which the dubbing controls are refreshed. On failure,
		/// the matching flag is cleared.
		/// </summary>
		private void Device_AudioDubbingStarted(VIDEO_CAPTURE_DUBBING_RESPONSE response)
        {
            if (Game.Settings != null)
            {
                if (response.Success)
                {
                    switch (response.TrackId)
                    {
                        case VIDEO_CAPTURE_MIXER_TRACK.PhysicalAudioTrack:
                            Game.Settings.AudioDubbing_Enable = true;
                            break;
                        case VIDEO_CAPTURE_MIXER_TRACK.VirtualAudioTrack:
                            Game.CaptureStateManager.SetState(StateCapture.VirtualAudio, true, false);
                            Game.Settings.AudioDubbing_CaptureVirtualAudioDriver = true;
                            break;
                        case VIDEO_CAPTURE_MIXER_TRACK.ExternalAudioTrack:
                            Game.CaptureStateManager.SetState(StateCapture.ExternalAudio, true, false);
                            break;
                    }

                    UpdateControls_Dubbing();
                }
                else
                {
                    switch (response.TrackId)
                    {
                        case VIDEO_CAPTURE_MIXER_TRACK.PhysicalAudioTrack:
                            // A failed physical track start shows the warning only when the
                            // dubbing device is the same as the capture device's current audio
                            // input. The state is rolled back in either case.
                            if (Game.Settings.AudioDubbing_SelectedDeviceId == Game.Settings.CurrentAudioInputId)
                            {
                                string msg = string.Format(Loc.GetString(GameCaptureStrings.AUDIO_INPUTS_SAME));
                                Game.UiManager.ShowMessageBox(true, msg, Loc.GetString(GameCaptureStrings.COULD_NOT_INIT_DUBBING),
                                    Loc.GetString(GameCaptureStrings.OK), MessageBoxIcon.Warning);
                            }

                            Game.CaptureStateManager.SetState(StateCapture.Dubbing, false, false);
                            // Passes the control bar's current Preview_Mute value back to SetMute,
                            // so the preview mute setting is reapplied after dubbing is turned
                            // off.
                            Game.UiManager.ControlBar.SetMute(Game.UiManager.ControlBar.Preview_Mute, false);
                            Game.Settings.AudioDubbing_Enable = false;
                            break;
                        case VIDEO_CAPTURE_MIXER_TRACK.VirtualAudioTrack:
                            Game.CaptureStateManager.SetState(StateCapture.VirtualAudio, false, false);
                            break;
                        case VIDEO_CAPTURE_MIXER_TRACK.ExternalAudioTrack:
                            Game.CaptureStateManager.SetState(StateCapture.ExternalAudio, false, false);
                            break;
                    }
                }
            }
        }

		/// <summary>
		/// The reverse of Device_AudioDubbingStarted. A successful stop clears the track's flags
		/// and settings and refreshes the controls. A failed stop sets the track's state flag back
		/// to active, because the track is still running.
		/// </summary>
		private void Device_AudioDubbingStopped(VIDEO_CAPTURE_DUBBING_RESPONSE response)
        {
            if (Game.Settings != null)
            {
                if (response.Success)
                {
                    switch (response.TrackId)
                    {
                        case VIDEO_CAPTURE_MIXER_TRACK.PhysicalAudioTrack:
                            Game.Settings.AudioDubbing_Enable = false;
                            break;
                        case VIDEO_CAPTURE_MIXER_TRACK.VirtualAudioTrack:
                            Game.CaptureStateManager.SetState(StateCapture.VirtualAudio, false, false);
                            Game.Settings.AudioDubbing_CaptureVirtualAudioDriver = false;
                            break;
                        case VIDEO_CAPTURE_MIXER_TRACK.ExternalAudioTrack:
                            Game.CaptureStateManager.SetState(StateCapture.ExternalAudio, false, false);
                            break;
                    }

                    UpdateControls_Dubbing();
                }
                else
                {
                    switch (response.TrackId)
                    {
                        case VIDEO_CAPTURE_MIXER_TRACK.PhysicalAudioTrack:
                            Game.CaptureStateManager.SetState(StateCapture.Dubbing, true, false);
                            Game.UiManager.ControlBar.SetMute(Game.UiManager.ControlBar.Preview_Mute, false);
                            break;
                        case VIDEO_CAPTURE_MIXER_TRACK.VirtualAudioTrack:
                            Game.CaptureStateManager.SetState(StateCapture.VirtualAudio, true, false);
                            Game.Settings.AudioDubbing_CaptureVirtualAudioDriver = false;
                            break;
                        case VIDEO_CAPTURE_MIXER_TRACK.ExternalAudioTrack:
                            Game.CaptureStateManager.SetState(StateCapture.ExternalAudio, true, false);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Updates the level meters from one level report. It returns at once unless dubbing,
        /// virtual audio or external audio is active. Peak values drive the per-track bars and the
        /// widget bars, and the commentary track's RMS values decide the ducking button.
        /// </summary>
        private void Device_AudioDubbingLevel(VIDEO_CAPTURE_AUDIO_LEVEL response)
        {
            bool dubbingActive = Game.CaptureStateManager.HasState(StateCapture.Dubbing);
            bool vaActive = Game.CaptureStateManager.HasState(StateCapture.VirtualAudio);
            bool extActive = Game.CaptureStateManager.HasState(StateCapture.ExternalAudio);

            if (!dubbingActive && !vaActive && !extActive)
                return;

            // The three arrays are indexed by mixer track. A null entry means that the track has
            // no bar of that kind. Slot 2 has only a left bar and a mix bar, and slot 3 has left,
            // right and mix bars.
            ImageProgressBar[] audioLeft = new ImageProgressBar[] {
                null, 
                null, 
                progressBarAudioCaptureMicLeft, 
                progressBarAudioCapturePcLeft, 
                null,
                null,
                null
            };

            ImageProgressBar[] audioRight = new ImageProgressBar[] {
                null, 
                null, 
                null, 
                progressBarAudioCapturePcRight, 
                null, 
                null,
                null
            };

            ImageProgressBar[] audioMix = new ImageProgressBar[] {
                null, 
                null, 
                progressBarAudioCaptureMicMix, 
                progressBarAudioCapturePcMix, 
                null,
                null,
                null
            };
            
            // The loop runs over VIDEO_CAPTURE_MIXER_NUM_TRACKS slots and is skipped entirely when
            // the left array holds more entries than that count.
            if (audioLeft.Length <= (int)VIDEO_CAPTURE_MIXER_TRACK.VIDEO_CAPTURE_MIXER_NUM_TRACKS)
            {
                for (int i = 0; i < (int)VIDEO_CAPTURE_MIXER_TRACK.VIDEO_CAPTURE_MIXER_NUM_TRACKS; i++)
                {
                    if (audioLeft[i] != null)
                    {
                        dubbingAudioPeakDbLeft[i] = response.dubbingAudioPeakDb_left[i];
                        // The stored peak is clamped into the range from
                        // MIN_VISIBLE_AUDIO_LEVEL_DB to MAX_VISIBLE_AUDIO_LEVEL_DB before it is
                        // kept in dubbingAudioPeakDbLeft.
                        if(dubbingAudioPeakDbLeft[i]<GameCaptureGlobals.MIN_VISIBLE_AUDIO_LEVEL_DB)
                            dubbingAudioPeakDbLeft[i]=(float)GameCaptureGlobals.MIN_VISIBLE_AUDIO_LEVEL_DB;

                        if(dubbingAudioPeakDbLeft[i]>GameCaptureGlobals.MAX_VISIBLE_AUDIO_LEVEL_DB)
                            dubbingAudioPeakDbLeft[i]=(float)GameCaptureGlobals.MAX_VISIBLE_AUDIO_LEVEL_DB;

                        UpdateAudioLevelControl(ref audioLeft[i], response.dubbingAudioPeakDb_left[i]);

                        // A track with a left bar but no right bar has its mix bar follow the left
                        // bar. This is how slot 2 shows a single channel.
                        if (audioMix[i] != null)
                            if (audioRight[i] == null)
                                audioMix[i].Value = audioLeft[i].Value;
                    }

                    if (audioRight[i] != null)
                    {
                        dubbingAudioPeakDbRight[i] = response.dubbingAudioPeakDb_right[i];
                        if(dubbingAudioPeakDbRight[i]<GameCaptureGlobals.MIN_VISIBLE_AUDIO_LEVEL_DB)
                            dubbingAudioPeakDbRight[i]=(float)GameCaptureGlobals.MIN_VISIBLE_AUDIO_LEVEL_DB;

                        if(dubbingAudioPeakDbRight[i]>GameCaptureGlobals.MAX_VISIBLE_AUDIO_LEVEL_DB)
                            dubbingAudioPeakDbRight[i]=(float)GameCaptureGlobals.MAX_VISIBLE_AUDIO_LEVEL_DB;

                        UpdateAudioLevelControl(ref audioRight[i], response.dubbingAudioPeakDb_right[i]);

                        if (audioMix[i] != null)
                        {
                            // When both channels exist, the mix is their average. For example,
                            // left 40 and right 60 give 50.
                            if (audioLeft[i] != null)
                                audioMix[i].Value = (audioLeft[i].Value + audioRight[i].Value) / 2;
                            else
                                audioMix[i].Value = audioLeft[i].Value;
                        }
                    }
                }
            }

            // The live-commentary widget shows the microphone (slot 2) and the virtual-audio widget
            // the PC sound (slot 3) on bars of their own, their mix bars as the ones above.
            UpdateAudioLevelControl(ref progressBarDubbingMeter, response.dubbingAudioPeakDb_left[(int)VIDEO_CAPTURE_MIXER_TRACK.COMMENTARY]);
            // The dubbing level bar copies the meter value that was just set, rather than reading
            // the response again.
            progressBarDubbingLevel.Value = progressBarDubbingMeter.Value;
            UpdateAudioLevelControl(ref progressBarVirtualAudioLeft, response.dubbingAudioPeakDb_left[(int)VIDEO_CAPTURE_MIXER_TRACK.SOUND_CAPTURE]);
            UpdateAudioLevelControl(ref progressBarVirtualAudioRight, response.dubbingAudioPeakDb_right[(int)VIDEO_CAPTURE_MIXER_TRACK.SOUND_CAPTURE]);
            // The virtual audio level bar shows the average of its own left and right bars.
            progressBarVirtualAudioLevel.Value = (progressBarVirtualAudioLeft.Value + progressBarVirtualAudioRight.Value) / 2;

            // Ducking is evaluated only when settings exist and ducking is enabled. The meters
            // above are updated either way.
            if (Game.Settings == null || !Game.Settings.AudioDubbing_EnableDucking)
                return;

            // The commentary track counts as in use when either channel's RMS is strictly above
            // the threshold. For example, a threshold of -30 dB and an RMS of -25 dB means the
            // track is in use, while -30 dB exactly does not.
            bool inUse = response.dubbingAudioRmsDb_left[(int)VIDEO_CAPTURE_MIXER_TRACK.COMMENTARY] > Game.Settings.AudioDubbing_DuckingThresholdDb || response.dubbingAudioRmsDb_right[(int)VIDEO_CAPTURE_MIXER_TRACK.COMMENTARY] > Game.Settings.AudioDubbing_DuckingThresholdDb;

            // The blend is reconfigured and Checked is set only when the state changes. A fade
            // that is already running is not restarted on every level report.
            if (inUse != buttonAudioCaptureGameAudioRatio.Checked)
            {
                int inactiveBlendSpeedMS = 1050;
                int activeBlendSpeedMS = 50;

                // if coming from an activated ratio, fade slowly on deactivation - if coming from inactive, fade fast on activation
                buttonAudioCaptureGameAudioRatio.BlendSpeedMs = (inUse) ? activeBlendSpeedMS : inactiveBlendSpeedMS;
                // The number of steps is a tenth of the blend time, with at least 5. For example,
                // 1050 ms gives 105 steps and 50 ms gives 5 steps.
                buttonAudioCaptureGameAudioRatio.BlendNumSteps = Math.Max(buttonAudioCaptureGameAudioRatio.BlendSpeedMs / 10, 5);
                buttonAudioCaptureGameAudioRatio.Checked = inUse;
            }
        }

        /// <summary>
        /// Updates the sound capture indicators and texts for a new mode. HookHighLatency shows the
        /// hook indicator and sets the warning text. Every other mode shows the native indicator
        /// and sets the source label.
        /// </summary>
        private void Device_InputAudioSoundCaptureModeChanged(GameCaptureSoundCaptureLinker.SoundCaptureMode mode)
        {
            // The hint is hidden first and shown again only in the NativeMedium case where no
            // usable endpoint was found.
            pictureBoxSoundCaptureHint.Hide();

            if (mode == GameCaptureSoundCaptureLinker.SoundCaptureMode.HookHighLatency)
            {
                if (soundCaptureHookIndicator != null)
                    soundCaptureHookIndicator.Visible = true;
                if (soundCaptureNativeIndicator != null)
                    soundCaptureNativeIndicator.Visible = false;

                if (warningSoundCapture != null)
                {
                    if (mode == GameCaptureSoundCaptureLinker.SoundCaptureMode.HookHighLatency)
                    {
                        warningSoundCapture.Text = Loc.GetString(GameCaptureStrings.CAPTURING_HIGH_LATENCY);
                    }
                    else if (mode == GameCaptureSoundCaptureLinker.SoundCaptureMode.HookLowLatency)
                    {
                        warningSoundCapture.Text = Loc.GetString(GameCaptureStrings.CAPTURING_VA);
                    }
                    else
                    {
                        warningSoundCapture.Text = Loc.GetString(GameCaptureStrings.NOT_CAPTURING_SOUND);
                    }
                }
            }
            else
            {
                if (soundCaptureHookIndicator != null)
                    soundCaptureHookIndicator.Visible = false;
                if (soundCaptureNativeIndicator != null)
                    soundCaptureNativeIndicator.Visible = true;

                // This method reads the linker field, not a new instance, so the endpoint and
                // output names are those it currently holds.
                if (mode == GameCaptureSoundCaptureLinker.SoundCaptureMode.NativeMedium)
                {
                    string endpointName = soundCaptureLinker.SelectedAudioEndpointName;
                    string gamingSoundOutput = soundCaptureLinker.PcGamingSoundOutput;

                    // The endpoint name is shown only when both the selected endpoint and the
                    // gaming sound output are non-empty and neither contains the tag once
                    // upper-cased. For example, an output named "Sound Capture" becomes "SOUND
                    // CAPTURE", matches the tag and leads to the hint.
                    if (!string.IsNullOrEmpty(endpointName) && !endpointName.ToUpper().Contains(GameCaptureStrings.SOUND_OUTPUT_DEVICE_TAG)
                        && !string.IsNullOrEmpty(gamingSoundOutput) && !gamingSoundOutput.ToUpper().Contains(GameCaptureStrings.SOUND_OUTPUT_DEVICE_TAG))
                    {
                        labelSoundCaptureSource.Text = string.Format(Loc.GetString(GameCaptureStrings.CAPTURING_ENDPOINT), endpointName);
                    }
                    else
                    {
                        labelSoundCaptureSource.Text = Loc.GetString(GameCaptureStrings.NOT_CAPTURING_ENDPOINT);
                        pictureBoxSoundCaptureHint.Show();
                    }
                }
                else
                {
                    // Native modes other than NativeMedium report normal latency without checking
                    // the endpoint.
                    labelSoundCaptureSource.Text = Loc.GetString(GameCaptureStrings.CAPTURING_NORMAL_LATENCY);
                }
            }
        }
    }
}
