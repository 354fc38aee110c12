/*
 * Connects the capture sidebar to the video-capture API and the settings store. On load it
 * subscribes to API callbacks, sets up the device and dubbing parts, and restores tag text,
 * monitoring flags and widget collapse states from settings. It then marks the sidebar as
 * initialized and lays out the controls. On closing it writes the collapse states back and
 * releases controls. If a capture is running, it releases the device and polls until capture stops
 * or a timeout ends, then detaches handlers and API parts. The tag text boxes and the tag popover
 * share ignoreTagChanges, so text set by code is not written back into settings.
 */
using Obvoto.BaseClasses;
using Obvoto.BaseClasses.Localization;
using Obvoto.BaseClasses.Streaming;
using Obvoto.BaseClasses.Streaming.Twitch;
using Obvoto.BaseClasses.UI;
using Obvoto.VideoCapture;
using static Obvoto.VideoCapture.Api;
using GameCapture.Controls;
using GameCapture.Controls.WPF;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;


using System.ComponentModel;

namespace GameCapture.GameCaptureUI
{
    public partial class GameCaptureSidebarCapture : GameCaptureSidebarBase
    {
        /// <summary>
        /// Subscribes to the API before InitApi_Device and InitApi_Dubbing run, so their callbacks
        /// have handlers. The sidebar is marked initialized in the state manager before
        /// UpdateControls builds the device, audio, dubbing and streaming controls.
        /// </summary>
        private void GameCaptureSidebarCapture_Load(object sender, EventArgs e)
        {
            // Suspends layout so the many control changes below cause a single layout pass at
            // ResumeLayout at the end.
            this.SuspendLayout();
            Game.VideoCaptureApi.CaptureOutputFormatChanged += new MethodInvoker(this.Api_CaptureOutputFormatChanged);
            Game.VideoCaptureApi.LibrarySetDirectoryPath += new BoolDelegate(this.Api_LibrarySetDirectoryPath);
            Game.VideoCaptureApi.LibraryGetAutoCompletionStrings += new VideoCaptureApiEx.AutoCompletionResponse_Delegate(this.Api_LibraryGetAutoCompletionStrings);
            Game.VideoCaptureApi.LibraryAddPropertyItem += new VideoCaptureApiEx.PropertyItem_Delegate(this.Api_LibraryAddPropertyItem);
            Game.VideoCaptureApi.LibraryRemovePropertyItem += new BoolDelegate(this.Api_LibraryRemovePropertyItem);
            Game.VideoCaptureApi.LibrarySetPropertyItem += new BoolDelegate(this.Api_LibrarySetPropertyItem);
            InitApi_Device();
            InitApi_Dubbing();
            scrollablePanelWidgets.ScrollPanel.SizeChanged += new EventHandler(this.scrollablePanelWidgets_SizeChanged);
            // In the designer, settings and the native API are not read; the tag boxes, monitoring
            // and collapse states keep their designer values.
            if (!base.DesignMode)
            {
                // Raising the flag stops the text-changed handlers below from writing the same
                // values back into settings while the boxes are filled.
                ignoreTagChanges = true;
                textBoxTagsGame.TextBoxText = Game.Settings.Tags_Game;
                textBoxTagsTitle.TextBoxText = Game.Settings.Tags_Title;
                textBoxTagsDescription.TextBoxText = Game.Settings.Tags_Description;
                textBoxTagsTags.TokenText = Game.Settings.Tags_Tags;
                ignoreTagChanges = false;
                // The stored track mask is tested for its mic and sound-capture bits. The two
                // monitoring flags start from it, and the buttons and the applied monitoring
                // setting are refreshed to match.
                uint AudioTrackMonitoring_TrackMask = Game.Settings.AudioTrackMonitoring_TrackMask;
                monitoringVoiceOverActive = SwigVideoCaptureApi.EGCW_TRACK_HAS_MIC(AudioTrackMonitoring_TrackMask);
                monitoringSoundCaptureActive = SwigVideoCaptureApi.EGCW_TRACK_HAS_SC(AudioTrackMonitoring_TrackMask);
                UpdateMonitoringButtons();
                UpdateMonitoringSetting();
            }
            this.toolTip.SetToolTip(this.buttonMore, Loc.GetString("LOCID_SIDEBAR_TEXTBOXTAG_MORE"));
            // The localized text is used as a format string with the selected provider's name as
            // its argument. UpdateTooltips repeats these three calls so the name can be refreshed
            // later.
            this.toolTip.SetToolTip(this.buttonStreamingSendTags, String.Format(Loc.GetString("LOCID_SIDEBAR_TEXTBOXTAG_SENDTOSERVICE"), SelectedStreamingProviderName));
            this.toolTip.SetToolTip(this.buttonStreamingGame, String.Format(Loc.GetString("LOCID_SIDEBAR_TEXTBOXTAG_SENDTOSERVICE"), SelectedStreamingProviderName));
            this.toolTip.SetToolTip(this.buttonStreamingDescription, String.Format(Loc.GetString("LOCID_SIDEBAR_TEXTBOXTAG_SENDTOSERVICE"), SelectedStreamingProviderName));
            if (!base.DesignMode)
            {
                // These five collapse states are read here and written back to the same settings
                // in OnFormClosing.
                this.widgetDevice.IsCollapsed = Game.Settings.Application_WidgetDeviceCollapsed;
                this.widgetLevels.IsCollapsed = Game.Settings.Application_WidgetLevelsCollapsed;
                this.widgetDubbing.IsCollapsed = Game.Settings.Application_WidgetDubbingCollapsed;
                this.widgetPanelStreaming.IsCollapsed = Game.Settings.Application_WidgetStreamingCollapsed;
                this.widgetVirtualAudio.IsCollapsed = Game.Settings.Application_WidgetVirtualAudioCollapsed;
            }
            UpdateAutoCompletionStrings();
            Game.CaptureStateManager.SetState(StateCapture.SidebarInitialized, true, false);
            UpdateControls();
            this.ResumeLayout();
        }

