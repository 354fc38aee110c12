/*
 * Runs the capture side of the control bar. It links video-capture API events to UI handlers,
 * keeps the buttons and the time display in line with the capture state flags, and turns button
 * and track-bar input into player speed and timeshift delay calls. API callbacks are queued onto
 * the UI thread with BeginInvoke. There they update the state flags and shared fields such as
 * currentSpeed, currentPositionMs and maxPositionMs, then call UpdateControls_Capture, which works
 * out the button states again from those flags. InitControls_Capture and InitApi_Capture create
 * the timers and subscribe to events, and the two Release methods undo this. The timeshift track
 * bar runs from 0 to the buffer length, and its distance from Maximum is the delay behind live
 * sent to the API.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Obvoto.BaseClasses;
using Obvoto.BaseClasses.Localization;
using Obvoto.BaseClasses.UI;
using Obvoto.VideoCapture;
using Microsoft.WindowsAPICodePack.Taskbar;
using System.Linq;
using GameCapture.Controls;
using GameCapture.Properties;
using GameCapture.UsageStatistics;
using System.ComponentModel;


namespace GameCapture.GameCaptureUI
{
    public partial class GameCaptureControlBar : UserControl, IDrawableControl
    {
        public PreviewDecoding PreviewDecodingState => currentPreviewDecoding;

        public int CurrentSpeed => currentSpeed;

        public long CurrentPositionMs => currentPositionMs;

        public long MaxPositionMs => maxPositionMs;

        /// <summary>
        /// The duration comes from recordingStatistics, which RecordingStateUpdate refreshes
        /// through Api_CaptureState.
        /// </summary>
        public ulong RecordingDurationMs => recordingStatistics.durationMs;

        /// <summary>
        /// Both preview flags are read straight from Game.Settings, so SetMute and DisablePreview
        /// change what these properties return.
        /// </summary>
        public bool Preview_Mute => Game.Settings.Preview_MuteSound;
        public bool Preview_Disabled => Game.Settings.Preview_DisablePreview;

        // Indicates whether Live should be displayed
        public bool IsLive => isLive;

        /// <summary>
        /// The Can* properties expose values that UpdateControls_Capture works out, so they are
        /// only as fresh as its last run.
        /// </summary>
        public bool CanCapture => canCapture;

        public bool CanPlayPause => canPlayPause;

        public bool CanMute => canMute;

        public bool CanTogglePreview => canTogglePreview;

        private void InitControls_Capture()
        {
            // With Maximum and Value both 1, the delay formula in the ValueChanged handler
            // (Maximum - Value) gives 0, so the knob starts at the live end.
            imageTrackBarTimeshift.Maximum = 1;

            imageTrackBarTimeshift.Value = imageTrackBarTimeshift.Maximum;
            imageTrackBarTimeshift.ProgressValue = imageTrackBarTimeshift.Maximum;
            imageTrackBarTimeshift_UpdateText();

            // The status timer starts disabled and is switched on by UpdateControls_Capture only
            // while the Timeshifting flag is set.
            statusTimer = new Timer();
            statusTimer.Tick += statusTimer_Tick;
            statusTimer.Enabled = false;
            statusTimer.Interval = 500;

            // The free-disk-space timer runs from the start at the same 500 ms interval, whatever
            // the capture state.
            freeDiskSpaceTimer = new Timer();
            freeDiskSpaceTimer.Tick += freeDiskSpaceTimer_Tick;
            freeDiskSpaceTimer.Enabled = true;
            freeDiskSpaceTimer.Interval = 500;

            UpdateControls_Capture();
        }

        // Updates states of controls and buttons in the video control bar
        private void UpdateControls_Capture()
        {
            // Blending is switched off while Enabled changes and back on afterwards; the same
            // pattern is used for the transport buttons further down.
            buttonMute.EnableBlend = false;
            buttonMute.Enabled = Game.CaptureStateManager.HasState(StateCapture.DeviceInitialized);
            canMute = buttonMute.Enabled;
            buttonMute.EnableBlend = true;
            // A disabled mute button forces the preview to muted; once the device is initialized,
            // the stored setting is applied again.
            if (buttonMute.Enabled == false)
                SetMute(true, true);
            else
                SetMute(Preview_Mute, true);
            
            buttonTogglePreview.EnableBlend = false;
            buttonTogglePreview.Enabled = Game.CaptureStateManager.HasState(StateCapture.DeviceInitialized);
            canTogglePreview = buttonTogglePreview.Enabled;
            buttonTogglePreview.EnableBlend = true;
            // As with mute, a device that is not initialized forces the preview off, otherwise the
            // saved Preview_DisablePreview value is applied.
            if (buttonTogglePreview.Enabled == false)
                DisablePreview(true, true);
            else
                DisablePreview(Preview_Disabled, true);

            Game.VideoCaptureApi.TraceLine(TraceLevel.Info, "[${CLASS}.${METHOD}]");
            UpdateFreeDiskSpace();

            ///////////////////////////////////////////////////////////////////////////////
            bool showCaptureAsChecked = false;
            // canTimeshift is the base gate for capture, snapshot and the live button; it fails
            // for an unsupported device or one that is not initialized.
            bool canTimeshift = true;
            bool showPositionAsEnabled = false;
            bool showTimeAsActive = true;
            var deviceType = Game.VideoCaptureApi.Device_GetType(Game.Settings.CurrentDeviceIndex);
            if (deviceType == VideoCapture_DeviceType.UnsupportedObvotoDevice)
                canTimeshift = false;
            if (!Game.CaptureStateManager.HasState(StateCapture.DeviceInitialized))
                canTimeshift = false;

            if (Game.CaptureStateManager.HasState(StateCapture.Capturing))
            {
                showTimeAsActive = false;
                showCaptureAsChecked = true;
            }

            if (Game.CaptureStateManager.HasState(StateCapture.Capturing))
                showTimeAsActive = false;

            if (Game.CaptureStateManager.HasState(StateCapture.Timeshifting))
            {
                showTimeAsActive = false;
                showPositionAsEnabled = true;
            }

            // The taskbar overlay is only touched when the recording indicator changes;
            // taskbarShowsRecording records what the taskbar currently shows.
            if (showCaptureAsChecked != taskbarShowsRecording)
            {
                try
                {
                    if (showCaptureAsChecked)
                    {
                        if (TaskbarManager.IsPlatformSupported)
                        {
                            // The recording bitmap is turned into an icon handle for the overlay;
                            // a zero handle skips the overlay without raising an error.
                            var hIcon = Resources.btn_recording_active.GetHicon();
                            if (IntPtr.Zero != hIcon)
                            {
                                var icon = Icon.FromHandle(hIcon);
                                if (icon != null)
                                    TaskbarManager.Instance.SetOverlayIcon(Game.UiManager.MainForm.Handle, icon, "");
                            }
                        }
                    }
                    else
                    {
                        if (TaskbarManager.IsPlatformSupported)
                            TaskbarManager.Instance.SetOverlayIcon(Game.UiManager.MainForm.Handle, (Icon)null, "");
                    }
                }
                catch (Exception ex)
                {
                    Game.VideoCaptureApi.TraceLine(TraceLevel.Error, ex.Message);
                }
                // The flag is updated even when setting the overlay threw, so a failed attempt is
                // not retried until the recording state flips again.
                taskbarShowsRecording = showCaptureAsChecked;
            }

            canCapture = canTimeshift;
            // With low disk space, capture is blocked only at the live position; when playback is
            // behind live, capture stays enabled.
            if (canCapture && Game.CaptureStateManager.HasState(StateCapture.SufficientDiskSpace) == false)
            {
                // This refreshes isLive before it is read, so the check uses the current position.
                UpdateIsLiveProperty();
                if (isLive)
                    canCapture = false;
            }
            // Play/pause, rewind, fast-forward and the track bar are only usable while
            // timeshifting.
            canPlayPause = showPositionAsEnabled;


            buttonSnapshot.EnableBlend = false;
            buttonFastRewind.EnableBlend = false;
            buttonPlayPause.EnableBlend = false;
            buttonFastForward.EnableBlend = false;
            buttonLive.EnableBlend = false;

            buttonCapture.Enabled = canCapture;
            advancedLabel4.Enabled = canCapture;
            buttonSnapshot.Enabled = canTimeshift;
            canSnapshot = buttonSnapshot.Enabled;
            buttonFastRewind.Enabled = showPositionAsEnabled;
            buttonPlayPause.Enabled = canPlayPause;
            buttonFastForward.Enabled = showPositionAsEnabled;
            buttonLive.Enabled = canTimeshift;
            imageTrackBarTimeshift.Enabled = showPositionAsEnabled;

            buttonSnapshot.EnableBlend = true;
            buttonFastRewind.EnableBlend = true;
            buttonPlayPause.EnableBlend = true;
            buttonFastForward.EnableBlend = true;
            buttonLive.EnableBlend = true;
            
            // The time display is reset to the empty time only when idle (neither capturing nor
            // timeshifting) and disk space is sufficient.
            if (showTimeAsActive && Game.CaptureStateManager.HasState(StateCapture.SufficientDiskSpace))
                displayPanel.Line1 = GameCaptureGlobals.DISPLAY_EMPTY_TIME;

            buttonFastRewind.Checked = Game.CaptureStateManager.HasState(StateCapture.TimeshiftFastRewind);
            buttonFastForward.Checked = Game.CaptureStateManager.HasState(StateCapture.TimeshiftFastForward);
            // The button shows a pause image while playing in either mode, and a play image
            // otherwise.
            if (Game.CaptureStateManager.HasState(StateCapture.TimeshiftPlaying) || Game.CaptureStateManager.HasState(StateCapture.NoTimeshiftPlaying))
            {
                buttonPlayPause.ImageRegular = Resources.btn_ctrls_pause_active;
                buttonPlayPause.ImageDisabled = Resources.btn_ctrls_pause_disabled;
                buttonPlayPause.ImagePushed = Resources.btn_ctrls_pause_mousedown;
                Game.ToolTips.SetToolTip(buttonPlayPause, Loc.GetString("uiTooltipPlaybackPause"));
            }
            else // stopped or not initial
            {
                buttonPlayPause.ImageRegular = Resources.btn_ctrls_play_active;
                buttonPlayPause.ImageDisabled = Resources.btn_ctrls_play_disabled;
                buttonPlayPause.ImagePushed = Resources.btn_ctrls_play_mousedown;
                Game.ToolTips.SetToolTip(buttonPlayPause, Loc.GetString("uiTooltipPlaybackPlay"));
            }

            // With enough disk space the display uses the 24-pixel timer font and the active
            // colour; the fallback colour applies when no Appearance is set.
            if (Game.CaptureStateManager.HasState(StateCapture.SufficientDiskSpace))
            {
                displayPanel.FontLine1 = new Font(GameCaptureGlobals.TIMER_FONT, 24f, FontStyle.Regular, GraphicsUnit.Pixel);
                if (Game.Appearance != null)
                    displayPanel.ForeColor = Game.Appearance.Display_TextColor_Active;
                else
                    displayPanel.ForeColor = Color.FromArgb(142, 142, 147);
                var low = Loc.GetString("uiCaptureButtonLow");
                // The low-space text is replaced only if it is still showing, so a time value
                // already on the display is kept.
                if (displayPanel.Line1 == low) displayPanel.Line1 = GameCaptureGlobals.DISPLAY_EMPTY_TIME;
            }
            else
            {
                // With low disk space the first line takes the second line's font and the error
                // colour, and shows the localized low-space message.
                displayPanel.FontLine1 = displayPanel.FontLine2;
                if (Game.Appearance != null)
                    displayPanel.ForeColor = Game.Appearance.Display_TextColor_Error;
                else
                    displayPanel.ForeColor = Color.FromArgb(234, 36, 17);
                displayPanel.Line1 = Loc.GetString("uiCaptureButtonLow");
            }

            // Outside timeshifting the track bar falls back to a 1/1 range with the knob at the
            // end, which means a delay of 0.
            if (!Game.CaptureStateManager.HasState(StateCapture.Timeshifting))
            {
                imageTrackBarTimeshift.Maximum = 1;
                imageTrackBarTimeshift.Value = imageTrackBarTimeshift.Maximum;
                imageTrackBarTimeshift.ProgressMaximum = imageTrackBarTimeshift.Maximum;
                imageTrackBarTimeshift.ProgressValue = imageTrackBarTimeshift.Maximum;
                imageTrackBarTimeshift_UpdateText();
            }

            if (statusTimer != null)
            {
                // The status timer is switched only when its state differs from the needed one.
                var enableStatusTimer = Game.CaptureStateManager.HasState(StateCapture.Timeshifting);
                if (enableStatusTimer != statusTimer.Enabled) statusTimer.Enabled = enableStatusTimer;
            }

            // update volume slider
            if (!(Game.UiManager.SidebarCapture?.Parent is VolumePanel volumePanel)) return;
            volumePanel.UpdateState();
        }

        /// <summary>
        /// Each timer is unhooked, disposed and set to null, so a second call finds null fields and
        /// does nothing.
        /// </summary>
        private void ReleaseControls_Capture()
        {
            if (statusTimer != null)
            {
                statusTimer.Enabled = false;
                statusTimer.Tick -= statusTimer_Tick;
                statusTimer.Dispose();
                statusTimer = null;
            }

            if (freeDiskSpaceTimer == null)
                return;

            freeDiskSpaceTimer.Enabled = false;
            freeDiskSpaceTimer.Tick -= freeDiskSpaceTimer_Tick;
            freeDiskSpaceTimer.Dispose();
            freeDiskSpaceTimer = null;
        }

        /// <summary>
        /// Only API-level events are subscribed here; the TimeshiftPlayer events are attached in
        /// Api_TimeshiftStart once a timeshift session exists.
        /// </summary>
        private void InitApi_Capture()
        {
            Game.VideoCaptureApi.TimeshiftStart       += Api_TimeshiftStart;

            Game.VideoCaptureApi.CaptureStarted       += Api_CaptureStarted;
            Game.VideoCaptureApi.CaptureStopped       += Api_CaptureStopped;

            Game.VideoCaptureApi.CaptureState         += Api_CaptureState;
            Game.VideoCaptureApi.LibrarySetDirectoryPath  += Api_LibrarySetDirectoryPath;
            Game.VideoCaptureApi.LibraryAddPropertyItem   += Api_LibraryAddPropertyItem;
        }

        private void ReleaseApi_Capture()
        {
            Game.VideoCaptureApi.TimeshiftStart -= Api_TimeshiftStart;
            // The playback-state handler added in Api_TimeshiftStart is removed here together with
            // the API-level events.
            Game.VideoCaptureApi.TimeshiftPlayer.OnApi_PlayerGetPlaybackState -= Api_PlayerGetPlaybackState;

            Game.VideoCaptureApi.CaptureStarted -= Api_CaptureStarted;
            Game.VideoCaptureApi.CaptureStopped -= Api_CaptureStopped;

            Game.VideoCaptureApi.CaptureState -= Api_CaptureState;
            Game.VideoCaptureApi.LibrarySetDirectoryPath -= Api_LibrarySetDirectoryPath;
            Game.VideoCaptureApi.LibraryAddPropertyItem -= Api_LibraryAddPropertyItem;
        }

        private void Api_TimeshiftStart(bool success)
        {
            // A failed start leaves every state flag untouched.
            if (!success) return;
            BeginInvoke((MethodInvoker)delegate
            {
                Game.VideoCaptureApi.TraceIn(Name, "[${CLASS}.${METHOD}]");

                SetMute(Preview_Mute);

                // Timeshifting and TimeshiftPlaying are set before the player handlers are
                // attached, so the first playback-state update already sees a running session.
                Game.CaptureStateManager.SetState(StateCapture.Timeshifting, true);
                Game.CaptureStateManager.SetState(StateCapture.TimeshiftPlaying, true);
                Game.VideoCaptureApi.TimeshiftPlayer.OnSpeedChanged += Api_PlayerSpeedChanged;
                Game.VideoCaptureApi.TimeshiftPlayer.OnApi_PlayerGetPlaybackState += Api_PlayerGetPlaybackState;

                SetLivePosition();

                UpdatePreviewDecoding();
                // The old overlay timeline is disposed before a new one is created for the
                // session. A negative selectedSceneIndex selects the default timeline.
                overlayTimeline.Dispose();

                overlayTimeline = new COverlayTimeline();
                var isDefaultTimeline = selectedSceneIndex < 0;
                StoreOverlayTimelineEvent(isDefaultTimeline, false);

                Game.VideoCaptureApi.TraceOut(Name, "[${CLASS}.${METHOD}]");
            });
        }

        /// <summary>
        /// Created is checked because BeginInvoke throws when the control has no window handle yet.
        /// </summary>
        private void Api_PlayerSpeedChanged(int speed)
        {
            if (!Created) return;
            BeginInvoke((MethodInvoker)delegate
            {
                // Without mute the speed is reduced to its sign: for example 40 becomes 1 and -40
                // becomes -1. With mute the raw value is kept, so 40 stays 40.
                currentSpeed = Preview_Mute ? speed : speed > 0 ? 1 : speed < 0 ? -1 : 0;
                // A stopped player puts the mute state back from the setting.
                if (currentSpeed == 0)
                    SetMute(Preview_Mute, true);

                UpdateControls_Capture();
            });
        }

        private void Api_PlayerGetPlaybackState(VIDEO_CAPTURE_PLAYBACK_STATE state)
        {
            if (!Created) return;
            BeginInvoke((MethodInvoker)delegate
            {
                // This reduces the speed the same way as the speed-changed handler, so both events
                // keep currentSpeed in one range.
                currentSpeed = Preview_Mute ? state.playSpeed : state.playSpeed > 0 ? 1 : state.playSpeed < 0 ? -1 : 0;
                if (currentSpeed == 0)
                    SetMute(Preview_Mute, true);
                // The position is stored as the overlay timeline offset as well as the current
                // position.
                overlayTimelineOffsetMs = state.position;
                currentPositionMs = state.position;
                maxPositionMs = state.duration;
                // ProgressMaximum may be 0, but Maximum is kept at least 1. For example, a
                // duration of 30000 and a position of 12000 give Maximum 30000 and Value 12000,
                // which is 18000 ms behind live.
                imageTrackBarTimeshift.ProgressMaximum = maxPositionMs > 0 ? (ulong)maxPositionMs : 0;
                // The slider spans the buffer and its knob follows the played position (not
                // while it is dragged); settingTrackBarFromPlayback keeps this from going back as a new delay.
                settingTrackBarFromPlayback = true;
                imageTrackBarTimeshift.Maximum = maxPositionMs > 0 ? (ulong)maxPositionMs : 1;
                if (!timeshiftTrackBarHeld)
                    imageTrackBarTimeshift.Value = currentPositionMs > 0 ? (ulong)currentPositionMs : 0;
                settingTrackBarFromPlayback = false;

                UpdateControls_Capture();
            });
        }

        /// <summary>
        /// The try only covers the BeginInvoke call itself; exceptions thrown inside the queued
        /// delegate happen later on the UI thread and are not caught here.
        /// </summary>
        private void Api_CaptureStarted(VIDEO_CAPTURE_PLAYBACK_STATE state)
        {
            try
            {
                BeginInvoke((MethodInvoker)delegate
                {
                    Game.CaptureStateManager.SetState(StateCapture.Capturing, true);
                    // Recording starts at normal speed at the live position.
                    currentSpeed = 1;
                    SetLivePosition();
                    UpdateControls_Capture();

                    // Usage statistics are optional; when Game.UserStatistics is null, no start
                    // event is logged.
                    if (null != Game.UserStatistics)
                    {
                        ApplicationInsightsEgcw.RecordingParameters eventParams = new ApplicationInsightsEgcw.RecordingParameters();
                        GetRecordingEventParams(ref eventParams);
                        Game.UserStatistics.LogRecordingStart(ref eventParams);
                    }

                    // A flashback (CaptureLastNSeconds) stops once it has started: the recording
                    // holds the buffer from the slider's position to live.
                    if (deactivateRecordingAfterStart)
                    {
                        deactivateRecordingAfterStart = false;
                        ToggleRecording();
                    }
                });
            }
            catch (Exception ex)
            {
                Game.VideoCaptureApi.TraceLine(TraceLevel.Error, ex.Message);
            }
        }

        /// <summary>
        /// The offset is reset on the calling thread right away, before the queued UI work runs.
        /// </summary>
        private void Api_CaptureStopped(bool success)
        {
            overlayTimelineOffsetMs = -1;

            BeginInvoke((MethodInvoker)delegate
            {
                // State changes, the library item and statistics only happen for a successful
                // stop, but the controls are refreshed either way.
                if (success)
                {
                    Game.CaptureStateManager.SetState(StateCapture.Capturing, false);
                    currentSpeed = 0;
                    SetLivePosition();
                    AddLibraryItem(false, recordingIsMasterCopy);

                    if (null != Game.UserStatistics)
                    {
                        ApplicationInsightsEgcw.RecordingParameters eventParams = new ApplicationInsightsEgcw.RecordingParameters();
                        GetRecordingEventParams(ref eventParams);
                        // the recording state keeps the size in KB
                        Game.UserStatistics.LogRecordingStop(ref eventParams, (int)(recordingStatistics.sizeKB / 1024));
                    }
                }

                UpdateControls_Capture();
            });

            // A BackgroundWorker runs on a thread-pool thread; the trace is set up at the start of
            // the worker and shut down at its end.
            var worker = new BackgroundWorker();
            worker.DoWork += (sender, e) =>
            {
                Game.VideoCaptureApi.TraceInit();
                Game.VideoCaptureApi.TraceLine(TraceLevel.Verbose, "[${CLASS}.${METHOD}]");

                // isLive is read here from the worker thread, after the UI-thread update queued above
                // may or may not have run.
                if (isLive)
                    SetLivePosition();

                Game.VideoCaptureApi.TraceLine(TraceLevel.Verbose, "[${CLASS}.${METHOD}]");
                // The overlay timeline is rebuilt for the next session, and the selected scene is
                // applied again to the new timeline. A negative selectedSceneIndex means the
                // default timeline.
                overlayTimeline.Dispose();
                overlayTimeline = new COverlayTimeline();
                var isDefaultTimeline = selectedSceneIndex < 0;
                StoreOverlayTimelineEvent(isDefaultTimeline, true);
                SelectScene(selectedSceneIndex, isDefaultTimeline, false);

                Game.VideoCaptureApi.TraceTerminate();
            };
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Recording-state reports are passed to RecordingStateUpdate on the UI thread, which keeps
        /// the recording statistics that the properties above read.
        /// </summary>
        private void Api_CaptureState(VideoCapture_RecordingState state, bool streamRecording)
        {
            BeginInvoke((MethodInvoker)delegate
            {
                RecordingStateUpdate(state, streamRecording);
            });
        }

        /// <summary>
        /// After a successful library path change, a running timeshift is stopped and started again
        /// on the capture video panel; nothing happens when timeshifting is off.
        /// </summary>
        private void Api_LibrarySetDirectoryPath(bool value)
        {
            if (!value) return;
            BeginInvoke((MethodInvoker)delegate
            {
                var running = Game.CaptureStateManager.HasState(StateCapture.Timeshifting);
                if (!running)
                    return;

                Timeshift_Stop();
                Timeshift_Start(Game.UiManager.VideoPanelCapture.Handle);
            });
        }

        /// <summary>
        /// Apart from the close and export branches, this handler runs on the thread that raised
        /// the event, not the UI thread.
        /// </summary>
        private void Api_LibraryAddPropertyItem(VideoCapture_PropertyItemManaged propertyItem)
        {
            // When closeRequested is set, the arrival of the library item closes the main window instead of
            // updating the selection.
            if (closeRequested)
            {
                // Closing goes through BeginInvoke so the form is closed on the UI thread, and the
                // rest of the handler is skipped.
                BeginInvoke((MethodInvoker)delegate
                {
                    Game.UiManager.MainForm.Close();
                });
                return;
            }

            // The new item's value for the property the library menu groups by decides whether the
            // current group selection still contains the clip.
            var propertyIDString = Game.VideoCaptureApi.Library_GetPropertyItemValue(ref propertyItem.propertyItem, Game.Settings.Edit_SelectedMenuPropertyId);

            if (Game.Settings.Edit_SelectedMenuPropertyId == PropertyIDsMenu.StringID.DateCreated)
            {
                // Creation dates are mapped through the replacement table; a value not in the
                // table becomes an empty string and so matches only an empty group.
                var dateList = Game.Settings.GetCreationDateReplacementString();
                propertyIDString = dateList.ContainsKey(propertyIDString) ? dateList[propertyIDString] : "";
            }

            if (Game.Settings.Edit_SelectedMenuPropertyId == PropertyIDsMenu.StringID.Tags)
            {
                // Tags are split on commas and compared exactly, for example "a,b" gives "a" and
                // "b". An empty tag value leaves the group selection as it is.
                if (propertyIDString.Length > 0)
                {
                    var propertyValue = propertyIDString.Split(',');
                    var found = propertyValue.Any(tag => tag == Game.Settings.Edit_SelectedLibraryGroup);
                    if (!found)
                        Game.Settings.Edit_SelectedLibraryGroup = "";
                }
            }
            else if (Game.Settings.Edit_SelectedLibraryGroup != propertyIDString)
            {
                Game.Settings.Edit_SelectedLibraryGroup = "";
            }

            // The new recording becomes the selected library clip, and CurrentClip is cleared
            // before the groups are rebuilt.
            Game.Settings.Edit_SelectedLibraryClip = propertyItem.propertyItem.baseFilename;
            Game.Settings.CurrentClip = null;

            Game.VideoCaptureApi.Library_GetGroupByMenuPropertyIDs();

            // The last clip is only selected for export when export-after-recording is on, and the
            // selection is queued on the UI thread.
            if (!Game.Settings.Edit_ExportAfterRecording) return;

            BeginInvoke((MethodInvoker)delegate
            {
                Edit_SelectLastClipAsync();
            });
        }

        /// <summary>
        /// Like the other button handlers, only the left mouse button acts.
        /// </summary>
        private void buttonCapture_Click(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            ToggleRecording(false);
        }

        private void buttonSnapshot_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;

            if (MainForm != null)
                MainForm.SaveSnapshotToDesktop(true);
        }

        private void buttonFastRewind_Click(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            if (!Game.CaptureStateManager.HasState(StateCapture.Timeshifting))
                return;

            // Fast-forward is cleared before rewind is set, so the two speed flags are never set
            // together.
            Game.CaptureStateManager.SetState(StateCapture.TimeshiftFastForward, false);
            Game.CaptureStateManager.SetState(StateCapture.TimeshiftFastRewind | StateCapture.TimeshiftPlaying, true);

            // Rewind runs at PLAYER_SPEEDFACTOR times the normal speed of 10, with a negative
            // sign.
            Player_SetSpeed(10 * GameCaptureGlobals.PLAYER_SPEEDFACTOR * -1);
        }

        public void buttonPlayPause_Click(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            if (!Game.CaptureStateManager.HasState(StateCapture.Timeshifting))
            {
                // the game is not running
                // toggle state of not timeshifting play button
                if (!Game.CaptureStateManager.HasState(StateCapture.NoTimeshiftPlaying))
                {
                    // Without timeshift, play/pause only switches the NoTimeshiftPlaying flag,
                    // with speed 10 for playing and 0 for stopped; no player call is made.
                    currentSpeed = 10;
                    Game.CaptureStateManager.SetState(StateCapture.NoTimeshiftPlaying, true);
                }
                else {
                    currentSpeed = 0;
                    Game.CaptureStateManager.SetState(StateCapture.NoTimeshiftPlaying, false);
                }
            }
            else if (!Game.CaptureStateManager.HasState(StateCapture.TimeshiftPlaying)
                     && !Game.CaptureStateManager.HasState(StateCapture.TimeshiftFastForward)
                     && !Game.CaptureStateManager.HasState(StateCapture.TimeshiftFastRewind))
            {
                // We're not moving
                Game.CaptureStateManager.SetState(StateCapture.TimeshiftFastRewind | StateCapture.TimeshiftFastForward, false);
                Game.CaptureStateManager.SetState(StateCapture.TimeshiftPlaying, true);
                // From a standstill, playback resumes at normal speed 10, with both fast flags
                // cleared.
                Player_SetSpeed(10);
            }
            else
            {
                // we're moving
                timeshiftTrackBarHeld = true;
                // timeshiftTrackBarHeld keeps playback-state updates from moving the knob during
                // the pause. Lowering Value by one, if the track bar raises ValueChanged, sends a
                // delay one millisecond larger, which fixes the paused position.
                Player_SetSpeed(0);
                imageTrackBarTimeshift.Value -= 1;
                Game.CaptureStateManager.SetState(StateCapture.TimeshiftFastRewind | StateCapture.TimeshiftFastForward | StateCapture.TimeshiftPlaying, false);
                timeshiftTrackBarHeld = false;
            }

            UpdatePreviewDecoding();
        }

        private void buttonFastForward_Click(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            if (!Game.CaptureStateManager.HasState(StateCapture.Timeshifting))
                return;

            Game.CaptureStateManager.SetState(StateCapture.TimeshiftFastRewind, false);
            Game.CaptureStateManager.SetState(StateCapture.TimeshiftFastForward | StateCapture.TimeshiftPlaying, true);

            Player_SetSpeed(10 * GameCaptureGlobals.PLAYER_SPEEDFACTOR);
        }

        public void buttonLive_Click(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            // Nothing happens when already live.
            if (isLive)
                return;

            if (Game.Settings.Application_EnableTimeshift)
            {
                SetLivePosition();
                Game.CaptureStateManager.SetState(StateCapture.TimeshiftPlaying, true);
            }
            else
            {
                // buttonPlayPause_Click toggles, so it is only called when not yet playing;
                // calling it while playing would stop playback.
                if (!Game.CaptureStateManager.HasState(StateCapture.NoTimeshiftPlaying)) // Check if already playing to avoid toggle
                    buttonPlayPause_Click(this, e);
            }
            
            if (MainForm != null && MainForm.SidebarCapture != null)
                MainForm.SidebarCapture.ShowInstantGameviewOverlay();
        }

        private void buttonMute_Click(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            // Mute is the opposite of the stored setting, which SetMute updates, so repeated
            // clicks alternate.
            SetMute(!Preview_Mute);
        }

        private void buttonTogglePreview_Click(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            DisablePreview(!Preview_Disabled);
        }

        /// <summary>
        /// Trackbar timeshift events
        /// </summary>

        private void imageTrackBarTimeshift_MouseDown(object sender, MouseEventArgs e)
        {
            // While the knob is dragged, the flag stops Api_PlayerGetPlaybackState from moving it,
            // and sound is muted with the API player speed set to -1.
            timeshiftTrackBarHeld = true;

            Game.VideoCaptureApi.Preview_MuteSound(true);
            Game.VideoCaptureApi.Player_SetSpeed(-1);
        }

        private void imageTrackBarTimeshift_MouseUp(object sender, MouseEventArgs e)
        {
            // currentSpeed is applied again on release; without mute it may hold the reduced value
            // -1, 0 or 1 that the player handlers store.
            Player_SetSpeed(currentSpeed);
            // The mute setting is only applied again when the preview is enabled.
            if (!Game.Settings.Preview_DisablePreview)
                Game.VideoCaptureApi.Preview_MuteSound(Game.Settings.Preview_MuteSound);

            timeshiftTrackBarHeld = false;
        }

        private void imageTrackBarTimeshift_ValueChanged(object sender, EventArgs e)
        {
            imageTrackBarTimeshift_UpdateText();
            // The progress bar follows the knob, even for changes made by code.
            imageTrackBarTimeshift.ProgressValue = imageTrackBarTimeshift.Value;
            // While settingTrackBarFromPlayback is set, the value is being changed by code, so the delay is not sent back
            // to the API and no feedback loop forms.
            if (settingTrackBarFromPlayback) return;
            // DesignMode skips the API call while the control is shown in the designer.
            if (!DesignMode)
            {
                // The delay is the distance from the right end: for example Maximum 60000 and
                // Value 45000 give 15000 ms behind live.
                Game.VideoCaptureApi.Timeshift_SetDelayMsec((long)(imageTrackBarTimeshift.Maximum - imageTrackBarTimeshift.Value));
            }

            // Only when timeshifting with low disk space is the Timeshifting flag set again, with
            // true as the third argument.
            var needsUpdate = Game.CaptureStateManager.HasState(StateCapture.Timeshifting) && Game.CaptureStateManager.HasState(StateCapture.SufficientDiskSpace) == false;
            if (!needsUpdate) return;

            Game.CaptureStateManager.SetState(StateCapture.Timeshifting, true, true);
        }
    }
}
