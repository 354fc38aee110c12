/*
 * Drives the streaming part of the capture control bar. UpdateControls_Streaming derives the
 * toggle button, the provider logo and the format from capture states and the sidebar's account,
 * server and provider choices. A start goes from ToggleStreaming to StartStreaming, which sets
 * StreamingPending, fetches a stream key asynchronously and then hands settings to the capture
 * API. API events arrive off the UI thread and are marshalled with BeginInvoke before they change
 * StreamingPending, StreamingTransitioning and Streaming. YouTube streams pass through a
 * transitioning phase that a background worker shows as a pulsing LED until the first data sent
 * switches them live. InitApi_Streaming and ReleaseApi_Streaming, like the timers and worker
 * released here, must be paired.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net;

using Obvoto.BaseClasses;
using Obvoto.BaseClasses.Streaming;
using Obvoto.BaseClasses.Streaming.YouTubeStreaming;
using Obvoto.BaseClasses.Localization;
using Obvoto.BaseClasses.UI;

using Obvoto.VideoCapture;
using GameCapture.UsageStatistics;

using GameCapture.Controls;
using GameCapture.Controls.WPF;

using Microsoft.ApplicationInsights;


namespace GameCapture.GameCaptureUI
{
    public partial class GameCaptureControlBar : UserControl, IDrawableControl
    {
        /// <summary>
        /// Forwards to the capture API's trace so streaming messages share its log.
        /// </summary>
        private void TraceLine(TraceLevel level, string text)
        {
            Game.VideoCaptureApi.TraceLine(level, text);
        }

        // The live commentary's last peak levels (dB per channel), as the capture sidebar hands
        // them on.
        private float[] dubbingAudioPeakDbLeft = new float[0];
        /// <summary>
        /// Starts as an empty array, not null, so readers can take its length before the first
        /// update arrives.
        /// </summary>
        private float[] dubbingAudioPeakDbRight = new float[0];

        /// <summary>
        /// Stores the caller's array references as given; later changes the caller makes to those
        /// arrays are visible here.
        /// </summary>
        public void SetDubbingAudioPeakDb(float[] left, float[] right)
        {
            dubbingAudioPeakDbLeft = left;
            dubbingAudioPeakDbRight = right;
        }

        /// <summary>
        /// Nothing is updated unless the toggle button, the logo, MainForm and its capture sidebar
        /// all exist; any one being null leaves the whole bar untouched.
        /// </summary>
        public void UpdateControls_Streaming()
        {
            if (this.buttonStreamingToggle != null)
            {
                if (this.pictureBoxStreamingLogo != null)
                {
                    if (this.MainForm != null)
                    {
                        if (this.MainForm.SidebarCapture != null)
                        {
                            // Update button state
                            bool hasDevice = Game.CaptureStateManager.HasState(StateCapture.DeviceInitialized);
                            bool hasAccount = this.MainForm.SidebarCapture.HasStreamingAccounts();
                            bool hasStreamingServers = this.MainForm.SidebarCapture.HasStreamingServers();

                            // Transitioning counts as streaming here, so a YouTube stream that is
                            // not live yet still lets the button act as a stop.
                            bool isCurrentlyStreaming = Game.CaptureStateManager.HasState(StateCapture.Streaming) ||
                                                        Game.CaptureStateManager.HasState(StateCapture.StreamingTransitioning);

                            bool isCurrentlyTransitioning = Game.CaptureStateManager.HasState(StateCapture.StreamingTransitioning);

                            // Pending is the window between a start request and the API's started
                            // or stopped notification.
                            bool isCurrentlyLoading = Game.CaptureStateManager.HasState(StateCapture.StreamingPending);

                            bool isYouTubeSelected = (this.MainForm.SidebarCapture.SelectedStreamingProvider == GameCapture_StreamingProvider.YouTube);
                            bool isServerSelected = this.MainForm.SidebarCapture.IsStreamingServerSelected();
                            bool hasVideo = Game.CaptureStateManager.HasState(StateCapture.VideoPresent);

                            // The Enabled and cursor changes below happen with blending switched
                            // off; blending is switched back on right after them.
                            this.buttonStreamingToggle.EnableBlend = false;

                            // A fresh start needs all five: an initialized device, an account,
                            // servers, a selected server and video present. For example, no video
                            // present leaves isEnabled false even with everything else in place.
                            bool isEnabled = hasDevice &&
                                             hasAccount &&
                                             hasStreamingServers &&
                                             isServerSelected &&
                                             hasVideo;

                            // Reads the button's current Enabled before it is reassigned, so this
                            // only holds back a button that was enabled, idle and on YouTube while
                            // the sidebar's status text is still unset.
                            if (this.buttonStreamingToggle.Enabled &&
                                !isCurrentlyStreaming &&
                                !isCurrentlyTransitioning &&
                                !isCurrentlyLoading &&
                                isYouTubeSelected &&
                                !this.MainForm.SidebarCapture.IsStreamingStatusTextSet())
                            {
                                // YouTube app flipping is still loading
                                isEnabled = false;
                            }

                            // Any active, transitioning or pending stream keeps the button enabled
                            // even when the start conditions fail, so the user can still stop it.
                            this.buttonStreamingToggle.Enabled = (isEnabled || isCurrentlyStreaming || isCurrentlyTransitioning || isCurrentlyLoading);
                            this.advancedLabel3.Enabled = this.buttonStreamingToggle.Enabled;
                            // The logo is shown whenever an account exists, whatever provider
                            // image is found below.
                            this.pictureBoxStreamingLogo.Visible = hasAccount;

                            if (this.MainForm.SidebarCapture.SelectedStreamingManager != null)
                                this.pictureBoxStreamingLogo.Cursor = this.MainForm.SidebarCapture.SelectedStreamingManager.CanOpenChannelUrl ? Cursors.Hand : Cursors.Default;

                            this.buttonStreamingToggle.EnableBlend = true;

                            // Update control
                            Image image = null;
                            // Providers with no case here, such as Invalid, leave image null.
                            switch (this.MainForm.SidebarCapture.SelectedStreamingProvider)
                            {
                                case GameCapture_StreamingProvider.TwitchTV:
                                    image = Properties.Resources.logo_streaming_twitch_grey;
                                    break;

                                case GameCapture_StreamingProvider.YouTube:
                                    image = Properties.Resources.logo_streaming_youtube_grey;
                                    break;

                                case GameCapture_StreamingProvider.Ustream:
                                    image = Properties.Resources.logo_streaming_ustream_grey;
                                    break;

                                case GameCapture_StreamingProvider.Dailymotion:
                                    image = Properties.Resources.logo_streaming_dailymotion_grey;
                                    break;

                                case GameCapture_StreamingProvider.Facebook:
                                    image = Properties.Resources.logo_streaming_facebook_grey;
                                    break;

                                case GameCapture_StreamingProvider.RestreamIo:
                                    image = Properties.Resources.logo_streaming_restream_grey;
                                    break;

                                case GameCapture_StreamingProvider.CustomRtmp:
                                    image = this.MainForm.SidebarCapture.ImageLogoStreamingRtmp;
                                    break;
                            }
                            // A null image keeps whatever logo was set before rather than clearing
                            // it.
                            if (image != null)
                                this.pictureBoxStreamingLogo.Image = image;

                            // Set visibility
                            if (this.tableLayoutPanelLogoBox != null)
                            {
                                bool visibilityLogoBox = (hasAccount && this.pictureBoxStreamingLogo.Image != null);
                                // Layout is recomputed only when the logo box's visibility really
                                // changes, not on every update.
                                if (this.tableLayoutPanelLogoBox.Visible != visibilityLogoBox)
                                {
                                    this.tableLayoutPanelLogoBox.Visible = visibilityLogoBox;
                                    UpdateDisplaySizing();
                                }
                            }

                            // In the designer the method stops here, before Game.Settings is read.
                            if (this.DesignMode)
                                return;

                            // Update streaming format
                            int bitrateTier = Game.Settings.GetStreamingBitrateKbps(this.MainForm.SidebarCapture.SelectedStreamingProvider);

                            // The bitrate comes from the per-provider setting, so switching
                            // provider can change the shown format.
                            UpdateStreamingFormat(bitrateTier);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each member is disabled or cancelled first, then unhooked, disposed and set to null, so
        /// a second call skips it.
        /// </summary>
        private void ReleaseControls_Streaming()
        {
            VideoCaptureApiEx api = Game.VideoCaptureApi;
            {
                // TraceIn here is paired with the TraceOut after the block.
                api.TraceIn(this.Name, "Release streaming");

                if (this.timerStreamingStatistics != null)
                {
                    this.timerStreamingStatistics.Enabled = false;
                    this.timerStreamingStatistics.Tick -= new EventHandler(timerStreamingStatistics_Tick);
                    this.timerStreamingStatistics.Dispose();
                    this.timerStreamingStatistics = null;
                }

                if (this.backgroundWorkerStreamingTransition != null)
                {
                    // CancelAsync sets CancellationPending, which the DoWork loop checks before
                    // each LED pulse.
                    this.backgroundWorkerStreamingTransition.CancelAsync();
                    this.backgroundWorkerStreamingTransition.DoWork -= new DoWorkEventHandler(backgroundWorkerStreamingTransition_DoWork);
                    this.backgroundWorkerStreamingTransition.Dispose();
                    this.backgroundWorkerStreamingTransition = null;
                }

                if (this.timerPulsingLed != null)
                {
                    this.timerPulsingLed.Enabled = false;
                    this.timerPulsingLed.Tick -= new EventHandler(timerPulsingLed_Tick);
                    this.timerPulsingLed.Dispose();
                    this.timerPulsingLed = null;
                }
            }
            Game.VideoCaptureApi.TraceOut(this.Name, "Release streaming");
        }

        /// <summary>
        /// Must be balanced by ReleaseApi_Streaming; each subscription here has a matching removal
        /// there.
        /// </summary>
        private void InitApi_Streaming()
        {
            Game.VideoCaptureApi.StreamingStarted += new HttpStatusDelegate(Api_StreamingStarted);
            Game.VideoCaptureApi.StreamingStopped += new BoolDelegate(Api_StreamingStopped);
            Game.VideoCaptureApi.StreamingError += new VideoCaptureApiEx.StreamingError_Delegate(Api_StreamingError);
            Game.VideoCaptureApi.StreamingFirstDataSent += new VoidDelegate(Api_StreamingFirstDataSent);

            Game.VideoCaptureApi.StreamingFrameRate_DataSent += new VideoCaptureApiEx.StreamingFrameRate_Delegate(Api_StreamingFrameRate_DataSent);
            Game.VideoCaptureApi.StreamingFrameRate_DataEncoded += new VideoCaptureApiEx.StreamingFrameRate_Delegate(Api_StreamingFrameRate_DataEncoded);
        }

        private void ReleaseApi_Streaming()
        {
            // Removing a new delegate instance works because delegates compare equal when they
            // wrap the same method on the same target.
            Game.VideoCaptureApi.StreamingStarted -= new HttpStatusDelegate(Api_StreamingStarted);
            Game.VideoCaptureApi.StreamingStopped -= new BoolDelegate(Api_StreamingStopped);
            Game.VideoCaptureApi.StreamingError -= new VideoCaptureApiEx.StreamingError_Delegate(Api_StreamingError);
            Game.VideoCaptureApi.StreamingFirstDataSent -= new VoidDelegate(Api_StreamingFirstDataSent);

            Game.VideoCaptureApi.StreamingFrameRate_DataSent -= new VideoCaptureApiEx.StreamingFrameRate_Delegate(Api_StreamingFrameRate_DataSent);
            Game.VideoCaptureApi.StreamingFrameRate_DataEncoded -= new VideoCaptureApiEx.StreamingFrameRate_Delegate(Api_StreamingFrameRate_DataEncoded);
        }

        /// <summary>
        /// Returns true when the key was consumed. Ctrl+Alt+S is consumed whenever the button is
        /// enabled, even while pending, when it starts or stops nothing.
        /// </summary>
        public bool HandleKey_Streaming(Keys keyData)
        {
            bool result = false;

            switch (keyData)
            {
                case Keys.S | Keys.Control | Keys.Alt: 		// Stream Shortcut

                    if (this.buttonStreamingToggle.Enabled)
                    {
                        if (!Game.CaptureStateManager.HasState(StateCapture.StreamingPending))
                        {
                            // Goes through the click handler with a synthetic left click, so a
                            // shortcut behaves like pressing the button.
                            buttonStreamingToggle_Click(this, new MouseEventArgs(MouseButtons.Left, 0, 0, 0, 0));
                        }
                        result = true;
                    }
                    break;
            }
            return result;
        }

        /// <summary>
        /// Right and middle clicks are ignored.
        /// </summary>
        void buttonStreamingToggle_Click(object sender, MouseEventArgs e)
        {
            if (e.Button != System.Windows.Forms.MouseButtons.Left)
                return;

            // Holding Ctrl at click time passes false, which later becomes the YouTubePublicEvent
            // flag of the stream settings.
            bool streamToDefaultEvent = !(Control.ModifierKeys == Keys.Control);
            ToggleStreaming(streamToDefaultEvent);
        }

        /// <summary>
        /// Opens the channel page of the selected account; does nothing without an account, its
        /// access token or a streaming manager.
        /// </summary>
        void pictureBoxStreamingLogo_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != System.Windows.Forms.MouseButtons.Left)
                return;

            ComboBoxStreamingItem selectedAccount = this.MainForm.SidebarCapture.GetStreamingAccount();

            if (selectedAccount == null)
                return;

            if (selectedAccount.accessToken == null)
                return;

            if (this.MainForm.SidebarCapture.SelectedStreamingManager == null)
                return;

            this.MainForm.SidebarCapture.SelectedStreamingManager.OpenChannelUrl(selectedAccount.accessToken);
        }

        /// <summary>
        /// Polls the selected manager for statistics on each tick and shows viewer figures.
        /// </summary>
        void timerStreamingStatistics_Tick(object sender, EventArgs e)
        {
            // Update interval in case it has changed
            this.timerStreamingStatistics.Interval = streamingStatisticsIntervalMs;

            ComboBoxStreamingItem selectedAccount = this.MainForm.SidebarCapture.GetStreamingAccount();

            if (selectedAccount == null)
                return;

            // Get statistics from streaming manager
            if (this.MainForm != null &&
                this.MainForm.SidebarCapture != null &&
                this.MainForm.SidebarCapture.SelectedStreamingManager != null)
            {
                // The statistics callback may come from another thread, so the viewer update is
                // posted to the UI thread; a null result is ignored.
                this.MainForm.SidebarCapture.SelectedStreamingManager.GetStatistics(selectedAccount.accessToken,
                    (StreamingStatistics stats) =>
                    {
                        if (stats != null)
                            this.BeginInvoke(new MethodInvoker(() => UpdateStreamingViewers(stats)));
                    });
            }
        }

        /// <summary>
        /// Runs on the worker thread and only paces the LED. It fires one pulse per 500 ms for the
        /// expected transition length, posting each pulse to the UI thread.
        /// </summary>
        void backgroundWorkerStreamingTransition_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Light the LED's for the expected transition duration
            int expectedTransitionDurationMs = YouTubeStreamingManager.LIVE_TRANSITION_DURATION_MS;
            // A positive measured duration, stored by Api_StreamingFirstDataSent, overrides the
            // YouTube manager's default constant.
            if (Game.Settings.YouTubeStreamingTransitionDurationMs > 0)
                expectedTransitionDurationMs = Game.Settings.YouTubeStreamingTransitionDurationMs;

            int totalMs = expectedTransitionDurationMs;
            int intervalMs = 500;

            // Integer division drops a remainder: 3000 ms gives 6 pulses, and 3200 ms also gives
            // 6.
            int loopCount = (totalMs / intervalMs);
            for (int i = 0; i < loopCount; ++i)
            {
                // Checked before each pulse, so a cancelled worker stops within one 500 ms
                // interval.
                if (this.backgroundWorkerStreamingTransition.CancellationPending)
                    return;

                this.BeginInvoke(new MethodInvoker(() => this.timerPulsingLed_Tick(this.timerPulsingLed, new EventArgs())));
                System.Threading.Thread.Sleep(intervalMs);
            }
        }

        /// <summary>
        /// Shows a warning popover for the current streaming warning. A second click while one is
        /// open does nothing, because popoverStreamingWarning is only cleared when the popover
        /// closes.
        /// </summary>
        private void labelStreamingProblem_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != System.Windows.Forms.MouseButtons.Left)
                return;

            if (this.labelStreamingProblem != null)
                if (this.labelStreamingProblem.Parent != null)
                    if (this.popoverStreamingWarning == null)
                    {
                        StreamingWarning streamingWarning = GetCurrentStreamingWarningType();
                        // With no active warning there is nothing to show.
                        if (streamingWarning == StreamingWarning.None)
                            return;

                        bool hwVendorSpecific = false;

                        // The profile and hwVendorSpecific flag only feed the frame-rate text used
                        // by the encoder warnings.
                        VideoCapture_VidEncProfile profile = this.MainForm.SidebarCapture.GetStreamingProfile((int)Game.Settings.StreamingBitrateKbps, out hwVendorSpecific);
                        string frameRateString = this.GetStreamingFrameRate(profile, hwVendorSpecific);
                        PopoverWarning popover = new PopoverWarning(HelpLinkType.StreamingWarnings);
                        switch (streamingWarning)
                        {
                            case StreamingWarning.EncoderBadPerformance:
                                popover.Title = string.Format(Loc.GetString("LOC_STRP_STRW_ENC_BADPERF_TITLE"), frameRateString);
                                popover.Text = string.Format(Loc.GetString("LOC_STRP_STRW_ENC_BADPERF_MSG"), frameRateString);
                                break;

                            case StreamingWarning.EncoderCriticalPerformance:
                                popover.Title = string.Format(Loc.GetString("LOC_STRP_STRW_ENC_CRITPERF_TITLE"), frameRateString);
                                popover.Text = string.Format(Loc.GetString("LOC_STRP_STRW_ENC_CRITPERF_MSG"), frameRateString);
                                break;

                            case StreamingWarning.StreamingLowBandwidth:
                                popover.Title = Loc.GetString("LOC_STRP_STRW_BW_LOW_TITLE");
                                // Bandwidth messages show the bitrate in Mbps: 6000 kbps is
                                // formatted as 6, and 3500 kbps as 3.5.
                                if (MainForm.SidebarCapture.SelectedStreamingProvider == GameCapture_StreamingProvider.TwitchTV)
                                    popover.Text = string.Format(Loc.GetString("LOC_STRP_STRW_BW_LOW_TWITCH_MSG"), (double)Game.Settings.StreamingBitrateKbps / 1000);
                                else
                                    popover.Text = string.Format(Loc.GetString("LOC_STRP_STRW_BW_LOW_OTHER_MSG"), (double)Game.Settings.StreamingBitrateKbps / 1000);
                                break;

                            case StreamingWarning.StreamingCriticalBandwidth:
                                popover.Title = Loc.GetString("LOC_STRP_STRW_BW_CRIT_TITLE");
                                if (MainForm.SidebarCapture.SelectedStreamingProvider == GameCapture_StreamingProvider.TwitchTV)
                                    popover.Text = string.Format(Loc.GetString("LOC_STRP_STRW_BW_CRIT_TWITCH_MSG"), (double)Game.Settings.StreamingBitrateKbps / 1000);
                                else
                                    popover.Text = string.Format(Loc.GetString("LOC_STRP_STRW_BW_CRIT_MSG"), (double)Game.Settings.StreamingBitrateKbps / 1000);
                                break;
                        }

                        // Sidebar auto-hide and fullscreen stay off while the popover is open;
                        // popoverStreamingWarning_PopoverClosed turns them back on.
                        this.MainForm.AutoHideSidebar = false;

                        this.popoverStreamingWarning = new PopoverWindow(popover, new EventHandler(popoverStreamingWarning_PopoverClosed));
                        this.MainForm.AllowFullscreen = false;

                        this.popoverStreamingWarning.Show(this.labelStreamingProblem, null);
                    }
        }

        /// <summary>
        /// Tells the user why the stream could not be started.
        /// </summary>
        private void ShowPopupMessage_StreamingStartProblem(string message)
        {
            // Modal error box with a single OK button and the hand icon, used for every start and
            // streaming failure in this class.
            Game.UiManager.ShowMessageBox(true, Loc.GetString("Streaming_ConnectionError_Title"), message, Loc.GetString("Common_OK"), MessageBoxIcon.Hand);
        }

        /// <summary>
        /// Clearing the field lets labelStreamingProblem_MouseClick open a new popover next time.
        /// </summary>
        void popoverStreamingWarning_PopoverClosed(object sender, EventArgs e)
        {
            this.popoverStreamingWarning = null;

            this.MainForm.AllowFullscreen = true;
            this.MainForm.AutoHideSidebar = true;
        }

        #region Video API notifications

        /// <summary>
        /// Called by the capture API once the stream connection answers; the work is posted to the
        /// UI thread.
        /// </summary>
        void Api_StreamingStarted(HttpStatusCode statusCode)
        {
            this.BeginInvoke(new MethodInvoker(delegate
            {
                if (statusCode == HttpStatusCode.OK)
                {
                    // LastBestTrackingFrameRate is set by Api_StreamingFrameRate_DataEncoded;
                    // success is only reported once a positive rate has been recorded.
                    if (Game.VideoCaptureApi.LastBestTrackingFrameRate > 0)
                    {
                        Game.VideoCaptureApi.ProcessStreamingSucceeded();
                    }

                    Game.CaptureStateManager.SetState(StateCapture.StreamingPending, false, false);
                    // YouTube goes to Transitioning and other providers straight to Streaming. For
                    // YouTube, Api_StreamingFirstDataSent later moves the state to Streaming.
                    Game.CaptureStateManager.SetState(StateCapture.StreamingTransitioning, Game.Settings.StreamingSelectedProvider == GameCapture_StreamingProvider.YouTube, false);
                    Game.CaptureStateManager.SetState(StateCapture.Streaming, Game.Settings.StreamingSelectedProvider != GameCapture_StreamingProvider.YouTube, false);

                    // The start is logged only when a statistics object exists.
                    if (null != Game.UserStatistics)
                    {
                        ApplicationInsightsEgcw.StreamingParameters eventParams = new ApplicationInsightsEgcw.StreamingParameters();
                        GetStreamingEventParams(ref eventParams);
                        Game.UserStatistics.LogStreamingStart(ref eventParams);
                    }

                    SetStreamingState(true, false, false);
                }
                else
                {
                    // string.Format writes the status code's enum name, for example Forbidden,
                    // into the localized message.
                    string statusMessage = string.Format(Loc.GetString("LOC_STRP_EPTRY_STREAMING_START"), statusCode);
                    this.TraceLine(TraceLevel.Error, "Api_StreamingStarted(): Problem starting stream: \"" + statusMessage + "\".");

                    ShowPopupMessage_StreamingStartProblem(statusMessage);
                }
            }));
        }

        /// <summary>
        /// Clears all three streaming states so the bar returns to idle, whatever the success flag.
        /// </summary>
        void Api_StreamingStopped(bool success)
        {
            this.BeginInvoke(new MethodInvoker(delegate
                {
                    Game.CaptureStateManager.SetState(StateCapture.Streaming, false, false);
                    Game.CaptureStateManager.SetState(StateCapture.StreamingTransitioning, false, false);
                    // the stop is done: the button takes a new start again
                    Game.CaptureStateManager.SetState(StateCapture.StreamingPending, false, false);
                    ResetStreamingState();

                    // The source is "FB" only when the last saved publishing type, written in
                    // StartStreaming, was OBVOTO_PAGE; otherwise it is empty.
                    Game.UserStatistics.SetSocNetSource(Game.Settings.PreviousFacebookSource == Obvoto.BaseClasses.Streaming.Facebook.FacebookPublishingType.OBVOTO_PAGE ? "FB" : "");
                }));
        }

        /// <summary>
        /// Reports the error, then sends a synthetic left click to the toggle. With Streaming or
        /// Transitioning set this stops the stream; while Pending the toggle does nothing.
        /// </summary>
        void Api_StreamingError(VideoCapture_StreamingError error)
        {
            this.BeginInvoke(new MethodInvoker(delegate
            {
                Game.VideoCaptureApi.TraceLine(TraceLevel.Error, "Api_StreamingError(): " + error);

                ShowPopupMessage_StreamingStartProblem(error.ToString());
                this.buttonStreamingToggle_Click(this, new MouseEventArgs(MouseButtons.Left, 0, 0, 0, 0));
            }));
        }

        /// <summary>
        /// Runs on the API's thread. For YouTube it asks the manager to take the broadcast live
        /// once data flows, and switches the UI only after an OK answer.
        /// </summary>
        void Api_StreamingFirstDataSent()
        {
            // YouTube only
            if (this.MainForm.SidebarCapture.SelectedStreamingProvider != GameCapture_StreamingProvider.YouTube)
                return;

            this.MainForm.SidebarCapture.SelectedStreamingManager.SetStreamingLive((HttpStatusCode httpStatus) =>
                {
                    if (httpStatus == HttpStatusCode.OK)
                    {
                        // Retrieve exact transition length
                        YouTubeStreamingManager ytsm = this.MainForm.SidebarCapture.SelectedStreamingManager as YouTubeStreamingManager;
                        // A measured transition length is kept in settings, so later transitions
                        // pulse the LED for that time instead of the default.
                        if (ytsm != null)
                            if (ytsm.LastTransitionDurationMs > 0)
                                Game.Settings.YouTubeStreamingTransitionDurationMs = ytsm.LastTransitionDurationMs;

                        this.BeginInvoke(new MethodInvoker(delegate
                        {
                            Game.CaptureStateManager.SetState(StateCapture.StreamingTransitioning, false, false);
                            Game.CaptureStateManager.SetState(StateCapture.Streaming, true, false);

                            SetStreamingState(true, false, false);
                        }));
                    }
                });
        }

        /// <summary>
        /// Posted to the UI thread. The adjusted rate is truncated, then 1 is added: 29.7 fps gives
        /// 29 + 1 = 30.
        /// </summary>
        void Api_StreamingFrameRate_DataSent(VideoCapture_StreamingFrameRate frameRate)
        {
            this.BeginInvoke(new MethodInvoker(delegate
            {
                this.progressBarStreaming.Value = (int)frameRate.Adjusted + 1;
                UpdateStreamingFrameRates(false, frameRate);
            }));
        }

        void Api_StreamingFrameRate_DataEncoded(VideoCapture_StreamingFrameRate frameRate)
        {
            this.BeginInvoke(new MethodInvoker(delegate
            {
                // The encoded rate is scaled by 1,000,000 into an unsigned integer: 29.97 becomes
                // 29970000. The result is a delegate that must be invoked to get the resolution.
                var bestResolutionResult = Game.VideoCaptureApi.GetBestStreamingResolution((uint)(frameRate.Encoded * 1000000));
                if (bestResolutionResult != null)
                {
                    StreamingResolution bestRes = bestResolutionResult();
                    if (bestRes != null)
                    {
                        // Fps is divided by 1000, so 30000 becomes 30.0; no resolution resets the
                        // rate to 0, and Api_StreamingStarted then skips
                        // ProcessStreamingSucceeded.
                        Game.VideoCaptureApi.LastBestTrackingFrameRate = (float)bestRes.Fps / 1000;
                    }
                    else
                    {
                        Game.VideoCaptureApi.LastBestTrackingFrameRate = 0;
                    }
                }
                UpdateStreamingFrameRates(true, frameRate);
            }));
        }

        #endregion Video API notifications

        #region Controller

        /// <summary>
        /// A pending start or stop is ignored. Otherwise it stops when Streaming or Transitioning
        /// is set and starts in every other case.
        /// </summary>
        public void ToggleStreaming(bool streamToDefaultEvent = false)
        {
            if (Game.CaptureStateManager.HasState(StateCapture.StreamingPending))
                return;

            if (Game.CaptureStateManager.HasState(StateCapture.Streaming) ||
                Game.CaptureStateManager.HasState(StateCapture.StreamingTransitioning))
            {
                StopStreaming(false);
            }
            else
            {
                // The default false here differs from a plain button click, which passes true
                // unless Ctrl is held.
                StartStreaming(streamToDefaultEvent, "");
            }
        }

        /// <summary>
        /// Runs on the UI thread. It confirms recording or encoder performance, sets
        /// StreamingPending, checks the manager and provider, then validates the token
        /// asynchronously. The key callback builds the stream settings and starts the stream.
        /// </summary>
        public void StartStreaming(bool streamToDefaultEvent = false, string facebookDestinationId = "")
        {
            Game.VideoCaptureApi.TraceLine(TraceLevel.Info, "StartStreaming(): ENTER");

            // Ask before streaming while a recording is running
            if (Game.CaptureStateManager.HasState(StateCapture.Capturing) && !this.MainForm.SidebarCapture.NeedsSoftwareTranscodingForStreaming)
            {
                DialogResult dialogResult = this.MainForm.ShowMessageBox(true, "", Loc.GetString("LOC_CAP_MSG_STREAMING_AND_RECORDING_BODY"), Loc.GetString("LOC_CAP_MSG_STREAMING_AND_RECORDING_TITLE"), Loc.GetString("LOC_CAP_MSG_STREAMING_AND_RECORDING_OK"), "", Loc.GetString("LOC_CAP_MSG_STREAMING_AND_RECORDING_CANCEL"), System.Windows.Forms.MessageBoxIcon.Question, true, "LOC_CAP_MSG_STREAMING_AND_RECORDING_TITLE");
                // Any answer other than OK ends the start with no state changed.
                if (DialogResult.OK != dialogResult)
                {
                    return;
                }
            }

            // Check if performance of software encoder if sufficient
            else if (this.MainForm.SidebarCapture.NeedsSoftwareTranscodingForStreaming)
            {
                // This uses the global bitrate setting, not the per-provider value used by
                // UpdateControls_Streaming.
                long streamingBitrateTier = Game.Settings.StreamingBitrateKbps;

                bool hwVendorSpecific = false;
                VideoCapture_VidEncProfile profile = this.MainForm.SidebarCapture.GetStreamingProfile((int)streamingBitrateTier, out hwVendorSpecific);

                // Has the user selected software encoding?
                bool sufficient = true;
                // Software performance is tested when no hardware encoder is available, or when
                // the mode is VIDEO_CAPTURE_VID_EMC_SW, VIDEO_CAPTURE_VID_EMC_HW_OPTIMUS or
                // VIDEO_CAPTURE_VID_EMC_HW_MULTI; otherwise the profile counts as sufficient.
                if (!(Game.VideoCaptureApi.Streaming_IsHardwareEncoderAvailable() && VIDEO_CAPTURE_VID_ENC_MODE.VIDEO_CAPTURE_VID_EMC_SW != Game.Settings.StreamingVideoEncoderMode && VIDEO_CAPTURE_VID_ENC_MODE.VIDEO_CAPTURE_VID_EMC_HW_OPTIMUS != Game.Settings.StreamingVideoEncoderMode) || VIDEO_CAPTURE_VID_ENC_MODE.VIDEO_CAPTURE_VID_EMC_HW_MULTI == Game.Settings.StreamingVideoEncoderMode)
                {
                    sufficient = Game.IsPerformanceSufficient_SoftwareTranscoding(profile);
                }

                if (!sufficient)
                {
                    // Find max sufficient profile
                    VideoCapture_VidEncProfile maxSufficientProfile = VideoCapture_VidEncProfile.Profile_1080;
                    {
                        // Profiles are tried from 1080 down to 360 and the first sufficient one
                        // wins; if none is sufficient, maxSufficientProfile stays Profile_1080.
                        foreach (VideoCapture_VidEncProfile p in new VideoCapture_VidEncProfile[] { VideoCapture_VidEncProfile.Profile_1080, VideoCapture_VidEncProfile.Profile_720, VideoCapture_VidEncProfile.Profile_480, VideoCapture_VidEncProfile.Profile_360 })
                        {
                            if (Game.IsPerformanceSufficient_SoftwareTranscoding(p))
                            {
                                maxSufficientProfile = p;
                                break;
                            }
                        }
                    }

                    // Ask user to confirm changes, but only if profile has to be reduced
                    if ((int)maxSufficientProfile < (int)profile)
                    {
                        DialogResult dialogResult = this.MainForm.ShowMessageBox(true, "",
                                                                                 string.Format(Loc.GetString("LOC_SEP_MSG_CAMERA_PERFORMANCE_TITLE"), GetProfileString(maxSufficientProfile, hwVendorSpecific)),
                                                                                 string.Format(Loc.GetString("LOC_SEP_MSG_CAMERA_PERFORMANCE_BODY"), GetProfileString(profile, hwVendorSpecific), GetProfileString(maxSufficientProfile, hwVendorSpecific)),
                                                                                 string.Format(Loc.GetString("LOC_SEP_MSG_CAMERA_PERFORMANCE_CHANGE"), GetProfileString(maxSufficientProfile, hwVendorSpecific)),
                                                                                 string.Format(Loc.GetString("LOC_SEP_MSG_CAMERA_PERFORMANCE_RETURN"), GetProfileString(profile, hwVendorSpecific)),
                                                                                 Loc.GetString("LOC_CAP_MSG_STREAMING_AND_RECORDING_CANCEL"),
                                                                                 System.Windows.Forms.MessageBoxIcon.Exclamation, true, "LOC_SEP_MSG_CAMERA_PERFORMANCE_TITLE");

                        // Yes caps the profile and refreshes the format, Cancel ends the start,
                        // and any other answer streams with the current profile.
                        if (dialogResult == System.Windows.Forms.DialogResult.Yes)
                        {
                            // Enable max profile
                            this.MainForm.SidebarCapture.SetMaxStreamingProfile(maxSufficientProfile);
                            UpdateStreamingFormat(streamingBitrateTier);
                        }
                        else if (dialogResult == System.Windows.Forms.DialogResult.Cancel)
                        {
                            return;
                        }
                    }
                }
            }

            ComboBoxStreamingItem streamingAccountSelected = this.MainForm.SidebarCapture.GetStreamingAccount();

            // Returns before StreamingPending is set, so nothing has to be rolled back.
            if (streamingAccountSelected == null)
            {
                Game.VideoCaptureApi.TraceLine(TraceLevel.Error, "StartStreaming(): No streaming account!");
                return;
            }

            // Pending is set before the asynchronous key request, so ToggleStreaming and the
            // shortcut ignore further presses until it clears.
            Game.CaptureStateManager.SetState(StateCapture.StreamingPending, true, false);
            SetStreamingState(true, true, false);

            StreamingManager selectedStreamingManager = this.MainForm.SidebarCapture.SelectedStreamingManager;
            if (selectedStreamingManager == null)
            {
                Game.VideoCaptureApi.TraceLine(TraceLevel.Error, "StartStreaming(): No streaming manager assigned!");
                // Each failure from here on clears the streaming UI state and StreamingPending
                // again, so the button can be used again.
                SetStreamingState(false, false, false);
                Game.CaptureStateManager.SetState(StateCapture.StreamingPending, false, false);
                return;
            }
            GameCapture_StreamingProvider streamingProvider = this.MainForm.SidebarCapture.SelectedStreamingProvider;
            if (streamingProvider == GameCapture_StreamingProvider.Invalid)
            {
                Game.VideoCaptureApi.TraceLine(TraceLevel.Error, "StartStreaming(): No streaming provider assigned!");
                SetStreamingState(false, false, false);
                Game.CaptureStateManager.SetState(StateCapture.StreamingPending, false, false);
                return;
            }
            // The protocol is read now and captured by the callback, so a later settings change
            // does not affect this start.
            VideoCapture_StreamingProtocol selectedProtocol = Game.Settings.GetStreamingProtocol(streamingProvider);

            Game.VideoCaptureApi.TraceLine(TraceLevel.Info, "StartStreaming(): Requesting stream key ...");

            // May run after the control has gone away; the Disposing and IsDisposed checks return
            // without touching UI or state.
            StringDelegate startStreamingCB = new StringDelegate((string streamKey) =>
                {
                    this.TraceLine(TraceLevel.Warning, "StartStreaming(): StringDelegate called.");
                    // An empty or whitespace key counts as failure: the user is told and pending
                    // is cleared.
                    if (string.IsNullOrWhiteSpace(streamKey))
                    {
                        if (this.Disposing || this.IsDisposed)
                            return;   // aborted

                        string status = Loc.GetString("LOC_STRP_EPTRY_STREAMING_KEY");
                        this.TraceLine(TraceLevel.Error, "StartStreaming(): Fix: " + status);
                        this.ShowPopupMessage_StreamingStartProblem(status);

                        SetStreamingState(false, false, false);
                        Game.CaptureStateManager.SetState(StateCapture.StreamingPending, false, false);
                    }
                    else
                    {
                        this.TraceLine(TraceLevel.Warning, "StartStreaming(): Received stream key.");
                        if (this.Disposing || this.IsDisposed)
                            return;    // aborted

                        VideoCapture_StreamSettings streamSettings = new VideoCapture_StreamSettings();
                        {
                            streamSettings.ProtocolSelected = selectedProtocol;

                            // YouTube only
                            streamSettings.YouTubePublicEvent = streamToDefaultEvent;

                            // Facebook only
                            streamSettings.FacebookPublishingType = selectedStreamingManager.PublishingType;

                            streamSettings.FacebookDestinationType = selectedStreamingManager.DestinationType;
                            streamSettings.FacebookDestinationTitle = selectedStreamingManager.DestinationName;
                            streamSettings.FacebookDestinationId = facebookDestinationId;

                            streamSettings.FacebookGroupPrivacy = selectedStreamingManager.GroupPrivacy;
                            streamSettings.FacebookDescription = "";

                            streamSettings.FacebookEventTitle = "Gaming with Obvoto";
                            streamSettings.FacebookEventDate = DateTime.Now.Date;
                            // Hour and minute are zero-padded to two digits: 9:05 gives "09" and
                            // "05".
                            streamSettings.FacebookEventTimeHour = DateTime.Now.Hour.ToString("00");
                            streamSettings.FacebookEventTimeMinute = DateTime.Now.Minute.ToString("00");

                            streamSettings.FacebookEventFriend1List = "";
                            streamSettings.FacebookEventFriend2List = "";
                        }

                        // These choices are saved before the stream starts; Api_StreamingStopped
                        // reads PreviousFacebookSource back when the stream ends.
                        Game.Settings.PreviousFacebookDestination = streamSettings.FacebookDestinationTitle;
                        Game.Settings.PreviousFacebookDestinationType = streamSettings.FacebookDestinationType;
                        Game.Settings.PreviousFacebookObvotoGroup = (streamSettings.FacebookDestinationId == "elgatogamingd");
                        Game.Settings.PreviousFacebookSource = streamSettings.FacebookPublishingType;

                        // Persists the settings before handing over to the capture API.
                        Game.Settings.SaveSettings();

                        this.TraceLine(TraceLevel.Warning, "StartStreaming(): Save done, calling StartStreaming()");
                        // The selected server and the key go to Streaming_Start separately.
                        StartStreaming(System.Net.HttpStatusCode.OK, "", this.MainForm.SidebarCapture.GetStreamingServer(), "", streamKey, null);
                    }
                });

            Game.VideoCaptureApi.TraceLine(TraceLevel.Info, "StartStreaming(): Stream key callback created");

            // The stored token is decrypted with the shared streaming key, and validation runs
            // asynchronously; startStreamingCB receives the stream key, or an empty one on
            // failure.
            string token = streamingAccountSelected.accessToken.DecryptKey(StreamingManager.STREAMING_ENCRYPTION_KEY);
            this.MainForm.SidebarCapture.ValidateAccessToken(token, streamingAccountSelected.accessToken.displayName, startStreamingCB);
        }

        #endregion Controller
    }
}