        /// <summary>
        /// Rebuilds only the three provider-dependent tooltips; the More button's tooltip has no
        /// provider name and is set once on load.
        /// </summary>
        public void UpdateTooltips()
        {
            this.toolTip.SetToolTip(this.buttonStreamingSendTags, String.Format(Loc.GetString("LOCID_SIDEBAR_TEXTBOXTAG_SENDTOSERVICE"), SelectedStreamingProviderName));
            this.toolTip.SetToolTip(this.buttonStreamingGame, String.Format(Loc.GetString("LOCID_SIDEBAR_TEXTBOXTAG_SENDTOSERVICE"), SelectedStreamingProviderName));
            this.toolTip.SetToolTip(this.buttonStreamingDescription, String.Format(Loc.GetString("LOCID_SIDEBAR_TEXTBOXTAG_SENDTOSERVICE"), SelectedStreamingProviderName));
        }

        /// <summary>
        /// The sidebar never vetoes closing; all cleanup is done in OnFormClosing.
        /// </summary>
        public override bool TryCloseForm()
        {
            return true; // Form can be closed nonetheless.
        }

        /// <summary>
        /// Order matters: collapse states are saved first, then controls are released and webcam
        /// previews stopped. A running capture is waited for, and only then are API handlers and
        /// API parts released, with the base handler called last.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            Game.Settings.Application_WidgetDeviceCollapsed = this.widgetDevice.IsCollapsed;
            Game.Settings.Application_WidgetLevelsCollapsed = this.widgetLevels.IsCollapsed;
            Game.Settings.Application_WidgetDubbingCollapsed = this.widgetDubbing.IsCollapsed;
            Game.Settings.Application_WidgetStreamingCollapsed = this.widgetPanelStreaming.IsCollapsed;
            Game.Settings.Application_WidgetVirtualAudioCollapsed = this.widgetVirtualAudio.IsCollapsed;

            //Release controls
            ReleaseControls_Device();
            ReleaseControls_Audio();
            ReleaseControls_Streaming();
            ReleaseControls_Dubbing();

