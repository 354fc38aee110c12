/*
 * Drives the capture control bar's timeshift slider, keyboard shortcuts, preview decoding,
 * recording start and stop, and the disk-space readouts. The slider's Value and Maximum, treated
 * as milliseconds, are the shared position state: UpdateIsLiveProperty derives isLive from them,
 * Jump and the Home and End keys move them, and SetFlashbackTime and CaptureLastNSeconds turn the
 * gap to Maximum into a flashback length around ToggleRecording. RecordingStateUpdate copies each
 * update's duration and size into the statistics fields, refreshes the display panel, and stops
 * recording when free space reaches the configured minimum. The lowDiskSpaceStopped flag makes
 * that stop happen once per recording. UpdatePreviewDecoding picks a decoding mode from the
 * sidebar, the settings and isLive, and before Windows 8 it also schedules a delayed preview
 * window refresh on a worker.
 */
namespace GameCapture.GameCaptureUI
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Text;
    using System.Windows.Media.Animation;
    using System.Windows.Shapes;
    using System.Windows.Forms;
    using System.Linq;
    using System.Threading;

    using GameCapture.Controls;
    using GameCapture.UsageStatistics;

    using Obvoto.BaseClasses;
    using Obvoto.BaseClasses.Localization;
    using Obvoto.BaseClasses.UI;
    using Obvoto.VideoCapture;

    using TraceLevel = System.Diagnostics.TraceLevel;

    public partial class GameCaptureControlBar : System.Windows.Forms.UserControl, IDrawableControl
    {
#region Properties
        /// <summary>
        /// isLive is true when the slider sits at its Maximum. With timeshift off the slider is
        /// ignored, and live instead means the NoTimeshiftPlaying state is set. In design mode
        /// timeshift counts as off, so Game.Settings is not read.
        /// </summary>
        private void UpdateIsLiveProperty()
        {
            bool bIsLive = (this.imageTrackBarTimeshift.Maximum == this.imageTrackBarTimeshift.Value);
            bool bTimeshift = DesignMode ? false : Game.Settings.Application_EnableTimeshift;
            if (!bTimeshift)
                bIsLive = Game.CaptureStateManager.HasState(StateCapture.NoTimeshiftPlaying);
            isLive = bIsLive;
        }
#endregion Properties

#region Event handlers
        private void imageTrackBarTimeshift_UpdateText()
        {
            bool bTimeshift = DesignMode ? false : Game.Settings.Application_EnableTimeshift;
            // isLive is recomputed first because the Live button and the slider text below both
            // depend on it.
            UpdateIsLiveProperty();
            // While capturing, the text shows the current position of the capture.
            // While timeshifting away from the end, the text shows the time left to the live position.
            this.buttonLive.Enabled = Game.Settings.Application_EnableTimeshift;
            // With timeshift on, Live is checked only when Maximum is above 1, so an empty buffer
            // (Maximum 0 or 1) is not shown as live even though Value equals Maximum.
            if(!bTimeshift) this.buttonLive.Checked = isLive; else this.buttonLive.Checked = ( isLive && ( imageTrackBarTimeshift.Maximum > 1 ) );

            // Text is shown only while timeshifting and either away from live or paused
            // (currentSpeed 0). Every other case clears it.
            if ( ( ! isLive || currentSpeed == 0 ) && Game.CaptureStateManager.HasState( StateCapture.Timeshifting ) ) {
                if ( Game.CaptureStateManager.HasState( StateCapture.Capturing ) ) {
                    //Left: displays a time different from 00:00:00 depending on where the capture is in time
                    TimeSpan shownTime = new TimeSpan( 0, 0, 0, (int) ( ( imageTrackBarTimeshift.Value + 500 ) / 1000 ) );
                    // Adding 500 before dividing rounds Value to the nearest second: 2499 ms gives
                    // 2 s and 2500 ms gives 3 s. A result of zero seconds leaves the text empty.
                    if ( shownTime.TotalSeconds > 0 )
                        imageTrackBarTimeshift.Text = String.Format(LocalizationInvariant.csi(55003), shownTime.Hours, shownTime.Minutes, shownTime.Seconds);
                    else
                        imageTrackBarTimeshift.Text = "";
                } else {
                    //Right: displays the remaining time left on capture at the value where the button is positioned
                    TimeSpan shownTime = new TimeSpan( 0, 0, 0, (int) ( ( imageTrackBarTimeshift.Maximum - imageTrackBarTimeshift.Value + 500 ) / 1000 ) );
                    // The time to live is Maximum minus Value, rounded the same way: Maximum 10000
                    // and Value 4600 give (5400 + 500) / 1000 = 5 s.
                    if ( shownTime.TotalSeconds > 0 )
                        imageTrackBarTimeshift.Text = String.Format(LocalizationInvariant.csi(55030), shownTime.Hours, shownTime.Minutes, shownTime.Seconds);
                    else
                        imageTrackBarTimeshift.Text = "";
                }
            } else {
                imageTrackBarTimeshift.Text = "";
            }
        }

        private void statusTimer_Tick(
            object sender,
            EventArgs e)
        {
            // Polls the player's playback state on every status timer tick. The arguments -1 and
            // false are passed as they stand.
            Game.VideoCaptureApi.Player_GetPlaybackState(-1, false);
        }

        private void freeDiskSpaceTimer_Tick(
            object sender,
            EventArgs e)
        {
            UpdateFreeDiskSpace();
        }
#endregion Event handlers

#region Internal Methods
        /// <summary>
        /// Maps keys to the same click handlers the buttons use, passing a synthetic left click,
        /// and runs a handler only while its button is enabled. It returns true only when a button
        /// handler ran. Jump, Home and End move the slider but leave the result false. Each case
        /// matches the full key and modifier combination exactly, so a key with an extra modifier
        /// falls through unhandled.
        /// </summary>
        public bool HandleKey_Capture(Keys keyData)
        {
            bool handled = false;

            switch (keyData)
            {
                case Keys.Space:
                    if (this.buttonPlayPause.Enabled)
                    {
                        this.buttonPlayPause_Click(this, new MouseEventArgs(MouseButtons.Left, 0, 0, 0, 0));
                        handled = true;
                    }
                    break;

                // Alt+Left is fast rewind, while plain Left below jumps back one second.
                case Keys.Left | Keys.Alt:
                    if (this.buttonFastRewind.Enabled)
                    {
                        this.buttonFastRewind_Click(this, new MouseEventArgs(MouseButtons.Left, 0, 0, 0, 0));
                        handled = true;
                    }
                    break;

                // Ctrl+Alt+Left steps back 10 s, and adding Shift steps back 60 s. The Right cases
                // mirror these forward.
                case Keys.Left | Keys.Control | Keys.Alt:
                    Jump(-10000);
                    break;

                case Keys.Left | Keys.Shift | Keys.Control | Keys.Alt:
                    Jump(-60000);
                    break;

                case Keys.R | Keys.Control:
                    // only when no recording hotkey is configured
                    if (Game.Settings.Hotkey_ToggleRecording == Keys.None)
                    {
                        // The button's Enabled state gates the shortcut, so it cannot start or
                        // stop capture while the button is disabled.
                        if (this.buttonCapture.Enabled)
                        {
                            this.buttonCapture_Click(this, new MouseEventArgs(MouseButtons.Left, 0, 0, 0, 0));
                            handled = true;
                        }
                    }
                    break;

                case Keys.M | Keys.Control:
                    if (this.buttonMute.Enabled)
                    {
                        this.buttonMute_Click(this, new MouseEventArgs(MouseButtons.Left, 0, 0, 0, 0));
                        handled = true;
                    }
                    break;

                case Keys.P | Keys.Control:
                    if (this.buttonTogglePreview.Enabled)
                    {
                        this.buttonTogglePreview_Click(this, new MouseEventArgs(MouseButtons.Left, 0, 0, 0, 0));
                        handled = true;
                    }
                    break;

                case Keys.Home:
                    // Home sets Value straight to Minimum rather than going through Jump, so it
                    // applies even when the Timeshifting state is not set.
                    if (imageTrackBarTimeshift != null) imageTrackBarTimeshift.Value = imageTrackBarTimeshift.Minimum;
                    break;

                case Keys.End:
                    SetLivePosition();
                    break;

                case Keys.Right:
                    Jump(1000);
                    break;

                case Keys.Left:
                    Jump(-1000);
                    break;

                case Keys.Right | Keys.Alt | Keys.Control:
                    Jump(10000);
                    break;

                case Keys.Right | Keys.Shift | Keys.Alt | Keys.Control:
                    Jump(60000);
                    break;

                case Keys.Right | Keys.Alt:
                    if (this.buttonFastForward.Enabled)
                    {
                        this.buttonFastForward_Click(this, new MouseEventArgs(MouseButtons.Left, 0, 0, 0, 0));
                        handled = true;
                    }
                    break;
            }
            return handled;
        }

        /// <summary>
        /// Moves the slider by stepMs and clamps it to Minimum and Maximum. It does nothing while
        /// not timeshifting. A backward step is never allowed to land closer than 3 s to live: with
        /// Maximum 60000 and Value 60000, a step of -1000 gives 59000, which is above 57000, so the
        /// result becomes 57000.
        /// </summary>
        public void Jump(long stepMs)
        {
            if (imageTrackBarTimeshift == null) return;
            if ( ! Game.CaptureStateManager.HasState( StateCapture.Timeshifting ) )
                return;
            // The sum is kept in a long so that a backward step past zero stays negative until the
            // Minimum clamp, and it is cast back to ulong only after clamping.
            long nTimeshiftPosition = (long)imageTrackBarTimeshift.Value + stepMs;
            // to allow fast forwarding back to live position
            if ((stepMs < 0) && (nTimeshiftPosition > (long)imageTrackBarTimeshift.Maximum - 3000))
                nTimeshiftPosition = (long)imageTrackBarTimeshift.Maximum - 3000;
            if ( nTimeshiftPosition < (long)imageTrackBarTimeshift.Minimum )
                nTimeshiftPosition = (long)imageTrackBarTimeshift.Minimum;
            if ( nTimeshiftPosition > (long)imageTrackBarTimeshift.Maximum )
                nTimeshiftPosition = (long)imageTrackBarTimeshift.Maximum;
            if ( nTimeshiftPosition == (long)imageTrackBarTimeshift.Value )
                return; // already at a limit
            imageTrackBarTimeshift.Value = (ulong) nTimeshiftPosition;
        }
#endregion Internal Methods

#region Private Methods
        /// <summary>
        /// Picks the unit by threshold: below 1024 KB the raw KB count is used, below 1024 * 1024
        /// KB it is divided by 1024.0, and above that by 1024.0 * 1024.0. For example, 1536 KB
        /// gives 1.5 in the middle format and 3145728 KB gives 3.0 in the last. Loc.LRM is passed
        /// as the second argument to each format.
        /// </summary>
        private string FormatSize(ulong sizeKB)
        {
            System.Globalization.CultureInfo culture;
            // A name that is no culture gives the invariant one.
            try { culture = new System.Globalization.CultureInfo(LocalizationInvariant.csi(55020)); }
            catch (System.Globalization.CultureNotFoundException) { culture = System.Globalization.CultureInfo.InvariantCulture; }
            if (sizeKB < 1024)
                return String.Format(culture, LocalizationInvariant.csi(55018), sizeKB, Loc.LRM);
            else if (sizeKB < 1024 * 1024)
                return String.Format(culture, LocalizationInvariant.csi(55067), sizeKB / (1024.0), Loc.LRM);
            else
                return String.Format(culture, LocalizationInvariant.csi(55050), sizeKB / (1024.0 * 1024.0), Loc.LRM);
        }

        /// <summary>
        /// The engine is only called when the mode changes or force is set. currentPreviewDecoding is updated after
        /// the call, so it always records the last mode sent.
        /// </summary>
        private void EnablePreviewDecoding(PreviewDecoding previewDecoding, bool force = false)
        {
            if ((currentPreviewDecoding != previewDecoding) || force)
            {
                Game.VideoCaptureApi.TraceLine(TraceLevel.Info, LocalizationInvariant.csi(55077) + previewDecoding + LocalizationInvariant.csi(40121));
                // The engine only receives on or off. EnabledForLivePreview and
                // EnabledForTimeshift both send true, so a switch between those two only traces
                // and updates currentPreviewDecoding.
                Game.VideoCaptureApi.Preview_EnableDecoding(previewDecoding != PreviewDecoding.Off);
                currentPreviewDecoding = previewDecoding;
            }
        }

        /// <summary>
        /// Refreshes the capture video window and then sleeps for sleepResize ms. From another
        /// thread, BeginInvoke queues the delegate and returns at once, so both the refresh and the
        /// sleep then run on the window's thread.
        /// </summary>
        private void UpdatePreviewWindow0(int sleepResize = 500, int sleepRefresh = 500)
        {
            MethodInvoker _resize_self = delegate
            {
                Game.UiManager.VideoWindowCapture.Refresh();
                Thread.Sleep(sleepResize);
            };

            // The window is checked for null when this method is called. The queued delegate reads
            // VideoWindowCapture again when it runs.
            if (Game.UiManager.VideoWindowCapture == null)
                return;
            if (Game.UiManager.VideoWindowCapture.InvokeRequired)
                Game.UiManager.VideoWindowCapture.BeginInvoke(_resize_self);
            else
                _resize_self();
        }

        /// <summary>
        /// A background worker refreshes the window three times. Each pass waits 300 ms and then
        /// calls UpdatePreviewWindow0. The worker brackets its tracing with TraceInit and
        /// TraceTerminate.
        /// </summary>
        private void UpdatePreviewWindow1() {
            BackgroundWorker w = new BackgroundWorker();
            w.DoWork += (object workerSender, DoWorkEventArgs workerArgs) => {
                Game.VideoCaptureApi.TraceInit();
                for (int i = 0; i < 3; i++)
                {
                    Thread.Sleep(300);
                    UpdatePreviewWindow0(500, 500);
                }
                Game.VideoCaptureApi.TraceTerminate();
            };

            // The loop body runs once: j starts at 1, the test 1 > 0 passes and leaves j at 0, and
            // the next test, 0 > 0, fails.
            for (int j = 1; j-- > 0; )
            {
                w.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Each call bumps previewWindowUpdateRequests. A worker that sees the counter rise within its 500 ms wait exits
        /// without refreshing, so a burst of calls ends in a single refresh.
        /// </summary>
        private void UpdatePreviewWindow2()
        {
            previewWindowUpdateRequests++;
            BackgroundWorker worker = new BackgroundWorker();
            worker.DoWork += (object sender, DoWorkEventArgs e) => {
                // The worker reads the counter when it starts running, then checks every 50 ms for
                // 500 ms. For example, with three calls 100 ms apart whose workers start promptly,
                // the first two see the counter rise and return, and only the third refreshes. Two
                // workers that start after both increments read the same value, and both refresh.
                int ctr = previewWindowUpdateRequests;
                DateTime until = DateTime.Now;
                until = until.AddMilliseconds(500);
                while (DateTime.Now < until) {
                    Thread.Sleep(50);
                    if (ctr < previewWindowUpdateRequests) {
                        // As in UpdatePreviewWindow1, tracing from the worker thread is bracketed
                        // by TraceInit and TraceTerminate.
                        Game.VideoCaptureApi.TraceInit();
                        Game.VideoCaptureApi.TraceLine(TraceLevel.Info, LocalizationInvariant.csi(49228));
                        Game.VideoCaptureApi.TraceTerminate();
                        return;
                    }
                }
                // This line is reached only when no newer request arrived during the 500 ms wait.
                UpdatePreviewWindow0(500, 500);
            };
            for (int j = 1; j-- > 0; )
            {
                worker.RunWorkerAsync();
            }
        }

        /// <summary>
        /// Decoding is Off when the sidebar is missing or inactive, or when preview is disabled.
        /// Otherwise the mode follows isLive, so callers need isLive to be current, as
        /// UpdateIsLiveProperty keeps it. Because of the early return, the mute setting and the
        /// window refresh are applied only when the mode actually changes.
        /// </summary>
        public void UpdatePreviewDecoding()
        {
            bool bSidebarActive = Game.UiManager.SidebarCapture != null ? Game.UiManager.SidebarCapture.Active : false;
            bool bDisablePreview = Game.Settings.Preview_DisablePreview;

            PreviewDecoding previewDecoding =
                !bSidebarActive || bDisablePreview ? PreviewDecoding.Off
                   : isLive ? PreviewDecoding.EnabledForLivePreview
                   : PreviewDecoding.EnabledForTimeshift;

            if ( currentPreviewDecoding == previewDecoding )
                return;

            Game.VideoCaptureApi.TraceLine(TraceLevel.Info, LocalizationInvariant.csi(55122) + currentSpeed + LocalizationInvariant.csi(55163) + isLive.ToString() + LocalizationInvariant.csi(55149) + bSidebarActive.ToString() + LocalizationInvariant.csi(55198) + bDisablePreview.ToString() + LocalizationInvariant.csi(55216) + previewDecoding);
            EnablePreviewDecoding(previewDecoding, false);

            // When preview is disabled the sound is muted regardless of the mute setting.
            // Otherwise the mute setting is applied as configured.
            if (Game.Settings.Preview_DisablePreview)
                Game.VideoCaptureApi.Preview_MuteSound(true);        // force the mute when disabling preview
            else
                Game.VideoCaptureApi.Preview_MuteSound(Game.Settings.Preview_MuteSound);        // restore mute

            // The debounced refresh through UpdatePreviewWindow2 is used only before Windows 8.
            if (!SystemInfo.IsWindows8OrHigher())
            {
                UpdatePreviewWindow2();
            }
        }

        /// <summary>
        /// Does nothing unless currentSpeed is 0. Before Windows 8 the timeshift delay is set to maxPositionMs - currentPositionMs
        /// plus 200 ms, e.g. 5000 - 2000 gives 3200.
        /// </summary>
        public void ResetVideoWindowIfPaused()
        {
            if (currentSpeed != 0)
            {
                return;
            }
            if (!SystemInfo.IsWindows8OrHigher())
            {
                Game.VideoCaptureApi.TraceLine(TraceLevel.Info, LocalizationInvariant.csi(55215) + currentPositionMs + LocalizationInvariant.csi(55295));
                long nDeltaMsec = maxPositionMs - currentPositionMs;
                Game.VideoCaptureApi.Timeshift_SetDelayMsec(nDeltaMsec + 200);
            }
            // On every Windows version the refresh is queued through this control's BeginInvoke.
            // The null check runs when the delegate executes, not when it is queued.
            this.BeginInvoke(new MethodInvoker(delegate()
            {
                if (Game.UiManager.VideoWindowCapture == null)
                    return;
                Game.UiManager.VideoWindowCapture.Refresh();
            }));
        }

        /// <summary>
        /// Base fields are filled through a copy typed as the base class. masterCopy is then set
        /// separately, from recordingIsMasterCopy and the stream-command setting.
        /// </summary>
        private void GetRecordingEventParams(ref ApplicationInsightsEgcw.RecordingParameters eventParams)
        {
            ApplicationInsightsEgcw.BaseParameters baseEventParams = eventParams;
            bool forStreaming = false;

            // forStreaming is false here, which asks GetCustomEventParams for the recording
            // variant of the base fields.
            GetCustomEventParams(ref baseEventParams, forStreaming);
            // flashbackSeconds was set by SetFlashbackTime when the recording started.
            eventParams.flashbackSec = flashbackSeconds;

            eventParams.masterCopy = recordingIsMasterCopy && Game.Settings.Application_EnableStreamCommand;
        }

        /// <summary>
        /// flashbackSeconds holds whole seconds behind live, truncated: 45900 ms gives 45. recordingStatistics.durationMs keeps the
        /// full 45900 ms. Both are 0 or untouched without timeshift.
        /// </summary>
        private void SetFlashbackTime()
        {
            int flashbackSecInt = Game.Settings.Application_EnableTimeshift ?
                Convert.ToInt32( (this.imageTrackBarTimeshift.Maximum - this.imageTrackBarTimeshift.Value) / 1000) : 0;
            if ( Game.Settings.Application_EnableTimeshift ) {
                // Maximum minus Value is the distance behind live in ms, and it becomes the
                // recording's starting duration.
                ulong nTimeshift = this.imageTrackBarTimeshift.Maximum - this.imageTrackBarTimeshift.Value;
                recordingStatistics.durationMs = nTimeshift;
            }
            flashbackSeconds = flashbackSecInt;
        }
#endregion Private methods

#region Recording Update
        /// <summary>
        /// The Capturing state selects the branch. Starting is refused, with no capture call, when
        /// either sidebar tag box is empty or when MainForm disallows capturing. Otherwise the
        /// method switches the button and indicator to the recording look, saves a snapshot next to
        /// the recording, resets the statistics, starts capture and then calls SetFlashbackTime.
        /// Stopping reverses the look, saves the overlay events and then stops capture.
        /// </summary>
        public 
        void ToggleRecording(
            bool deactivateAfterStart=false)
        {
            Game.VideoCaptureApi.TraceIn(this.Name, LocalizationInvariant.csi(55291));
            if ( !Game.CaptureStateManager.HasState( StateCapture.Capturing ) )
            {
                // This is stored before the checks below, so it keeps the new value even when
                // those checks cancel the start.
                deactivateRecordingAfterStart = deactivateAfterStart;
                if (Game.UiManager.SidebarCapture != null)
                {
                    if (Game.UiManager.SidebarCapture.TextBoxTagsGame != null && Game.UiManager.SidebarCapture.TextBoxTagsTitle != null)
                    {
                        // Both tag boxes must be non-empty, and this check applies only when both
                        // boxes exist.
                        if (Game.UiManager.SidebarCapture.TextBoxTagsGame.TextBoxText.Length <= 0 || Game.UiManager.SidebarCapture.TextBoxTagsTitle.TextBoxText.Length <= 0)
                        {
                            string message = String.Format(Loc.GetString(LocalizationInvariant.csi(55275)), Loc.GetString(LocalizationInvariant.csi(53302)), Loc.GetString(LocalizationInvariant.csi(53337)));
                            Game.UiManager.ShowMessageBox(true, Loc.GetString(LocalizationInvariant.csi(53345)), message, Loc.GetString(LocalizationInvariant.csi(35919)), MessageBoxIcon.Warning);
                            // When both boxes are empty, focus goes to the game box first.
                            if (Game.UiManager.SidebarCapture.TextBoxTagsGame.TextBoxText.Length <= 0)
                                ((Control)Game.UiManager.SidebarCapture.TextBoxTagsGame).Focus();
                            else if (Game.UiManager.SidebarCapture.TextBoxTagsTitle.TextBoxText.Length <= 0)
                                ((Control)Game.UiManager.SidebarCapture.TextBoxTagsTitle).Focus();
                            return;
                        }
                    }
                }

                // No recording while protected content is shown.
                if (this.MainForm != null && !this.MainForm.CapturingAllowed)
                    return;

                Game.VideoCaptureApi.TraceLine(TraceLevel.Info, LocalizationInvariant.csi(53426));

                // The button gets the recording image set, shows its loading icon and gets the
                // recording tooltip. The stop branch puts back the record images and hides the
                // icon.
                if (this.buttonCapture != null)
                {
                    this.buttonCapture.ImageRegular = GameCapture.Properties.Resources.btn_recording_active;
                    this.buttonCapture.ImagePushed = GameCapture.Properties.Resources.btn_recording_mousedown;
                    this.buttonCapture.ImageDisabled = GameCapture.Properties.Resources.btn_recording_disabled;
                    this.buttonCapture.LoadingIconEnabled = true;
                    Game.ToolTips.SetToolTip(this.buttonCapture, Loc.GetString(LocalizationInvariant.csi(53410)));

                    if (Game.UiManager.VideoWindowCapture != null)
                    {
                        Game.UiManager.VideoWindowCapture.RecordingAndOnAirIndicator.Recording = true;
                    }
                }

                // fileName, which may be null, is what capture is started with. It is only traced
                // when it is not null.
                string fileName = Game.Settings.GetRecordingFilePath(true);
                if (fileName != null)
                    Game.VideoCaptureApi.TraceLine(TraceLevel.Info, LocalizationInvariant.csi(53490) + fileName);

                try
                {
                    // The snapshot path is the directory of GetRecordingFilePath(false), combined
                    // with CAPTURE_SNAPSHOT_FILENAME and given the PNG extension. Any exception
                    // here, including one from SaveSnapshot, is dumped, and the start continues.
                    string path = Game.Settings.GetRecordingFilePath(false);
                    if (!string.IsNullOrEmpty(path))
                    {
                        Game.VideoCaptureApi.TraceLine(TraceLevel.Info, LocalizationInvariant.csi(53475) + path);
                        path = System.IO.Path.GetDirectoryName(path);
                        Game.VideoCaptureApi.TraceLine(TraceLevel.Info, LocalizationInvariant.csi(53524) + path);
                        path = System.IO.Path.Combine(path, GameCaptureGlobals.CAPTURE_SNAPSHOT_FILENAME);
                        path = System.IO.Path.ChangeExtension(path, GameCaptureGlobals.EXTENSION_PNG);
                        Game.UiManager.SidebarCapture.SaveSnapshot(true, path, 100, true, false);
                    }
                }
                catch (Exception ex)
                {
                    Game.DumpException(ex, false, true);
                }

                // Clearing lowDiskSpaceStopped re-arms the low-disk check in RecordingStateUpdate. The counters
                // restart for the new file.
                lowDiskSpaceStopped = false;
                recordingStatistics.durationMs = 0;
                recordingStatistics.sizeKB = 0;
                recordingStatistics.recordingStarted = DateTime.Now;

                // Timeshift settings are passed with the start only when timeshift is off and file
                // segmentation is forced. Every other combination uses the plain start.
                if (!Game.Settings.Application_EnableTimeshift && Game.Settings.Application_ForceFileSegmentation) {
                    VideoCapture_TimeshiftSettings nSettings = Game.Settings.GetTimeshiftSettings();
                    Game.VideoCaptureApi.Capture_StartCapturing_SetTimeshiftSettings(fileName, true, ref nSettings);
                } else
                    Game.VideoCaptureApi.Capture_StartCapturing(fileName, true);

                // This runs after capture starts and reads the slider at that moment. With
                // timeshift on, it overwrites the durationMs that was zeroed above with the gap to
                // live.
                SetFlashbackTime();
            }
            else
            {
                // The stop branch runs when the Capturing state is already set.
                Game.VideoCaptureApi.TraceLine(TraceLevel.Info, LocalizationInvariant.csi(53514));

                if (this.buttonCapture != null)
                {
                    this.buttonCapture.ImageRegular = GameCapture.Properties.Resources.btn_record_active;
                    this.buttonCapture.ImagePushed = GameCapture.Properties.Resources.btn_record_mousedown;
                    this.buttonCapture.ImageDisabled = GameCapture.Properties.Resources.btn_record_disabled;
                    this.buttonCapture.LoadingIconEnabled = false;
                    Game.ToolTips.SetToolTip(this.buttonCapture, Loc.GetString(LocalizationInvariant.csi(44957)));

                    if (Game.UiManager.VideoWindowCapture != null)
                    {
                        Game.UiManager.VideoWindowCapture.RecordingAndOnAirIndicator.Recording = false;
                    }
                }
                try
                {
                    // Overlay event times are shifted by -overlayTimelineOffsetMs and saved next to the recording
                    // before capture stops. A failure here is logged and the stop still happens.
                    this.overlayTimeline.UpdateTimestamps(-this.overlayTimelineOffsetMs);
                    this.overlayTimeline.RemoveEventsNotNeeded();
                    // The overlay file goes in the recording's directory, under the name
                    // EGC_OVL_OVERLAY_EVENTS_FILE. Nothing is saved when the path is null or
                    // empty.
                    String pathOverlayEvents = Game.Settings.GetRecordingFilePath(false);

                    if (!String.IsNullOrEmpty(pathOverlayEvents))
                    {
                        pathOverlayEvents = System.IO.Path.GetDirectoryName(pathOverlayEvents);
                        pathOverlayEvents = System.IO.Path.Combine(pathOverlayEvents, SwigVideoCaptureApi.EGC_OVL_OVERLAY_EVENTS_FILE);
                        overlayTimeline.SaveToDisk(pathOverlayEvents);
                    }
                }
                catch (Exception ex)
                {
                    Game.DumpException(ex, false, true);
                }
                Game.VideoCaptureApi.Capture_StopCapturing();
            }
            Game.VideoCaptureApi.TraceOut(this.Name, LocalizationInvariant.csi(55291));
        }

        /// <summary>
        /// Works only when not capturing and with timeshift enabled. It moves the slider nSeconds
        /// back from Maximum, floored at 0, and then starts recording with deactivateAfterStart
        /// true. For example, Maximum 90000 with 30 s gives Value 60000, and with 120 s gives
        /// -30000, which is floored to 0.
        /// </summary>
        public void CaptureLastNSeconds(ulong nSeconds)
        {
            if ( ! Game.CaptureStateManager.HasState( StateCapture.Capturing ) ) {
                if ( Game.Settings.Application_EnableTimeshift ) {
                    this.imageTrackBarTimeshift.Value =(ulong) Math.Max(0, (int) this.imageTrackBarTimeshift.Maximum - (int) nSeconds * 1000);
                    ToggleRecording(true);
                }
            }
        }

        private string GetDiskName(ref System.IO.DriveInfo driveInfo)
        {
            string strDiskName = "";
            try
            {
                // Builds the label followed by the drive in brackets, or the drive alone when the
                // label is empty, and ends with Loc.LRM. Any exception is swallowed, and the text
                // built so far, usually empty, is returned.
                string drive = driveInfo.Name.Replace(LocalizationInvariant.csi(38376), "");
                string name = driveInfo.VolumeLabel;
                strDiskName = name;
                if (String.IsNullOrEmpty(strDiskName))
                    strDiskName = drive + Loc.LRM;
                else
                    strDiskName = strDiskName + LocalizationInvariant.csi(48581) + drive + LocalizationInvariant.csi(40121) + Loc.LRM;
            }
            catch
            {
            }

            return strDiskName;
        }

        /// <summary>
        /// Ignored when no capture, timeshift or stream recording is active, and after a low-disk
        /// stop until the next recording start resets lowDiskSpaceStopped.
        /// </summary>
        void
        RecordingStateUpdate(
            VideoCapture_RecordingState inRecordingState,
            bool streamRecording)
        {
            if ( !Game.CaptureStateManager.HasState( StateCapture.Capturing )
              && !Game.CaptureStateManager.HasState( StateCapture.Timeshifting )
              && !Game.CaptureStateManager.HasState( StateCapture.StreamingRecording ) )
                return;
            // lowDiskSpaceStopped stops the warning and toggle from repeating on every update once the disk is
            // low.
            if (lowDiskSpaceStopped)
                return;
            // The streamRecording flag selects the statistics. A file update fills
            // recordingStatistics only while Capturing, and a stream copy update fills
            // streamCopyStatistics only while StreamingRecording.
            if (Game.CaptureStateManager.HasState(StateCapture.Capturing) && !streamRecording)
            {
                recordingStatistics.durationMs = inRecordingState.durationMs;
                recordingStatistics.sizeKB = (long)inRecordingState.sizeKB;
            }
            else if (Game.CaptureStateManager.HasState(StateCapture.StreamingRecording) && streamRecording)
            {
                streamCopyStatistics.durationMs = inRecordingState.durationMs;
                streamCopyStatistics.sizeKB = (long)inRecordingState.sizeKB;
            }

            if (!streamRecording)
            {
                // Milliseconds are truncated to whole seconds: 3725999 ms gives 3725 s, shown as
                // 1:02:05. Line1 changes only while the SufficientDiskSpace state is set.
                TimeSpan nTimeElapsed = new TimeSpan(0, 0, (int)inRecordingState.durationMs / 1000);
                string strFile = String.Format(LocalizationInvariant.csi(55003), nTimeElapsed.Hours, nTimeElapsed.Minutes, nTimeElapsed.Seconds);
                string strSize = FormatSize(inRecordingState.sizeKB);
                if (Game.CaptureStateManager.HasState(StateCapture.SufficientDiskSpace))
                {
                    this.displayPanel.Line1 = strFile;
                }
            }
            // This refreshes Line2 and the SufficientDiskSpace state on every update.
            UpdateFreeDiskSpace();
            if (Game.CaptureStateManager.HasState(StateCapture.Capturing) || Game.CaptureStateManager.HasState(StateCapture.StreamingRecording))
            {
                ulong nDiskSpaceKb = 0;
                string strDiskName = "";
                // If the DriveInfo or free-space query throws, nDiskSpaceKb stays 0, which meets
                // the minimum check below and stops recording.
                try
                {
                    System.IO.DriveInfo driveInfo = new System.IO.DriveInfo(Game.Settings.Capture_LibraryDirectory);
                    nDiskSpaceKb = (ulong)(driveInfo.AvailableFreeSpace / 1024);
                    strDiskName = GetDiskName(ref driveInfo);
                }
                catch
                { }

                // The stop happens at or below the configured minimum. A file recording stops
                // through ToggleRecording, and a stream recording stops by clearing its state.
                if (nDiskSpaceKb <= Game.Settings.Capture_MinFreeHardDiskSpaceKB)
                {
                    // This is set before stopping, so later updates return early until a new
                    // ToggleRecording start clears it.
                    lowDiskSpaceStopped = true;

                    if (Game.CaptureStateManager.HasState(StateCapture.Capturing))
                    {
                        this.ToggleRecording(false);
                    }
                    else if (Game.CaptureStateManager.HasState(StateCapture.StreamingRecording))
                    {
                        Game.CaptureStateManager.SetState(StateCapture.StreamingRecording, false, false);
                    }
                    // The minimum in KB is divided by 1024 before it goes into the message:
                    // 2097152 gives 2048.
                    ulong nGBytes = (ulong)(Game.Settings.Capture_MinFreeHardDiskSpaceKB / 1024);
                    string message = String.Format(Loc.GetString(LocalizationInvariant.csi(53563)),
                        nGBytes, strDiskName);
                    Game.UiManager.ShowMessageBox(true, Loc.GetString(LocalizationInvariant.csi(54931)),
                        message, Loc.GetString(LocalizationInvariant.csi(35919)), MessageBoxIcon.Warning,
                        true, LocalizationInvariant.csi(54931));
                }
            }

            if (!Game.Settings.Application_EnableTimeshift)
            {
                // Without timeshift, a pending timeline event is stored on each update through
                // storeTimeLineDelegate, when one is set.
                if (timelineEventPending)
                {
                    if(storeTimeLineDelegate!=null)
                        storeTimeLineDelegate();
                }
            }
        }
#endregion Recording Update

        /// <summary>
        /// Returns early when Settings is null or the DriveInfo cannot be created, and the second
        /// case is traced. A failed free-space read leaves 0 KB, which is then displayed and counts
        /// as insufficient.
        /// </summary>
        private void UpdateFreeDiskSpace()
        {
            if (Game.Settings == null)
                return;

            System.IO.DriveInfo driveInfo = null;
            try
            {
                driveInfo = new System.IO.DriveInfo(Game.Settings.Capture_LibraryDirectory);
            }
            catch (Exception e)
            {
                Game.VideoCaptureApi.TraceLine(TraceLevel.Error, e.Message);
            }

            if (driveInfo == null)
                return;

            ulong nDiskSpaceKb = 0;
            try
            {
                nDiskSpaceKb = (ulong)(driveInfo.AvailableFreeSpace / 1024);
            }
            catch
            {
                // ignore
            }

            // Update the remaining free space left label in the footer with the new number
            string strSize = FormatSize(nDiskSpaceKb);
            if (strSize.Length > 0)
                this.displayPanel.Line2 = String.Format(Loc.GetString(LocalizationInvariant.csi(53623)), strSize, GetDiskName(ref driveInfo));
            else
                this.displayPanel.Line2 = "";

            // Track whether there is still enough free disk space
            bool bSufficient = true;
            // This uses strictly less than, while RecordingStateUpdate stops at or below the same
            // minimum.
            if (nDiskSpaceKb < Game.Settings.Capture_MinFreeHardDiskSpaceKB)
            {
                bSufficient = false;
            }
            // The state is set only when it differs from the current one, so an unchanged value is
            // not set again on every timer tick.
            if (bSufficient != Game.CaptureStateManager.HasState(StateCapture.SufficientDiskSpace))
            {
                Game.CaptureStateManager.SetState(StateCapture.SufficientDiskSpace, bSufficient, false);
            }
        }
    }
}
