/*
 * Handles the streaming part of the capture sidebar: picking or adding an ingest server in the
 * popover combo box, opening and saving a per-provider settings popover, and applying the bitrate
 * trackbar. Server choices are written to Game.Settings per provider, and the combo box is then
 * rebuilt through UpdateStreamingServers and UpdateControls_Streaming. A left click creates the
 * settings popover and stores it in m_popoverStreamingSettings, which blocks a second one until
 * its close callback clears the field. That callback saves the choices, re-applies the bitrate
 * and, during a live stream, sends changed category or privacy to the channel. Bitrate changes go
 * through SetStreamingBitrate, and a restarted timer rate-limits encoder updates while streaming.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Runtime.Remoting;
using System.Text;
using System.Xml.Serialization;
using System.Windows.Automation;
using Obvoto.VideoCapture;
using Obvoto.BaseClasses;
using Obvoto.BaseClasses.Streaming;
using Obvoto.BaseClasses.Streaming.YouTubeStreaming;
using Obvoto.BaseClasses.UI;
using GameCapture.Controls;
using WP = GameCapture.Controls.WPF;

namespace GameCapture.GameCaptureUI
{
	public partial class GameCaptureSidebarCapture : GameCaptureSidebarBase
	{
        #region ServerSelectionEvents

        /// <summary>
        /// Runs when the popover's server combo box changes selection; the popover receives this
        /// method as a delegate. The picked entry does one of three things. A custom entry opens
        /// the add-server dialog. A stored server picked with Ctrl held is removed. Any other
        /// server becomes the provider's selected URL. An entry with no URL template, or a
        /// cancelled dialog, only resyncs the combo box with the selection already stored in
        /// settings.
        /// </summary>
        private void ServerComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips events raised while the server list is being refilled, so repopulating the
            // combo box doesn't write a selection back to settings.
            if (s_bCachingStreamingServers) return;
            if (null == Game.Settings) return;
            if (null == m_popoverComboBox) return;

            // The selection is read from the stored server list, not from sender; a null or
            // nameless entry ends the handler with no UI refresh at all.
            StreamingServer selectedStreamingServer = GetSelectedServerFromPersistentStreamingServerStorage();

            if (null == selectedStreamingServer) return;
            if (String.IsNullOrEmpty(selectedStreamingServer.name)) return;

            bool bUpdateUIafterEvent = false;

            // Only two custom-server lists are used here: RestreamIo has its own, and every other
            // provider adds to and removes from TwitchCustomServers.
            List<StreamingServer> streamingServers = Game.Settings.TwitchCustomServers;
            if (SelectedStreamingProvider == GameCapture_StreamingProvider.RestreamIo)
                streamingServers = Game.Settings.RestreamIoCustomServers;

            // The custom entry is recognised by its URL template equal to
            // GameCaptureServer.s_server_data_type_custom, not by its name.
            if (!String.IsNullOrEmpty(selectedStreamingServer.url_template))
            {
                // If Custom URL is selected, show dialog to input URL
                if (GameCaptureServer.s_server_data_type_custom == selectedStreamingServer.url_template)
                {
                    // Clicked custom rtmp, show dialog
                    GameCaptureFormAddServer f = new GameCaptureFormAddServer();

                    // The dialog fills this empty server through its ref parameter; the server is
                    // only used if the dialog returns OK.
                    StreamingServer server = new StreamingServer();

                    f.TopMost = true;
                    // Marks the main form as hosting this dialog's handle for the dialog's
                    // lifetime, and clears it with IntPtr.Zero once ShowDialog returns, whatever
                    // the result.
                    Game.UiManager.MainForm.PreserveDialogState(true, f.Handle);
                    DialogResult result = f.ShowDialog(ref server);
                    Game.UiManager.MainForm.PreserveDialogState(false, IntPtr.Zero);

                    if (System.Windows.Forms.DialogResult.OK == result)
                    {
                        // Servers are matched by name only. A new server whose name equals a
                        // stored one replaces it in place; otherwise it is inserted at index 0.
                        // For example, if the entry at index 2 has the same name, index 2 is
                        // overwritten and the list length is unchanged.
                        int oldIndex = -1;

                        // Check if server already has persisted URL, update if so
                        for (var i = 0; i < streamingServers.Count; i++)
                        {
                            if (streamingServers[i].name == server.name)
                            {
                                oldIndex = i;
                                break;
                            }
                        }

                        // Use new persisted custom RTMP URL
                        if (oldIndex >= 0 && oldIndex < streamingServers.Count)
                        {
                            streamingServers[oldIndex] = server;
                        }
                        else
                        {
                            streamingServers.Insert(0, server);
                        }

                        // Stores the new URL as the provider's selection before the list is
                        // rebuilt from settings.
                        Game.Settings.SetStreamingSelectedServerUrl(SelectedStreamingProvider, server.url_template);

                        UpdateStreamingServers(false);

                        // Do not show error dialog if no streams, we actually succeeded in selecting custom URL
                        return;
                    }

                    // The dialog was cancelled, so nothing is stored. The combo box is reset below
                    // to the selection already in settings, which moves it off the custom entry.
                    bUpdateUIafterEvent = true;
                }
                else
                {
                    // Holding Ctrl while picking a stored server deletes it instead of selecting
                    // it. A match needs both name and URL template to equal the picked entry. If
                    // it was the provider's current selection, the selection is cleared to the
                    // empty string, which the resync code treats as index 0.
                    if (ModifierKeys == Keys.Control)
                    {
                        // Remove Custom RTMP URL
                        foreach (StreamingServer server in streamingServers)
                        {
                            if (server.name == selectedStreamingServer.name && server.url_template == selectedStreamingServer.url_template)
                            {
                                if (Game.Settings.GetStreamingSelectedServerUrl(SelectedStreamingProvider) == selectedStreamingServer.url_template)
                                    Game.Settings.SetStreamingSelectedServerUrl(SelectedStreamingProvider, ""); // Choose Best Server

                                // Removing from the list during the foreach is only allowed
                                // because the loop breaks straight after; going on with the
                                // enumeration after Remove would throw InvalidOperationException.
                                streamingServers.Remove(server);

                                UpdateStreamingServers(false);

                                break;
                            }
                        }
                    }
                    else
                    {
                        // Ordinary selection: store this server's URL for the provider and rebuild
                        // the list.
                        Game.Settings.SetStreamingSelectedServerUrl(SelectedStreamingProvider, selectedStreamingServer.url_template);
                        UpdateStreamingServers(false);
                    }
                }
            }
            else
            {
                // An entry with no URL template isn't stored; only resync the combo box.
                bUpdateUIafterEvent = true;
            }

            if (bUpdateUIafterEvent)
            {
                // ServerLock is also taken by the drop-down close handler, which walks the same
                // combo box items.
                lock (ServerLock)
                {
                    // Update the UI with the new selection
                    if (null != m_popoverComboBox)
                    {
                        // With a stored URL, selects the first item whose URL template equals it;
                        // if none matches, the combo box selection is left as it was. An empty
                        // stored URL selects index 0.
                        String strSelectedServerUrlTemplate = Game.Settings.GetStreamingSelectedServerUrl(SelectedStreamingProvider);

                        if (!String.IsNullOrEmpty(strSelectedServerUrlTemplate))
                        {
                            foreach (StreamingServer server in m_popoverComboBox.ComboBoxItems)
                            {
                                if (server.url_template == strSelectedServerUrlTemplate)
                                {
                                    m_popoverComboBox.ComboBoxSelectedItem = server;
                                    break;
                                }
                            }
                        }
                        else m_popoverComboBox.ComboBoxSelectedIndex = 0;   // Choose Best Server
                    }
                }
            }

            // Tell the popup to update even if serverchanged event does nothing
            UpdateControls_Streaming();
        }

        /// <summary>
        /// Calls StartResponseTimer(2000) on each server listed in the drop-down and subscribes
        /// server_StatusChanged to it. Entries with an empty URL template, the custom entry and the
        /// best-server entry are skipped.
        /// </summary>
        private void ServerComboBox_OnDropDownOpen(object sender, EventArgs e)
        {
			// Copies the field into a local so the null check and the item read use the same
			// instance.
			IImageComboBox serverComboBox = m_popoverComboBox;
            if (null == serverComboBox) return;

            object[] comboBoxItems = serverComboBox.ComboBoxItems;

            if (null != comboBoxItems)
            {
                // Drop down is opened, start response timers for all items
                foreach (object obj in comboBoxItems)
                {
                    // Items that aren't StreamingServer become null through 'as' and are skipped.
                    StreamingServer server = obj as StreamingServer;
                    if (null != server)
                    {
                        if (server is StreamingServer &&
                            !String.IsNullOrEmpty(server.url_template) &&
                            server.url_template != GameCaptureServer.s_server_data_type_custom &&
                            server.url_template != GameCaptureServer.s_server_data_type_best_server)
                        {
                            // Subscribe to status updates
                            server.StatusChanged += new EventHandler(server_StatusChanged);

                            // Close VCS has asynchronous network calls that might fail if it's already closing, so don't call it
                            if (!s_bIsClosingApp)
                                server.StartResponseTimer(2000);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Undoes the open handler under ServerLock: stops each listed server's response timer and
        /// unsubscribes server_StatusChanged. Entries with an empty or custom URL template are
        /// skipped.
        /// </summary>
        private void ServerComboBox_OnDropDownClose(object sender, EventArgs e)
        {
            lock (ServerLock)
            {
                if (null != m_popoverComboBox)
                {
                    object[] comboBoxItems = m_popoverComboBox.ComboBoxItems;

                    if (null != comboBoxItems)
                    {
                        // Drop down is closed, stop response timers for all items
                        foreach (object obj in comboBoxItems)
                        {
                            StreamingServer server = (StreamingServer) obj;
                            if (null != server)
                            {
                                if (!String.IsNullOrEmpty(server.url_template) && server.url_template != GameCaptureServer.s_server_data_type_custom)
                                {
                                    // Close VCS has asynchronous network calls that might fail if it's already closing, so don't call it
                                    if (!s_bIsClosingApp)
                                        server.StopResponseTimer();

                                    // A new delegate for the same instance method compares equal
                                    // to the one added on open, so this removes that subscription.
                                    server.StatusChanged -= new EventHandler(server_StatusChanged);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Saves the trackbar's bitrate to settings at once, but leaves the encoder to
        /// timerStreamingSetBitrate_Tick.
        /// </summary>
        private void trackBarStreamingBitrate_ValueChanged(object sender, EventArgs e)
        {
            // This flag is set by SetStreamingBitrate while it writes
            // trackBarStreamingBitrate.Value, so that write returns here at once.
            if (m_bTrackbarStreamingBitrateCallingValueChanged) return;

            if (null == trackBarStreamingBitrate) return;

            // Set dynamic bitrate according to trackbar
            SetStreamingBitrate(StreamingBitrateFromTrackBar((long)trackBarStreamingBitrate.Value), false);

            // With no timer, the bitrate is saved but this handler never reaches the encoder.
            if (null == S_timerStreamingSetBitrate) return;

            // Stop then Start restarts the countdown on every change, so the tick only fires once
            // the trackbar has been still for a full interval.
            S_timerStreamingSetBitrate.Stop();
            S_timerStreamingSetBitrate.Start();
        }
        #endregion ServerSelectionEvents

        #region StreamingSettings

        /// <summary>
        /// Builds and shows the streaming settings popover under the settings button on a left
        /// click. Privacy options, maximum resolutions, categories and the show and enable flags
        /// are worked out from the selected provider and the capture state. They are passed to
        /// PopoverStreamingSettings together with the server combo box and its three handlers.
        /// Returns early while m_popoverStreamingSettings is set, which lasts until the close
        /// handler clears it.
        /// </summary>
        private void buttonStreamingSettings_MouseClick(object sender, MouseEventArgs e)
        {
            if (MouseButtons.Left != e.Button) return;

            if (null == buttonStreamingSettings) return;
            if (null == buttonStreamingSettings.Parent) return;

            if (null != m_popoverStreamingSettings) return;

            List<VideoCapture_StreamingProtocol> protocols = new List<VideoCapture_StreamingProtocol>();

            // The provider is read once when the popover opens; the lists and flags below are
            // fixed from it for that popover.
            bool bStreamProviderIsYouTube = (SelectedStreamingProvider == GameCapture_StreamingProvider.YouTube);
            bool bStreamProviderIsTwitch = (SelectedStreamingProvider == GameCapture_StreamingProvider.TwitchTV);
            bool bStreamProviderIsUstream = (SelectedStreamingProvider == GameCapture_StreamingProvider.Ustream);
            bool bStreamProviderIsDailymotion = (SelectedStreamingProvider == GameCapture_StreamingProvider.Dailymotion);
            bool bStreamProviderIsFacebook = (SelectedStreamingProvider == GameCapture_StreamingProvider.Facebook);
            bool bStreamProviderIsRestreamIo = (SelectedStreamingProvider == GameCapture_StreamingProvider.RestreamIo);
            bool bStreamProviderIsSmashCast = false;
            bool bStreamProviderIsCustomRTMP = (SelectedStreamingProvider == GameCapture_StreamingProvider.CustomRtmp);

            List<StreamingPrivacy> privacylist = new List<StreamingPrivacy>();
            // Privacy choices depend on the provider: three for YouTube, two for Dailymotion, four
            // for Facebook. Any other provider gets an empty list.
            if (bStreamProviderIsYouTube)
            {
                privacylist.Add(StreamingPrivacy.Private);
                privacylist.Add(StreamingPrivacy.Unlisted);
                privacylist.Add(StreamingPrivacy.Public);
            }
            else if (bStreamProviderIsDailymotion)
            {
                privacylist.Add(StreamingPrivacy.Private);
                privacylist.Add(StreamingPrivacy.Public);
            }
            else if (bStreamProviderIsFacebook)
            {
                privacylist.Add(StreamingPrivacy.Me);
                privacylist.Add(StreamingPrivacy.Group);
                privacylist.Add(StreamingPrivacy.Friends);
                privacylist.Add(StreamingPrivacy.EveryOne);
            }

            List<VideoCapture_VidEncProfile> maxresolutions = new List<VideoCapture_VidEncProfile>();
            // Lists each resolution from 360 up to the provider's stored maximum, comparing enum
            // values with <=. For example, a maximum of Profile_720 yields 360, 480 and 720, and a
            // maximum below Profile_360 yields an empty list.
            VideoCapture_VidEncProfile maxResAllowed = Game.Settings.GetStreamingMaxProfile(SelectedStreamingProvider);

            // 360+
            if (VideoCapture_VidEncProfile.Profile_360 <= maxResAllowed)
                maxresolutions.Add(VideoCapture_VidEncProfile.Profile_360);

            // 480+
            if (VideoCapture_VidEncProfile.Profile_480 <= maxResAllowed)
                maxresolutions.Add(VideoCapture_VidEncProfile.Profile_480);

            // 720+
            if (VideoCapture_VidEncProfile.Profile_720 <= maxResAllowed)
                maxresolutions.Add(VideoCapture_VidEncProfile.Profile_720);

            // 1080+
            if (VideoCapture_VidEncProfile.Profile_1080 <= maxResAllowed)
                maxresolutions.Add(VideoCapture_VidEncProfile.Profile_1080);

            bool bStreamingBitrateVisible = true;
            bool bShowProtocolsControl = (bStreamProviderIsYouTube || bStreamProviderIsTwitch || bStreamProviderIsSmashCast || bStreamProviderIsCustomRTMP);
            bool bShowResolutionControl = true;
            bool bShowResolutionControlDescription = true;
            bool bShowResolutionControlText = false;
            bool bShowProtocolsControlDescription = (protocols.Count > 0);
            bool bShowProtocolsControlText = false;
            bool bShowPrivacyControlText = false;
            bool bEnableResolutionControl = true;
            bool bEnableProtocolsControl = true;
            // Archive-online shows for YouTube and Dailymotion; archive-offline shows for those
            // two and Facebook; the stream delay shows only for YouTube.
            bool bShowArchiveOnline = (bStreamProviderIsYouTube || bStreamProviderIsDailymotion);
            bool bShowArchiveOffline = (bStreamProviderIsYouTube || bStreamProviderIsDailymotion || bStreamProviderIsFacebook);
            bool bShowDelayStreamOnline = (bStreamProviderIsYouTube);
            bool bShowServerSelection = (protocols.Count > 1);
            bool bAllowFullFrameRate = bShowProtocolsControlText;

            // Do not enable archive while streaming, because it might crash
            bool bEnableArchiveOnline = !Game.CaptureStateManager.HasState(StateCapture.Streaming) && !Game.CaptureStateManager.HasState(StateCapture.StreamingPending);
            // StreamingPending counts as well, so both archive switches lock as soon as a stream
            // is requested, not only once it is live.
            bool bEnableArchiveOffline = !Game.CaptureStateManager.HasState(StateCapture.Streaming) && !Game.CaptureStateManager.HasState(StateCapture.StreamingPending);

            // Disable these options while streaming
            if ((bStreamProviderIsYouTube || bStreamProviderIsDailymotion || bStreamProviderIsFacebook) &&
                (Game.CaptureStateManager.HasState(StateCapture.Streaming) || Game.CaptureStateManager.HasState(StateCapture.StreamingTransitioning)))
            {
                // For YouTube, Dailymotion and Facebook, a live or transitioning stream locks
                // resolution, protocol, delay, server selection and full frame rate. Privacy and
                // category stay editable, and the close handler can push those to the running
                // stream.
                bEnableResolutionControl = false;
                bEnableProtocolsControl = false;
                bShowDelayStreamOnline = false;
                bShowServerSelection = false;
                bAllowFullFrameRate = false;
            }

            var youtubecategories = new List<YouTubeVideoCategory>();
            if (bStreamProviderIsYouTube)
            {
                // The provider's category list is refreshed and its cached field is handed to the
                // popover. Providers without categories get a single entry with an empty ID and
                // the localized "none" label.
                UpdateYouTubeCategories();
                youtubecategories = m_YouTubeVideoCategories;
            }
            else if (bStreamProviderIsDailymotion)
            {
                UpdateDailymotionCategories();
                youtubecategories = m_DailymotionVideoCategories;
            }
            else
            {
                youtubecategories = new List<YouTubeVideoCategory>();
                youtubecategories.Add(new YouTubeVideoCategory("", Obvoto.BaseClasses.Localization.Loc.GetString("ID_COMBOBOX_NONE")));
            }

            // The constructor takes positional flags. Some positions get bAllowFullFrameRate or
            // bShowDelayStreamOnline twice and others get literal true or false, so changing a
            // flag above means checking each position it is passed to.
            var popoverSettings = new WP.PopoverStreamingSettings(bShowResolutionControl, bAllowFullFrameRate, true, true, bShowDelayStreamOnline,
                bShowProtocolsControl, false, bShowArchiveOnline, bEnableResolutionControl, bAllowFullFrameRate,
                true, true, bShowDelayStreamOnline, bEnableProtocolsControl, false, bEnableArchiveOffline, bEnableArchiveOnline, youtubecategories,
                protocols, maxresolutions, privacylist,
                new WP.PopoverStreamingSettings.ServerComboBoxDropDownDelegate(ServerComboBox_OnDropDownOpen), new WP.PopoverStreamingSettings.ServerComboBoxDropDownDelegate(ServerComboBox_OnDropDownClose), new WP.PopoverStreamingSettings.ServerComboBoxDropDownDelegate(ServerComboBox_SelectedIndexChanged), m_popoverComboBox);

            // Seeds the popover with stored values. YouTube and Dailymotion share
            // Game.Settings.StreamingPrivacy, while Facebook has its own privacy and archive
            // settings.
            if (SelectedStreamingProvider == GameCapture_StreamingProvider.YouTube)
            {
                popoverSettings.SelectedCategoryId = Game.Settings.YouTubeStreamingCategoryId;
                popoverSettings.SelectedPrivacy = Game.Settings.StreamingPrivacy;
                popoverSettings.SelectedDelayMs = Game.Settings.StreamingDelayStreamMs;
            }
            else if (SelectedStreamingProvider == GameCapture_StreamingProvider.Dailymotion)
            {
                popoverSettings.SelectedCategoryId = Game.Settings.DailymotionCategoryId;
                popoverSettings.SelectedPrivacy = Game.Settings.StreamingPrivacy;
            }
            else if (SelectedStreamingProvider == GameCapture_StreamingProvider.Facebook)
            {
                popoverSettings.SelectedPrivacy = Game.Settings.FacebookStreamingPrivacy;
                popoverSettings.ArchiveLiveStreamOnline = Game.Settings.FacebookStreamingArchive;
            }

            // These four values are read for every provider, through provider-keyed getters or
            // shared settings.
            popoverSettings.AllowFullFrameRate = Game.Settings.GetStreamingAllowFullFrameRate(SelectedStreamingProvider);
            popoverSettings.SelectedMaximumResolution = Game.Settings.GetStreamingMaxResolution(SelectedStreamingProvider);
            popoverSettings.SelectedProtocol = Game.Settings.GetStreamingProtocol(SelectedStreamingProvider);
            popoverSettings.ArchiveLiveStream = Game.Settings.StreamingRecording;

            // Keeps the sidebar from auto-hiding while the popover is open; the close handler
            // turns auto-hide back on.
            Game.UiManager.AutoHideSidebar = false;

            // Set popover button backgrounds
            m_popoverComboBox.ImageLeftActive = GameCapture.Properties.Resources.popupmenu_big_left_active;
            m_popoverComboBox.ImageLeftDisabled = GameCapture.Properties.Resources.popupmenu_big_left_disabled;
            m_popoverComboBox.ImageLeftMousedown = GameCapture.Properties.Resources.popupmenu_big_left_mousedown;
            m_popoverComboBox.ImageMiddleActive = GameCapture.Properties.Resources.popupmenu_big_middle_active;
            m_popoverComboBox.ImageMiddleDisabled = GameCapture.Properties.Resources.popupmenu_big_middle_disabled;
            m_popoverComboBox.ImageMiddleMousedown = GameCapture.Properties.Resources.popupmenu_big_middle_mousedown;
            m_popoverComboBox.ImageRightActive = GameCapture.Properties.Resources.popupmenu_big_right_active;
            m_popoverComboBox.ImageRightDisabled = GameCapture.Properties.Resources.popupmenu_big_right_disabled;
            m_popoverComboBox.ImageRightMousedown = GameCapture.Properties.Resources.popupmenu_big_right_mousedown;
            m_popoverComboBox.ImageArrowActive = GameCapture.Properties.Resources.popupmenu_big_arrow_active;
            m_popoverComboBox.ImageArrowDisabled = GameCapture.Properties.Resources.popupmenu_big_arrow_disabled;
            m_popoverComboBox.ImageArrowMousedown = GameCapture.Properties.Resources.popupmenu_big_arrow_mousedown;
            m_popoverComboBox.ImageSelectionLeft = GameCapture.Properties.Resources.selection_big_left;
            m_popoverComboBox.ImageSelectionMiddle = GameCapture.Properties.Resources.selection_big_center;
            m_popoverComboBox.ImageSelectionRight = GameCapture.Properties.Resources.selection_big_right;
            m_popoverComboBox.ArrowOffset = 4;

            // Assigning this field is what the early return at the top checks, so further clicks
            // do nothing until popoverStreamingSettings_PopoverClosed sets it back to null.
            m_popoverStreamingSettings = new WP.PopoverWindow(popoverSettings, popoverStreamingSettings_PopoverClosed);


            // Popover depends on window being focused
            // Disable fullscreen on show and reenable when popup is closed
            Game.UiManager.AllowFullscreen = false;

            m_popoverStreamingSettings.Show(buttonStreamingSettings, null);
        }

        /// <summary>
        /// Saves the popover's choices when it closes, and returns early for any sender whose exact
        /// type isn't PopoverStreamingSettings. Provider-specific fields are written per provider.
        /// The controls and bitrate are then refreshed, and during a live stream a changed category
        /// or privacy is sent to the channel. Finally the field is cleared and fullscreen and
        /// sidebar auto-hide are turned back on.
        /// </summary>
        private void popoverStreamingSettings_PopoverClosed(object sender, EventArgs e)
        {
            if (typeof(WP.PopoverStreamingSettings) != sender.GetType())
                return;

            WP.PopoverStreamingSettings popoverSettings = (WP.PopoverStreamingSettings)sender;

            VideoCapture_VidEncProfile maxResAllowed = Game.Settings.GetStreamingMaxResolution(SelectedStreamingProvider);
            bool bLimitResolution = false;

            if (null != popoverSettings)
            {
                bLimitResolution = (popoverSettings.SelectedMaximumResolution > maxResAllowed);

                // ArchiveLiveStream and the maximum resolution are saved for every provider;
                // SetMaxStreamingProfile routes the profile to the selected provider's
                // encoder-profile setting.
                Game.Settings.StreamingRecording = popoverSettings.ArchiveLiveStream;

                // Save maximum resolution setting
                SetMaxStreamingProfile(popoverSettings.SelectedMaximumResolution);

                // Save protocol and allow fullframe rate settings
                switch (SelectedStreamingProvider)
                {
                    // Each provider's protocol and full-frame-rate choices go to its own settings.
                    // YouTube and Dailymotion also save privacy and category, YouTube saves its
                    // delay, and Facebook saves privacy and its archive flag. A provider missing
                    // from this switch saves none of these.
                    case GameCapture_StreamingProvider.TwitchTV:
                        Game.Settings.TwitchStreamingProtocol = popoverSettings.SelectedProtocol;
                        Game.Settings.TwitchAllowFullFrameRate = popoverSettings.AllowFullFrameRate;
                        break;
                    case GameCapture_StreamingProvider.YouTube:
                        Game.Settings.StreamingPrivacy = popoverSettings.SelectedPrivacy;
                        Game.Settings.StreamingDelayStreamMs = popoverSettings.SelectedDelayMs;
                        Game.Settings.YouTubeStreamingCategoryId = popoverSettings.SelectedCategoryId;
                        Game.Settings.YouTubeStreamingProtocol = popoverSettings.SelectedProtocol;
                        Game.Settings.YouTubeStreamingAllowFullFrameRate = popoverSettings.AllowFullFrameRate;
                        break;
                    case GameCapture_StreamingProvider.Ustream:
                        Game.Settings.UstreamStreamingProtocol = popoverSettings.SelectedProtocol;
                        Game.Settings.UstreamAllowFullFrameRate = popoverSettings.AllowFullFrameRate;
                        break;
                    case GameCapture_StreamingProvider.Dailymotion:
                        Game.Settings.StreamingPrivacy = popoverSettings.SelectedPrivacy;
                        Game.Settings.DailymotionCategoryId = popoverSettings.SelectedCategoryId;
                        Game.Settings.DailymotionStreamingProtocol = popoverSettings.SelectedProtocol;
                        Game.Settings.DailymotionAllowFullFrameRate = popoverSettings.AllowFullFrameRate;
                        break;
                    case GameCapture_StreamingProvider.Facebook:
                        Game.Settings.FacebookStreamingPrivacy = popoverSettings.SelectedPrivacy;
                        Game.Settings.FacebookStreamingProtocol = popoverSettings.SelectedProtocol;
                        Game.Settings.FacebookStreamingAllowFullFrameRate = popoverSettings.AllowFullFrameRate;
                        Game.Settings.FacebookStreamingArchive = popoverSettings.ArchiveLiveStreamOnline;
                        break;
                    case GameCapture_StreamingProvider.RestreamIo:
                        Game.Settings.RestreamIoStreamingProtocol = popoverSettings.SelectedProtocol;
                        Game.Settings.RestreamIoAllowFullFrameRate = popoverSettings.AllowFullFrameRate;
                        break;
                    case GameCapture_StreamingProvider.CustomRtmp:
                        Game.Settings.CustomRtmpStreamingProtocol = popoverSettings.SelectedProtocol;
                        Game.Settings.CustomRtmpAllowFullFrameRate = popoverSettings.AllowFullFrameRate;
                        break;
                }
            }

            // Refreshes the streaming controls from the settings just written, before the bitrate
            // is re-applied with the trackbar updated.
            UpdateControls_Streaming();

            // Force update on bitrate since resolution changed potentially
            SetStreamingBitrate(StreamingBitrateFromTrackBar((long)trackBarStreamingBitrate.Value), true);

            // Update currently broadcasting stream's privacy and category
            if (SelectedStreamingProvider == GameCapture_StreamingProvider.YouTube ||
                SelectedStreamingProvider == GameCapture_StreamingProvider.Dailymotion ||
                SelectedStreamingProvider == GameCapture_StreamingProvider.Facebook
                )
            {
                // Channel updates are sent only when category or privacy changed and a stream is
                // live or transitioning, and only if the selected account entry holds an access
                // token.
                if (popoverSettings.CategoryChanged || popoverSettings.PrivacyChanged)
                {
                    if (Game.CaptureStateManager.HasState(StateCapture.Streaming) || Game.CaptureStateManager.HasState(StateCapture.StreamingTransitioning))
                    {
                        ComboBoxStreamingItem comboboxitem = twitchAccountComboBox.SelectedItem as ComboBoxStreamingItem;
                        if (null != comboboxitem && null != comboboxitem.accessToken)
                        {
                            // Only the changed fields are set on the tags. A category change sets
                            // CategoryId for YouTube or Dailymotion but nothing for Facebook. A
                            // privacy change sets Facebook's own privacy or the shared one. The
                            // values come from Game.Settings, which the switch above has already
                            // updated.
                            StreamingTags st = new StreamingTags();
                            if (popoverSettings.CategoryChanged)
                            {
                                if (SelectedStreamingProvider == GameCapture_StreamingProvider.YouTube)
                                    st.CategoryId = Game.Settings.YouTubeStreamingCategoryId;
                                else if (SelectedStreamingProvider == GameCapture_StreamingProvider.Dailymotion)
                                    st.CategoryId = Game.Settings.DailymotionCategoryId;
                            }
                            if (popoverSettings.PrivacyChanged)
                            {
                                if (SelectedStreamingProvider == GameCapture_StreamingProvider.Facebook)
                                    st.Privacy = Game.Settings.FacebookStreamingPrivacy;
                                else
                                    st.Privacy = Game.Settings.StreamingPrivacy;
                            }

                            // The account's token is decrypted with the streaming manager's key
                            // just for this call.
                            SelectedStreamingManager.UpdateChannel(comboboxitem.accessToken.name, comboboxitem.accessToken.DecryptKey(StreamingManager.STREAMING_ENCRYPTION_KEY), st);
                        }
                    }
                }
            }


            // Clearing the field lets the next button click open a new popover.
            m_popoverStreamingSettings = null;

            // Restores the fullscreen and auto-hide states turned off when the popover was shown.
            Game.UiManager.AllowFullscreen = true;
            Game.UiManager.AutoHideSidebar = true;
        }

        /// <summary>
        /// Writes a bitrate in kbps to the provider's settings and mirrors it to the trackbar,
        /// tooltip and control bar. Pass updateTrackbarValue false when the value comes from the
        /// trackbar itself. The tooltip shows the value divided by 1000.0, so 3500 kbps is
        /// formatted as 3.5.
        /// </summary>
        private void SetStreamingBitrate(Int64 bitrateKbps, bool updateTrackbarValue = true)
        {
            // Keep the trackbar's ValueChanged event from setting the bitrate again
            m_bTrackbarStreamingBitrateCallingValueChanged = true;

            // Update the in memory settings
            Game.Settings.SetStreamingBitrateKbps(SelectedStreamingProvider, (int)bitrateKbps);

            // Update the bitrate setting's trackbar
            if (updateTrackbarValue)
                trackBarStreamingBitrate.Value = (int)StreamingBitrateToTrackBar(bitrateKbps);

            // Update the tooltip with the bitrate
            Game.ToolTips.SetToolTip(trackBarStreamingBitrate, String.Format(Obvoto.BaseClasses.Localization.Loc.GetString("ID_TOOLTIP_STREAMING_BITRATE"), (bitrateKbps / 1000.0)));

            // Update old bitrate overlay
            if (null != Game.UiManager && null != Game.UiManager.ControlBar)
            {
                // Passes the raw kbps value to the control bar, only when both UiManager and
                // ControlBar exist.
                Game.UiManager.ControlBar.UpdateStreamingFormat(bitrateKbps);
            }

            m_bTrackbarStreamingBitrateCallingValueChanged = false;
        }

        /// <summary>
        /// Picks the encoder profile for a bitrate. The capture API is only asked for a profile
        /// while preview runs or software transcoding is needed; otherwise the profile stays at the
        /// enum default. The result is capped at the provider's stored maximum, and in passthrough
        /// with a hardware encoder also at the device's encoder profile. allowFullFrameRate starts
        /// false, may be set by the API, and is forced true whenever the cap lowers the profile.
        /// </summary>
        public VideoCapture_VidEncProfile GetStreamingProfile(int bitrateKbps, out bool allowFullFrameRate)
        {
            allowFullFrameRate = false;

            // Video profile
            VideoCapture_VidEncProfile profile = default(VideoCapture_VidEncProfile);

            if (Game.CaptureStateManager.HasState(StateCapture.PreviewRunning) || NeedsSoftwareTranscodingForStreaming)
                profile = Game.VideoCaptureApi.Streaming_GetProfile(NeedsSoftwareTranscodingForStreaming, bitrateKbps, out allowFullFrameRate);

            // Lookup maximum profile from the streaming provider's settings
            VideoCapture_VidEncProfile maxProfile = Game.Settings.TwitchVideoEncoderProfile;
            // The Twitch setting is the starting value, so TwitchTV and any provider not named
            // below are capped by it.
            if (SelectedStreamingProvider == GameCapture_StreamingProvider.YouTube)
                maxProfile = Game.Settings.YouTubeStreamingVideoEncoderProfile;
            else if (SelectedStreamingProvider == GameCapture_StreamingProvider.CustomRtmp)
                maxProfile = Game.Settings.CustomRtmpVideoEncoderProfile;
            else if (SelectedStreamingProvider == GameCapture_StreamingProvider.Ustream)
                maxProfile = Game.Settings.UstreamVideoEncoderProfile;
            else if (SelectedStreamingProvider == GameCapture_StreamingProvider.Dailymotion)
                maxProfile = Game.Settings.DailymotionVideoEncoderProfile;
            else if (SelectedStreamingProvider == GameCapture_StreamingProvider.Facebook)
                maxProfile = Game.Settings.FacebookStreamingVideoEncoderProfile;
            else if (SelectedStreamingProvider == GameCapture_StreamingProvider.RestreamIo)
                maxProfile = Game.Settings.RestreamIoVideoEncoderProfile;

            // Check if the hardware encoder limits the quality in passthrough
            bool hasHWEnc = false;
            // A negative CurrentDeviceIndex skips the query, so hardware encoding counts as
            // absent.
            if (Game.Settings.CurrentDeviceIndex >= 0)
                hasHWEnc = Game.VideoCaptureApi.Device_HasHardwareEncoder(Game.Settings.CurrentDeviceIndex);

            if (!NeedsSoftwareTranscodingForStreaming // In passthrough and using hardware encoding
                && hasHWEnc)
            {
                // Math.Min on the underlying ints picks the lower of the two profiles. For
                // example, a provider maximum of Profile_1080 and a device profile of Profile_720
                // give a cap of Profile_720.
                maxProfile = (VideoCapture_VidEncProfile)Math.Min((int)maxProfile, (int)Game.Settings.Device_VideoEncoderProfile);
            }

            // When the cap lowers the profile, allowFullFrameRate becomes true whatever
            // Streaming_GetProfile returned.
            if (profile > maxProfile)
            {
                allowFullFrameRate = true;

                // Force profile to maximum
                profile = maxProfile;
            }

            return profile;
        }

        /// <summary>
        /// Stores the profile in the selected provider's encoder-profile setting, the same settings
        /// GetStreamingProfile reads as its cap; any other provider stores nothing.
        /// </summary>
        public void SetMaxStreamingProfile(VideoCapture_VidEncProfile streamingProfile)
        {
            // Save maximum settings for each profile
            if (SelectedStreamingProvider == GameCapture_StreamingProvider.TwitchTV)
            {
                Game.Settings.TwitchVideoEncoderProfile = streamingProfile;
            }
            else if (SelectedStreamingProvider == GameCapture_StreamingProvider.YouTube)
            {
                Game.Settings.YouTubeStreamingVideoEncoderProfile = streamingProfile;
            }
            else if (SelectedStreamingProvider == GameCapture_StreamingProvider.CustomRtmp)
            {
                Game.Settings.CustomRtmpVideoEncoderProfile = streamingProfile;
            }
            else if (SelectedStreamingProvider == GameCapture_StreamingProvider.Ustream)
            {
                Game.Settings.UstreamVideoEncoderProfile = streamingProfile;
            }
            else if (SelectedStreamingProvider == GameCapture_StreamingProvider.Dailymotion)
            {
                Game.Settings.DailymotionVideoEncoderProfile = streamingProfile;
            }
            else if (SelectedStreamingProvider == GameCapture_StreamingProvider.Facebook)
            {
                Game.Settings.FacebookStreamingVideoEncoderProfile = streamingProfile;
            }
            else if (SelectedStreamingProvider == GameCapture_StreamingProvider.RestreamIo)
            {
                Game.Settings.RestreamIoVideoEncoderProfile = streamingProfile;
            }
        }
        #endregion StreamingSettings


		/// <summary>
		/// Fires once the bitrate trackbar has been still for a full timer interval after its last
		/// change.
		/// </summary>
		private void timerStreamingSetBitrate_Tick(object sender, EventArgs e)
		{
			// As we move the trackbar, which sets the desired bitrate, only update the encoder settings while streaming every time the timer elapses, rate limiting updates
			if (Game.CaptureStateManager.HasState(StateCapture.Streaming) || Game.CaptureStateManager.HasState(StateCapture.StreamingTransitioning))
				SetEncoderSettings(true);

			// Disabling the timer means each burst of trackbar changes leads to one tick, until
			// trackBarStreamingBitrate_ValueChanged restarts it.
			S_timerStreamingSetBitrate.Enabled = false;
		}

        /// <summary>
        /// Refreshes the server combo box tooltip. It does nothing without streaming accounts, or
        /// without a selected server that has a URL template. Only TwitchTV gets text: the fastest
        /// server from GetFastestServer for the best-server entry, or else the server's name. Other
        /// providers set an empty tooltip, and a failed GetFastestServer keeps the current one.
        /// </summary>
        private void timerStreamingServerTooltip_Tick(object sender, EventArgs e)
        {
            if (false == HasStreamingAccounts())
                return;

            StreamingServer selectedStreamingServer = GetSelectedServerFromPersistentStreamingServerStorage();

            if (selectedStreamingServer == null) return;
            if (String.IsNullOrEmpty(selectedStreamingServer.url_template)) return;

            string tooltipText = "";
            string url = "";

            bool bSuccess = true;

            // Twitch's auto pick selects fastest server, show the server in tooltip
            if (SelectedStreamingProvider == GameCapture_StreamingProvider.TwitchTV)
            {
                if (GameCaptureServer.s_server_data_type_best_server == selectedStreamingServer.url_template)
                    bSuccess = GetFastestServer(out tooltipText, out url, true);
                else
                    tooltipText = selectedStreamingServer.name;
            }

            if (false == bSuccess)
            {
                return;
            }

            // The tooltip is set only if the combo box is a WinForms Control, and only when the
            // text differs from the current tooltip.
            Control c = m_popoverComboBox as Control;
            if (null != c)
            {
                // Update the tooltip with the best text available
                string strCurrent = Game.ToolTips.GetToolTip(c);
                if (strCurrent != tooltipText)
                    Game.ToolTips.SetToolTip(c, tooltipText);
            }
        }
	}
}