            // Each link of the chain is checked, since the main form or its control bar may
            // already be gone while closing.
            if (MainForm != null && MainForm.ControlBar != null && MainForm.ControlBar.WebcamPresenterList != null)
            {
                foreach (OverlayPresenter presenter in MainForm.ControlBar.WebcamPresenterList) presenter.LivePreviewEnabled = false;
            }

            //Release device if capture is in progress
            if (capture_device)
            {
                // The wait below relies on capture_device being cleared by other code while this
                // thread sleeps; it is only polled here.
                Game.VideoCaptureApi.TraceLine(TraceLevel.Info, "Capture is in progress and should be stopped");
                ReleaseDevice();

                Game.VideoCaptureApi.TraceLine(TraceLevel.Info, "Device released. Waiting for capture to stop.");
                Stopwatch watch = new Stopwatch();
                watch.Start();

                // The loop runs TIMEOUT_RELEASE_DEVICE_MS / 10 times; for example, a 2000 ms
                // timeout gives 200 sleeps of 10 ms. Integer division drops any remainder, and a
                // timeout under 10 ms gives no wait at all. When the timeout passes, closing
                // simply continues.
                int waitInterval = 10;
                for (int i = 0; i < GameCaptureGlobals.TIMEOUT_RELEASE_DEVICE_MS / waitInterval; ++i)
                {
                    // Each sleep blocks the thread that is closing the form.
                    Thread.Sleep(waitInterval);
                    if (!capture_device)
                    {
                        // The stopwatch was started after ReleaseDevice returned, so the logged
                        // time excludes the release call itself.
                        Game.VideoCaptureApi.TraceLine(TraceLevel.Info, "Capture stopped after " + watch.ElapsedMilliseconds + " ms!");
                        break;
                    }
                }
            }

            //Unregister events
            Game.VideoCaptureApi.CaptureOutputFormatChanged -= new MethodInvoker(this.Api_CaptureOutputFormatChanged);
            // Removing a newly created delegate still detaches the handler, because delegate
            // removal matches by target object and method.
            Game.VideoCaptureApi.LibrarySetDirectoryPath -= new BoolDelegate(this.Api_LibrarySetDirectoryPath);
            Game.VideoCaptureApi.LibraryGetAutoCompletionStrings -= new VideoCaptureApiEx.AutoCompletionResponse_Delegate(this.Api_LibraryGetAutoCompletionStrings);

            //Release api constrols
            ReleaseApi_Device();
            // ReleaseApi_Audio is also called from OnActiveChanged when the sidebar becomes
            // inactive.
            ReleaseApi_Audio();
            ReleaseApi_Dubbing();
            ReleaseApi_Streaming();

            Game.CaptureStateManager.StateChanged -= new StateChangedDelegate(this.StateCapture_StateChanged);
            // The base closing logic runs only after every handler and API part above has been
            // released.
            base.OnFormClosing(e);
        }

        /// <summary>
        /// Does nothing if the API is already gone. Otherwise it stops each mixer track whose state
        /// is active, stops timeshift, and only then releases the device.
        /// </summary>
        private void ReleaseDevice()
        {
            if (Game.VideoCaptureApi == null) return;
            // The same reason string and true flag are passed to every StopMixingTrack call below.
            string reason = "Dubbing Down";
            if (Game.CaptureStateManager.HasState(StateCapture.Dubbing)) StopMixingTrack(VIDEO_CAPTURE_MIXER_TRACK.VIDEO_CAPTURE_MIXER_TRACK_DUBBING, true, reason);
            if (Game.CaptureStateManager.HasState(StateCapture.VirtualAudio)) StopMixingTrack(VIDEO_CAPTURE_MIXER_TRACK.VIDEO_CAPTURE_MIXER_TRACK_VIRTUAL_AUDIO, true, reason);
            if (Game.CaptureStateManager.HasState(StateCapture.ExternalAudio)) StopMixingTrack(VIDEO_CAPTURE_MIXER_TRACK.VIDEO_CAPTURE_MIXER_TRACK_EXTERNAL_AUDIO, true, reason);
            MainForm.ControlBar.StopTimeshiftBeforeClosing();
            Game.VideoCaptureApi.Device_Release();
        }

        /// <summary>
        /// Audio API setup follows activation: it is created when active and released when
        /// inactive, before the control-bar check. It therefore happens even when there is no
        /// control bar.
        /// </summary>
        protected override void OnActiveChanged(bool active)
        {
            base.OnActiveChanged(active);
            if (active)
            {
                InitApi_Audio();
            }
            else
            {
                ReleaseApi_Audio();
            }
            if (MainForm.ControlBar == null)
            {
                return;
            }
            // On deactivation the current speed is saved, and playback speed is set to 0 unless
            // live. For example, if speed is 1 and not live, previousSpeed becomes 1 and speed 0;
            // on reactivation speed 1 is restored.
            if (!active)
            {
                this.previousSpeed = MainForm.ControlBar.CurrentSpeed;
                if (!MainForm.ControlBar.IsLive) MainForm.ControlBar.Player_SetSpeed(0);
            }
            else if (active)
            {
                // A previousSpeed of -1 or a live player skips the restore.
                if (!MainForm.ControlBar.IsLive && this.previousSpeed != -1) MainForm.ControlBar.Player_SetSpeed(this.previousSpeed);
            }
            // Preview decoding is updated on both transitions, after the speed change.
            MainForm.ControlBar.UpdatePreviewDecoding();
        }

        /// <summary>
        /// Puts the four tag boxes into resizing mode; OnEndResizing takes them out of it again.
        /// </summary>
        public override void OnBeginResizing()
        {
            this.textBoxTagsTitle.SetResizing(true);
            this.textBoxTagsGame.SetResizing(true);
            this.textBoxTagsDescription.SetResizing(true);
            this.textBoxTagsTags.SetResizing(true);
        }

        public override void OnEndResizing()
        {
            this.textBoxTagsTitle.SetResizing(false);
            this.textBoxTagsGame.SetResizing(false);
            this.textBoxTagsDescription.SetResizing(false);
            this.textBoxTagsTags.SetResizing(false);
        }

        //API Callback Handler
        private void Api_CaptureOutputFormatChanged()
        {
            Game.VideoCaptureApi.Capture_GetOutputFormat();
            // The callback may arrive off the UI thread, so the bitrate is recomputed from the
            // track bar's current value and posted with BeginInvoke on the track bar.
            this.trackBarStreamingBitrate.BeginInvoke((MethodInvoker)delegate
            {
                this.SetStreamingBitrate(StreamingBitrateFromTrackBar(this.trackBarStreamingBitrate.Value), true);
            });
        }

        //API Callback Handler
        private void Api_LibrarySetDirectoryPath(bool value)
        {
            // Only a successful directory change, with value true, refreshes the completion
            // strings, posted to the UI thread.
            if (value)
            {
                this.BeginInvoke((MethodInvoker)delegate
                {
                    UpdateAutoCompletionStrings();
                });
            }
        }

        //API Callback Handler
        private void Api_LibraryGetAutoCompletionStrings(string propertyKey, StringCollection stringList)
        {
            this.BeginInvoke(new MethodInvoker(delegate ()
            {
                switch (propertyKey)
                {
                    default:
                        break;
                }
            }));
        }

        //API Callback Handler
        private void Api_LibraryAddPropertyItem(VideoCapture_PropertyItemManaged propertyItem)
        {
            // Any added item triggers a full refresh; the item passed in is not inspected.
            UpdateAutoCompletionStrings();
        }

        //API Callback Handler
        private void Api_LibraryRemovePropertyItem(bool value)
        {
            // Removal and set callbacks refresh the strings only when they report true.
            if (value) UpdateAutoCompletionStrings();
        }

        //API Callback Handler
        private void Api_LibrarySetPropertyItem(bool value)
        {
            if (value) UpdateAutoCompletionStrings();
        }

        /// <summary>
        /// Each tag row needs 50 px. At height 120 the Game row shows (120 ≥ 100), but Description
        /// (needs 150) and Tags (needs 200) are hidden. Below 200 the Description row is fixed at
        /// 25 px; at 200 or more it takes 100 percent of the remaining space. The Title row has no
        /// check and stays visible.
        /// </summary>
        private void tableLayoutPanelTags_SizeChanged(object sender, EventArgs e)
        {
            int buttonsHeight = 50;
            int tagTitleHeight = 50;
            int tagGameHeight = 50;
            const int tagDescriptionTitleHeight = 50;

            int row = this.tableLayoutPanelTags.GetRow(this.textBoxTagsDescription);
            if (this.tableLayoutPanelTags.Height < tagTitleHeight + tagGameHeight + tagDescriptionTitleHeight + buttonsHeight)
            {
                this.tableLayoutPanelTags.RowStyles[row].SizeType = SizeType.Absolute;
                this.tableLayoutPanelTags.RowStyles[row].Height = 25;
            }
            else
            {
                this.tableLayoutPanelTags.RowStyles[row].SizeType = SizeType.Percent;
                this.tableLayoutPanelTags.RowStyles[row].Height = 100;
            }

            bool labelAndTextboxTitle = this.tableLayoutPanelTags.Height >= tagTitleHeight + tagGameHeight;
            bool labelAndTextboxGame = this.tableLayoutPanelTags.Height >= tagTitleHeight + tagGameHeight + tagDescriptionTitleHeight;
            bool labelAndTextboxDescription = this.tableLayoutPanelTags.Height >= tagTitleHeight + tagGameHeight + tagDescriptionTitleHeight + buttonsHeight;

            this.labelTagsGame.Visible = labelAndTextboxTitle;
            this.textBoxTagsGame.Visible = labelAndTextboxTitle;
            this.labelTagsDescription.Visible = labelAndTextboxGame;
            this.textBoxTagsDescription.Visible = labelAndTextboxGame;
            this.labelTagsTags.Visible = labelAndTextboxDescription;
            this.textBoxTagsTags.Visible = labelAndTextboxDescription;
        }

        /// <summary>
        /// The tags widget gets at least 294 px plus any slack left by the other widgets. For
        /// example, a panel of 800 with others totalling 300 gives used 594 and available 294 + 206
        /// = 500. With others totalling 600, used is 894, so the widget stays at 294.
        /// </summary>
        private void scrollablePanelWidgets_SizeChanged(object sender, EventArgs e)
        {
            if (this.scrollablePanelWidgets == null) return;
            if (this.widgetTags == null) return;
            const int minHeight = 294;
            int availableHeight = minHeight;
            // usedHeight starts at the tags widget's minimum, which reserves its space, and the
            // tags widget itself is skipped in the sum.
            int usedHeight = availableHeight;
            foreach (ISelectableUserControl item in this.scrollablePanelWidgets.Items)
            {
                if (item == this.widgetTags) continue;
                usedHeight += item.Bottom - item.Top;
            }
            if (usedHeight < this.scrollablePanelWidgets.Height) availableHeight += this.scrollablePanelWidgets.Height - usedHeight;
            Size size = new Size(this.widgetTags.Width, availableHeight);
            // Returns early when nothing changed, so Size is not reassigned needlessly.
            if (size == this.widgetTags.Size) return;
            this.widgetTags.Size = size;
        }

        /// <summary>
        /// Opens on left click only, and only one tags popover at a time. While popoverTags is set,
        /// further clicks are ignored until popoverTags_PopoverClosed clears it.
        /// </summary>
        private void buttonMore_Click(object sender, MouseEventArgs e)
        {
            if (e.Button != System.Windows.Forms.MouseButtons.Left) return;
            if (this.buttonMore == null) return;
            if (this.buttonMore.Parent == null) return;
            if (this.popoverTags != null) return;
            PopoverTags tag = new PopoverTags();
            tag.TagGame = this.textBoxTagsGame.TextBoxText;
            tag.TagTitle = this.textBoxTagsTitle.TextBoxText;
            tag.TagDescription = this.textBoxTagsDescription.TextBoxText;
            tag.TagTags = this.textBoxTagsTags.TokenText;
            // Level and configuration have no text box in the sidebar, so they are taken straight
            // from settings.
            tag.TagLevel = Game.Settings.Tags_Level;
            tag.TagConfiguration = Game.Settings.Tags_Configuration;
            tag.ShowSetThumbnailButton = false;
            // Auto-hide and fullscreen stay off while the popover is open;
            // popoverTags_PopoverClosed turns them back on.
            MainForm.AutoHideSidebar = false; // Temporarily disable auto hide
            this.popoverTags = new PopoverWindow(tag, new EventHandler(this.popoverTags_PopoverClosed));
            MainForm.AllowFullscreen = false;
            this.popoverTags.Show(this.buttonMore, null);
        }

        private void popoverTags_PopoverClosed(object sender, EventArgs e)
        {
            // Only a sender of exactly type PopoverTags commits values and resets popoverTags and
            // fullscreen. Auto-hide is turned back on for any sender.
            if (sender.GetType() == typeof(PopoverTags))
            {
                PopoverTags control = (PopoverTags)sender;
                if (this.popoverTags != null)
                {
                    Game.Settings.Tags_Title = control.TagTitle;
                    Game.Settings.Tags_Game = control.TagGame;
                    Game.Settings.Tags_Description = control.TagDescription;
                    Game.Settings.Tags_Tags = control.TagTags;
                    Game.Settings.Tags_Level = control.TagLevel;
                    Game.Settings.Tags_Configuration = control.TagConfiguration;
                    // The flag keeps the text-changed handlers from writing the values that were
                    // just saved back into settings.
                    this.ignoreTagChanges = true;
                    this.textBoxTagsTitle.TextBoxText = Game.Settings.Tags_Title;
                    this.textBoxTagsGame.TextBoxText = Game.Settings.Tags_Game;
                    this.textBoxTagsDescription.TextBoxText = Game.Settings.Tags_Description;
                    this.textBoxTagsTags.TokenText = Game.Settings.Tags_Tags;
                    this.ignoreTagChanges = false;
                }
                this.popoverTags = null;
                MainForm.AllowFullscreen = true;
            }
            MainForm.AutoHideSidebar = true;
        }

        /// <summary>
        /// GetTags returns game, then two more values, then description and tags in the third and
        /// fourth places. Each send button takes one of them and sets only that field on a new
        /// StreamingTags before updating the channel.
        /// </summary>
        private void buttonStreamingSendTags_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != System.Windows.Forms.MouseButtons.Left) return;
            string unused1;
            string unused2;
            string unused3;
            string tags;
            string unused5;
            VideoCapture_Format unused6;
            // Reads the tags through MainForm.SidebarCapture rather than this instance.
            MainForm.SidebarCapture.GetTags(out unused1, out unused2, out unused3, out tags, out unused5, out unused6);
            StreamingTags streamingTags = new StreamingTags();
            streamingTags.Tags = tags;
            this.UpdateStreamingChannel(true, streamingTags);
            // The streaming auto-complete strings are refreshed after every send.
            this.UpdateStreamingAutoCompleteStrings();
        }

        private void buttonStreamingSendGame_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != System.Windows.Forms.MouseButtons.Left) return;
            string game;
            string unused2;
            string unused3;
            string unused4;
            string unused5;
            VideoCapture_Format unused6;
            MainForm.SidebarCapture.GetTags(out game, out unused2, out unused3, out unused4, out unused5, out unused6);
            StreamingTags streamingTags = new StreamingTags();
            streamingTags.Game = game;
            this.UpdateStreamingChannel(true, streamingTags);
            this.UpdateStreamingAutoCompleteStrings();
        }

        private void buttonStreamingSendDescription_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != System.Windows.Forms.MouseButtons.Left) return;
            string unused1;
            string unused2;
            string description;
            string unused4;
            string unused5;
            VideoCapture_Format unused6;
            MainForm.SidebarCapture.GetTags(out unused1, out unused2, out description, out unused4, out unused5, out unused6);
            StreamingTags streamingTags = new StreamingTags();
            streamingTags.Description = description;
            this.UpdateStreamingChannel(true, streamingTags);
            this.UpdateStreamingAutoCompleteStrings();
        }

        /// <summary>
        /// Unlike the send buttons, the monitoring toggles react to any mouse button.
        /// </summary>
        private void buttonLiveCommentaryMonitoring_MouseClick(object sender, MouseEventArgs e)
        {
            ToggleLiveCommentaryMonitoring();
        }

        private void buttonSoundCaptureMonitoring_MouseClick(object sender, MouseEventArgs e)
        {
            ToggleSoundCaptureMonitoring();
        }

        /// <summary>
        /// Each tag box writes its text straight into settings on every change, unless
        /// ignoreTagChanges is set by code filling the boxes.
        /// </summary>
        private void textBoxTagsTitle_AdvancedTextChanged(AdvancedTextBox advancedTextBox)
        {
            if (this.ignoreTagChanges) return;
            Game.Settings.Tags_Title = this.textBoxTagsTitle.TextBoxText;
        }

        private void textBoxTagsGame_AdvancedTextChanged(AdvancedTextBox advancedTextBox)
        {
            if (this.ignoreTagChanges) return;
            Game.Settings.Tags_Game = this.textBoxTagsGame.TextBoxText;
        }

        private void textBoxTagsDescription_AdvancedTextChanged(AdvancedTextBox advancedTextBox)
        {
            if (this.ignoreTagChanges) return;
            Game.Settings.Tags_Description = this.textBoxTagsDescription.TextBoxText;
        }

        private void textBoxTagsTags_TokenTextChanged(object sender, EventArgs e)
        {
            if (this.ignoreTagChanges) return;
            Game.Settings.Tags_Tags = this.textBoxTagsTags.TokenText;
        }

        /// <summary>
        /// Saves the gain track bar's center display mode; UpdateGainControls still runs when the
        /// track bar is null.
        /// </summary>
        private void trackBarDubbingGain_DisplayModeChanged(object sender, EventArgs e)
        {
            if (this.trackBarDubbingGain != null)
            {
                Game.Settings.GainControls_DubbingGainMode = this.trackBarDubbingGain.DisplayModeCenterDisplay;
            }
            UpdateGainControls();
        }

        private void trackBarAudioGain_DisplayModeChanged(object sender, EventArgs e)
        {
            if (this.trackBarAudioGain != null)
            {
                Game.Settings.GainControls_GameAudioGainMode = this.trackBarAudioGain.DisplayModeCenterDisplay;
            }
            UpdateGainControls();
        }

        private void trackBarVAGain_DisplayModeChanged(object sender, EventArgs e)
        {
            if (this.trackBarVAGain != null)
            {
                Game.Settings.GainControls_VAGainMode = this.trackBarVAGain.DisplayModeCenterDisplay;
            }
            UpdateGainControls();
        }

        /// <summary>
        /// The dB label and the picture box for each gain both toggle the same track bar's center
        /// display mode.
        /// </summary>
        private void labelDBAudioGain_Click(object sender, EventArgs e)
        {
            if (this.trackBarAudioGain == null)
            {
                return;
            }
            this.trackBarAudioGain.ToggleCenterDisplayMode();
        }

        private void pictureBoxGameAudioGain_Click(object sender, EventArgs e)
        {
            if (this.trackBarAudioGain == null)
            {
                return;
            }
            this.trackBarAudioGain.ToggleCenterDisplayMode();
        }

        private void labelDBDubbingGain_Click(object sender, EventArgs e)
        {
            if (this.trackBarDubbingGain == null)
            {
                return;
            }
            this.trackBarDubbingGain.ToggleCenterDisplayMode();
        }

        private void pictureBoxDubbingGain_Click(object sender, EventArgs e)
        {
            if (this.trackBarDubbingGain == null)
            {
                return;
            }
            this.trackBarDubbingGain.ToggleCenterDisplayMode();
        }

        private void labelDBVAGain_Click(object sender, EventArgs e)
        {
            if (this.trackBarVAGain == null)
            {
                return;
            }
            this.trackBarVAGain.ToggleCenterDisplayMode();
        }

        private void pictureBoxSoundCaptureGain_Click(object sender, EventArgs e)
        {
            if (this.trackBarVAGain == null)
            {
                return;
            }
            this.trackBarVAGain.ToggleCenterDisplayMode();
        }

        /// <summary>
        /// The track bar shows bitrate values through the same conversion used by
        /// StreamingBitrateFromTrackBar.
        /// </summary>
        private double trackBarStreamingBitrate_AbsoluteValueTranslation(double inValue)
        {
            return StreamingBitrateFromTrackBarDouble(inValue);
        }

        /// <summary>
        /// The sidebar handles no keys itself; the result comes entirely from the control bar.
        /// </summary>
        public bool HandleKey(Keys keyData)
        {
            bool handled = false;
            handled = MainForm.ControlBar.HandleKey(keyData);
            return handled;
        }

        /// <summary>
        /// Returns at once in the designer. TraceIn and TraceOut are paired on both exit paths,
        /// including the early return when settings are null.
        /// </summary>
        private void UpdateControls()
        {
            if (this.DesignMode) return;

            Game.VideoCaptureApi.TraceIn(this.Name, "UpdateControls");
            if (Game.Settings == null)
            {
                Game.VideoCaptureApi.TraceOut(this.Name, "UpdateControls");
                return;
            }
            Game.VideoCaptureApi.TraceLine(TraceLevel.Info, "GameCaptureSidebarCapture");

            UpdateScrollablePanel();
            InitControls_Device();
            InitControls_Audio();
            InitControls_Dubbing();

            // The font is assigned under selectAudioFormatMethodLockObject, so it cannot run at
            // the same time as other code holding that lock.
            lock (selectAudioFormatMethodLockObject)
            {
                this.toolStripSelectAudioFormat.ComboBoxFont = new Font("Segoe UI", 13f, FontStyle.Regular, GraphicsUnit.Pixel);
            }
            InitControls_Streaming();
            // The video panel always starts at a 16:9 aspect ratio here.
            SetVideoPanelAspectRatio(VideoCapture_AspectRatio.Format_16_9);
            if (this.buttonStreamingGame != null && this.textBoxTagsGame != null)
            {
                // Places the button 7 px from the right edge and vertically centered. With a
                // 300×30 box and a 20×20 button, x = 273 and y = 5 + 1 = 6.
                int inputX = this.textBoxTagsGame.Width - this.buttonStreamingGame.Width - 7;
                int inputY = (this.textBoxTagsGame.Height - this.buttonStreamingGame.Height) / 2 + 1;
                this.buttonStreamingGame.Location = new Point(inputX, inputY);
            }
            if (this.buttonStreamingDescription != null && this.textBoxTagsDescription != null)
            {
                int inputX = this.textBoxTagsDescription.Width - this.buttonStreamingDescription.Width - 7;
                // The description button is anchored to the bottom instead of centered. A box 80
                // px high with a 20 px button gives y = 54, and BringToFront draws it above its
                // siblings.
                int inputY = this.textBoxTagsDescription.Height - this.buttonStreamingDescription.Height - 6;
                this.buttonStreamingDescription.Location = new Point(inputX, inputY);
                this.buttonStreamingDescription.BringToFront();
            }
            if (this.buttonStreamingSendTags != null && this.textBoxTagsTags != null)
            {
                int inputX = this.textBoxTagsTags.Width - this.buttonStreamingSendTags.Width - 7;
                int inputY = (this.textBoxTagsTags.Height - this.buttonStreamingSendTags.Height) / 2 + 1;
                this.buttonStreamingSendTags.Location = new Point(inputX, inputY);
                this.buttonStreamingSendTags.BringToFront();
            }
            // Gain controls are updated last, after all other controls have been set up.
            UpdateGainControls();

            Game.VideoCaptureApi.TraceOut(this.Name, "UpdateControls");
        }

    }
}
