/*
 * Runs the streaming part of the capture sidebar. It fills the account combo box from stored
 * access tokens, loads and pings streaming servers on a background worker, and enables, shows or
 * hides the streaming controls based on the capture state and the selected provider.
 * UpdateStreamingServers rebuilds the server popover for the selected account and then calls
 * UpdateControls_Streaming; UpdateStreamingAccounts does the same when asked. Ping results arrive
 * through server_StatusChanged, which updates icons under ServerLock and posts
 * UpdateFastestStreamingServer to the UI thread. The popover's items are the shared list that
 * GetFastestServer and GetStreamingServer read, so a "best" selection resolves to a URL only once
 * that list holds measured servers. GetStreamingTags collects the channel text fields, and
 * UpdateStreamingChannel sends them through the selected provider's manager.
 */
using Obvoto.BaseClasses;
using Obvoto.BaseClasses.UI;
using Obvoto.VideoCapture;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Media;
using static Obvoto.BaseClasses.Common;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Threading;
using Obvoto.BaseClasses.Localization;
using Obvoto.BaseClasses.Streaming;
using Obvoto.BaseClasses.Streaming.YouTubeStreaming;
using System.Windows.Media.Animation;
using System.Security.Cryptography;
using System.Diagnostics.Eventing.Reader;
using System.Text;

namespace GameCapture.GameCaptureUI
{
    public partial class GameCaptureSidebarCapture : GameCaptureSidebarBase
    {
        #region streaming events
        /// <summary>
        /// Shows the server popover's tooltip by hand when the mouse moves onto it over the
        /// streaming panel, and hides it when the mouse leaves. twitchStreamComboBoxInside records
        /// whether the tooltip is showing, so Show and Hide run once per enter and exit rather than
        /// on every move.
        /// </summary>
        void widgetPanelStreaming_MouseMove(object sender, MouseEventArgs e)
        {
            var panel = m_popoverComboBox;
            if (panel == null) return;
            // While the popover is disabled, no tooltip is managed here; the flag is only cleared
            // at the end, so the next enter after re-enabling shows the tooltip again.
            if (panel.IsControlEnabled)
            {
                // GetChildAtPoint uses panel coordinates, which is why the tooltip is shown
                // relative to widgetPanelStreaming at the same e.Location.
                if (panel == widgetPanelStreaming.GetChildAtPoint(e.Location))
                {
                    if (!twitchStreamComboBoxInside)
                    {
                        var control = panel as System.Windows.Forms.Control;
                        if (control != null)
                        {
                            var tooltip = Game.ToolTips.GetToolTip(control);
                            Game.ToolTips.Show(tooltip, widgetPanelStreaming, e.Location);
                            // Set only after Show, so a popover that is not a WinForms Control
                            // never marks itself as entered.
                            twitchStreamComboBoxInside = true;
                        }
                    }
                }
                else
                {
                    // The hide branch runs only if a tooltip was shown earlier, which keeps Hide
                    // from firing on every move outside the popover.
                    if (twitchStreamComboBoxInside)
                    {
                        // rendering issue with win forms & WPF
                        // setting the tooltip like this is a workaround
                        var control = panel as System.Windows.Forms.Control;
                        if (control != null)
                        {
                            Game.ToolTips.Hide(control);
                            twitchStreamComboBoxInside = false;
                        }
                    }
                }
                return;
            }

            // Reached only when the popover is disabled; resetting here lets the tooltip show
            // again once it is enabled.
            twitchStreamComboBoxInside = false;
        }

        /// <summary>
        /// The status text affects whether the YouTube stream button is enabled and whether the
        /// status button is visible, so every text change re-evaluates all streaming controls.
        /// </summary>
        void textBoxStreamingStatus_AdvancedTextChanged(AdvancedTextBox advancedTextBox)
        {
            UpdateControls_Streaming();
        }

        #region Facebook ReachedMaximumDuration event

        /// <summary>
        /// Raised with the destination and its duration limit in seconds; the values are stored for
        /// the UI to use.
        /// </summary>
        void FacebookManager_ReachedMaximumDuration(string destinationId, int maximumDurationSeconds)
        {
            // BeginInvoke moves the assignment onto the control's thread, so the two fields are
            // written together with UI code and the event source does not wait.
            this.BeginInvoke(new MethodInvoker(() =>
                {
                    this.m_FacebookDestinationId = destinationId;
                    this.m_FacebookMaximumDurationSeconds = maximumDurationSeconds;
                }));
        }

        #endregion
        #endregion

        #region Api methods

        /// <summary>
        /// Picks the popover server with the smallest measured response time. For example, servers
        /// at 80 ms, -1 and 45 ms give the 45 ms one, with a name of "X (45 ms)" when
        /// includeResponseMs is set. It returns false when the list is missing or when no server
        /// has a name and URL.
        /// </summary>
        private bool GetFastestServer(out string name, out string url, bool includeResponseMs)
        {
            name = "";
            url = "";
            // Starts at long.MaxValue so the first measured server always replaces it.
            long bestResponseTime = long.MaxValue;

            object[] comboBoxItems = null;
            // The array reference is taken under ServerLock; the loop then runs on that snapshot
            // outside the lock.
            lock (ServerLock)
            {
                if (m_popoverComboBox.ComboBoxItems != null) comboBoxItems = m_popoverComboBox.ComboBoxItems;
            }
            if (comboBoxItems == null) return false;

            // Each item is cast to StreamingServer, so the popover must hold only StreamingServer
            // items or null.
            foreach (StreamingServer server in comboBoxItems)
            {
                // Skips the placeholder entries (empty URL, "auto" and "best") so that only real
                // ingest URLs compete.
                if (server != null && !string.IsNullOrEmpty(server.url_template) && "auto" != server.url_template && "best" != server.url_template)
                {
                    // A negative ResponseMs is left out of the comparison.
                    if (server.ResponseMs >= 0)
                    {
                        // Strict less-than: on equal times the server listed first is kept.
                        if (server.ResponseMs < bestResponseTime)
                        {
                            bestResponseTime = server.ResponseMs;
                            name = server.name;
                            if (includeResponseMs) name += " (" + server.ResponseMs + " ms)";
                            url = server.url_template;
                        }
                    }
                }
            }

            // Either output being empty counts as failure, even though name and url have already
            // been assigned.
            if (String.IsNullOrEmpty(name)) return false;
            if (String.IsNullOrEmpty(url)) return false;
            return true;
        }

        /// <summary>
        /// Refreshes the YouTube categories from the YouTube channel. These are set by the owner in the YouTube console.
        /// </summary>
        private void UpdateYouTubeCategories()
        {
            // A null list turns the refresh off entirely; a non-empty list means the categories
            // were already fetched, so the network call happens at most once while the list stays
            // filled.
            if (m_YouTubeVideoCategories == null) return;
            if (m_YouTubeVideoCategories.Count > 0) return;
            if (SelectedStreamingProvider != GameCapture_StreamingProvider.YouTube) return;
            if (YouTubeManagerVar == null) return;
            var accessToken = this.CurrentYouTubeAccessToken;
            if (String.IsNullOrEmpty(accessToken)) return;
            // Categories are requested for the machine's current region and the UI language, and
            // the returned list replaces the field.
            m_YouTubeVideoCategories = YouTubeManagerVar.GetVideoCategories(accessToken, RegionInfo.CurrentRegion.TwoLetterISORegionName, Loc.GetLanguageCode());
        }

        /// <summary>
        /// The decrypted access token of the selected streaming account, or null without one.
        /// </summary>
        private string CurrentYouTubeAccessToken
        {
            get
            {
                // Returns null when there is no usable selection; otherwise the stored token is
                // decrypted with the shared streaming key.
                ComboBoxStreamingItem item = GetStreamingAccount();
                if (item == null) return null;
                return item.accessToken.DecryptKey(StreamingManager.STREAMING_ENCRYPTION_KEY);
            }
        }

        /// <summary>
        /// Refreshes the Dailymotion categories from the Dailymotion site.
        /// </summary>
        private void UpdateDailymotionCategories()
        {
            // Same once-only guard as the YouTube refresh: a null list disables it and a filled
            // list is kept.
            if (m_DailymotionVideoCategories == null) return;
            if (m_DailymotionVideoCategories.Count > 0) return;
            if (SelectedStreamingProvider != GameCapture_StreamingProvider.Dailymotion) return;
            if (m_DailymotionManager == null) return;
            // Uses the selected account's decrypted token, whichever provider it belongs to; the
            // provider check above keeps this to Dailymotion accounts.
            var accessToken = this.CurrentYouTubeAccessToken;
            if (String.IsNullOrEmpty(accessToken)) return;
            var categories = m_DailymotionManager.GetVideoCategories(accessToken);
            m_DailymotionVideoCategories.Clear();
            // Converts each id/name pair from the returned dictionary into a YouTubeVideoCategory,
            // so both providers share one category type.
            foreach (var id in categories.Keys) m_DailymotionVideoCategories.Add(new YouTubeVideoCategory(id, categories[id]));
        }

        /// <summary>
        /// Gets the selected item from the accounts combobox.
        /// Could be null or empty.
        /// </summary>
        /// <returns></returns>
        public ComboBoxStreamingItem GetStreamingAccount()
        {
            // Returns null when nothing is selected or when the item is not a
            // ComboBoxStreamingItem.
            var accountSelected = twitchAccountComboBox.SelectedItem as ComboBoxStreamingItem;
            if (accountSelected == null) return null;
            // An item whose token is missing or has an empty name is treated as no account.
            if (accountSelected.accessToken == null || String.IsNullOrEmpty(accountSelected.accessToken.name)) return null;
            return accountSelected;
        }

        /// <summary>
        /// Gets the selected streaming server.
        /// </summary>
        /// <returns></returns>
        public string GetStreamingServer()
        {
            // Resolves the ingest URL template for the selected provider. Only TwitchTV and
            // RestreamIo read a saved server; any other provider gets an empty string here.
            Game.VideoCaptureApi.TraceLine(TraceLevel.Info, "GetStreamingServer()");

            var server = "";
            // For these two providers the saved selection comes from persistent storage, not from
            // the popover.
            if (SelectedStreamingProvider == GameCapture_StreamingProvider.TwitchTV || GameCapture_StreamingProvider.RestreamIo == SelectedStreamingProvider)
            {
                var serverItem = GetSelectedServerFromPersistentStreamingServerStorage();
                if (serverItem != null && !string.IsNullOrEmpty(serverItem.url_template))
                {
                    // "best" is resolved at call time to the fastest measured server. If nothing
                    // has been measured yet, the result is an empty string.
                    if ("best" == serverItem.url_template)
                    {
                        var bestName = "";
                        // The boolean result is not checked; an empty server string below covers
                        // the failure case.
                        GetFastestServer(out bestName, out server, false);
                        if (String.IsNullOrEmpty(server)) return "";
                        Game.VideoCaptureApi.TraceLine(TraceLevel.Info, "Using server with shortest response time: " + server);
                    }
                    else
                    {
                        server = serverItem.url_template;
                    }
                }
                else
                {
                    // No saved server, or one with an empty URL (the "select server" entry), gives
                    // an empty string.
                    return "";
                }
            }
            return server;
        }

        /// <summary>
        /// Updates the enable/disable/state of streaming controls based on state.
        /// </summary>
        public void UpdateControls_Streaming()
        {
            // The method leaves everything unchanged until all of these controls exist.
            if (twitchAccountComboBox == null) return;
            if (m_popoverComboBox == null) return;
            if (streamingTokenTextBox == null) return;
            if (textBoxStreamingBitrate == null) return;

            if (textBoxStreamingStatus == null) return;
            if (buttonStreamingStatus == null) return;

            if (trackBarStreamingBitrate == null) return;

            if (buttonStreamingGame == null) return;
            if (buttonStreamingDescription == null) return;
            if (buttonStreamingCategory == null) return;

            #region Update controls

            // The capture states are read once into locals, so every control below is judged on
            // the same snapshot.
            bool bInitialized = Game.CaptureStateManager.HasState(StateCapture.DeviceInitialized);
            bool bHasAccount = this.HasStreamingAccounts();
            bool bHasServer = this.HasStreamingServers();
            // bStreaming counts the transitioning state as well, so controls locked while
            // streaming also stay locked during a transition.
            bool bStreaming = Game.CaptureStateManager.HasState(StateCapture.Streaming) || Game.CaptureStateManager.HasState(StateCapture.StreamingTransitioning);
            bool bStreamingTransitioning = Game.CaptureStateManager.HasState(StateCapture.StreamingTransitioning);
            bool bStreamingPending = Game.CaptureStateManager.HasState(StateCapture.StreamingPending);
            bool bTwitch = this.SelectedStreamingProvider == GameCapture_StreamingProvider.TwitchTV;
            bool bYouTube = this.SelectedStreamingProvider == GameCapture_StreamingProvider.YouTube;
            bool bUstream = this.SelectedStreamingProvider == GameCapture_StreamingProvider.Ustream;
            bool bDailymotion = this.SelectedStreamingProvider == GameCapture_StreamingProvider.Dailymotion;
            bool bFacebook = this.SelectedStreamingProvider == GameCapture_StreamingProvider.Facebook;
            bool bRestreamIo = this.SelectedStreamingProvider == GameCapture_StreamingProvider.RestreamIo;
            bool bOpenRelay = false;
            bool bCustomRtmp = this.SelectedStreamingProvider == GameCapture_StreamingProvider.CustomRtmp;
            bool bServerSelected = IsStreamingServerSelected();

            // Blending is switched off while the states change and switched back on after the
            // visibility and tooltip updates, so the changes are not animated one at a time.
            streamingTokenTextBox.EnableBlend = false;
            textBoxStreamingBitrate.EnableBlend = false;
            buttonStreamingStatus.EnableBlend = false;
            buttonStreamingGame.EnableBlend = false;

            buttonStreamingDescription.EnableBlend = false;
            buttonStreamingCategory.EnableBlend = false;
            streamingChannel.EnableBlend = false;

            // enable
            streamButtonEnabled = bInitialized && bHasAccount && bHasServer && bServerSelected;
            // The base rule needs an initialized device, an account, servers and a selected
            // server. When the control bar's streaming toggle is enabled and nothing is live,
            // transitioning or pending, it is tightened: YouTube also needs status text, and other
            // providers need VideoPresent. A YouTube account with status text skips the video
            // check.
            if (Game.UiManager != null && Game.UiManager.ControlBar != null && Game.UiManager.ControlBar.ToggleStreamingEnabled && !bStreaming && !bStreamingTransitioning && !bStreamingPending)
            {
                if (bYouTube && !IsStreamingStatusTextSet()) streamButtonEnabled = false;
                else if (!Game.CaptureStateManager.HasState(StateCapture.VideoPresent)) streamButtonEnabled = false;
            }
            // The account can be changed only while idle, and servers only for the providers whose
            // popover lists servers.
            streamAccountEnabled = bHasAccount && !bStreaming && !bStreamingPending;
            streamServerEnabled = bHasAccount && bHasServer && !bStreaming && !bStreamingPending && (bTwitch || bRestreamIo || bOpenRelay);
            // While pending, the channel fields are locked. While streaming, they stay editable
            // only for YouTube, Dailymotion and Facebook; for example, a live TwitchTV stream
            // locks them.
            streamingChannelEnabled = bHasAccount && !bStreamingPending && !(bStreaming && !(bYouTube || bDailymotion || bFacebook));
            streamParametersLightButtonEnabled = bHasAccount && !bStreamingPending && !bStreaming;
            
            // and set
            twitchAccountComboBox.Enabled = streamAccountEnabled;
            // The popover's enabled state is set under ServerLock, the same lock that the server
            // list and icon updates use.
            lock (ServerLock)
            {
                if (ServerLock != null) m_popoverComboBox.IsControlEnabled = streamServerEnabled;
            }
            lock (ServerLock)
            {
                if (m_popoverComboBox != null) m_popoverComboBox.IsControlEnabled = streamServerEnabled;
            }
            
            // The token box does not depend on having an account, only on not being live or
            // pending.
            streamingTokenTextBox.Enabled = !bStreaming && !bStreamingPending;
            textBoxStreamingBitrate.Enabled = bHasAccount && !bStreaming && !bStreamingPending;
            // CustomRtmp has no status field to send, so its status box stays disabled.
            textBoxStreamingStatus.Enabled = bHasAccount && !bStreamingPending && !bCustomRtmp;
            buttonStreamingStatus.Enabled = bHasAccount && !bStreamingPending;
            buttonStreamingGame.Enabled = bHasAccount && !bStreamingPending && (bTwitch || bOpenRelay);
            buttonStreamingDescription.Enabled = bHasAccount && !bStreamingPending && (bYouTube || bDailymotion || bFacebook || bOpenRelay);
            buttonStreamingCategory.Enabled = bHasAccount && !bStreamingPending && (bYouTube || bUstream || bDailymotion);

            // The bitrate slider and its label follow the same rule as the parameters button: an
            // account is required, and the stream must be neither live nor pending.
            trackBarStreamingBitrate.Enabled = this.streamParametersLightButtonEnabled;
            labelStreamingBitrate.Enabled = this.streamParametersLightButtonEnabled;
            streamingChannel.Enabled = this.streamingChannelEnabled;

            // visible
            if (bYouTube) {
                // For YouTube the status button appears only while streaming with non-empty status
                // text, and the browse button appears only for this provider.
                buttonStreamingStatus.Visible = bStreaming && textBoxStreamingStatus.TextBoxText.Length > 0;
                buttonStreamingGame.Visible = false;
                buttonStreamingDescription.Visible = bHasAccount && bStreaming;
                buttonStreamingCategory.Visible = bHasAccount && bStreaming;
                buttonBrowseYouTube.Visible = true;
            } else if (bTwitch) {
                buttonStreamingStatus.Visible = true;
                buttonStreamingGame.Visible = bHasAccount;
                buttonStreamingDescription.Visible = false;
                buttonStreamingCategory.Visible = false;
                buttonBrowseYouTube.Visible = false;
            } else if (bDailymotion) {
                // Dailymotion and Facebook show their update buttons only during a live stream
                // with an account.
                buttonStreamingStatus.Visible = bHasAccount && bStreaming;
                buttonStreamingGame.Visible = false;
                buttonStreamingDescription.Visible = bHasAccount && bStreaming;
                buttonStreamingCategory.Visible = bHasAccount && bStreaming;
                buttonBrowseYouTube.Visible = false;
            } else if (bFacebook) {
                buttonStreamingStatus.Visible = bHasAccount && bStreaming;
                buttonStreamingGame.Visible = false;
                buttonStreamingDescription.Visible = bHasAccount && bStreaming;
                buttonStreamingCategory.Visible = false;
                buttonBrowseYouTube.Visible = false;
            } else if (bRestreamIo) {
                // RestreamIo shows none of the channel field buttons.
                buttonStreamingStatus.Visible = false;
                buttonStreamingGame.Visible = false;
                buttonStreamingDescription.Visible = false;
                buttonStreamingCategory.Visible = false;
                buttonBrowseYouTube.Visible = false;
            } else if (bOpenRelay) {
                buttonStreamingStatus.Visible = true;
                buttonStreamingGame.Visible = true;
                buttonStreamingDescription.Visible = true;
                buttonStreamingCategory.Visible = false;
                buttonBrowseYouTube.Visible = false;
            } else {
                // Any other provider, including CustomRtmp and Ustream, hides every inline button.
                buttonStreamingStatus.Visible = false;
                buttonStreamingGame.Visible = false;
                buttonStreamingDescription.Visible = false;
                buttonStreamingCategory.Visible = false;
                buttonBrowseYouTube.Visible = false;
            }

            // offset text boxes
            textBoxStreamingStatus.TextOffsetAfter = (uint)(buttonStreamingStatus.Visible ? 25 : 6); // padding_right & margin_right
            // Each text box uses 25 when its inline button is visible and 6 otherwise.
            textBoxTagsGame.TextOffsetAfter = (uint)(buttonStreamingGame.Visible ? 25 : 6); // padding_right & margin_right
            textBoxTagsDescription.TextOffsetAfter = (uint)(buttonStreamingDescription.Visible ? 25 : 6); // padding_right & margin_right

            // The parameters tooltip has three forms: a default one, an extended one for providers
            // with extra metadata, and a Ustream-specific one.
            string tooltipText = Loc.GetString("TOOLTIP_STREAMING_PARAMETERS");
            if (bYouTube || bDailymotion || bFacebook || bOpenRelay) tooltipText = Loc.GetString("TOOLTIP_STREAMING_PARAMETERS_EXTRA");
            if (bUstream) tooltipText = Loc.GetString("TOOLTIP_STREAMING_PARAMETERS_USTREAM");
            Game.ToolTips.SetToolTip(buttonStreamingSettings, tooltipText);

            streamingTokenTextBox.EnableBlend = true;
            textBoxStreamingBitrate.EnableBlend = true;
            buttonStreamingStatus.EnableBlend = true;
            buttonStreamingGame.EnableBlend = true;

            buttonStreamingDescription.EnableBlend = true;
            buttonStreamingCategory.EnableBlend = true;
            streamingChannel.EnableBlend = true;

            #endregion

            // The bitrate settings are not read in the designer.
            if (!this.DesignMode)
            {

                #region update bitrate slider and textbox

                // Both the current and the maximum bitrate are stored per provider in kbps.
                var accountBitrateKbps = Game.Settings.GetStreamingBitrateKbps(SelectedStreamingProvider);
                var accountMaximumBitrateKbps = Game.Settings.GetStreamingMaxBitrateKbps(SelectedStreamingProvider);

                // support 60 fps
                if (Game.Settings.GetStreamingAllowFullFrameRate(SelectedStreamingProvider))
                {
                    // The higher full-frame-rate maximum is used only when the provider allows it
                    // and either 1080p60 is allowed with the stream command or the stream command
                    // is disabled.
                    if (Game.Settings.StreamingAllow1080p60WithStreamCommand || !Game.Settings.Application_EnableStreamCommand)
                        accountMaximumBitrateKbps = Game.Settings.GetStreamingMaxBitrate60fpsKbps(SelectedStreamingProvider);
                }

                // never show more bit rate than maximum allowed
                if (accountBitrateKbps > accountMaximumBitrateKbps) accountBitrateKbps = accountMaximumBitrateKbps;

                // A stored 6000 kbps with a 4500 kbps limit is clamped to 4500 first, so the
                // slider range and the shown value never disagree.
                trackBarStreamingBitrate.Maximum = (int)StreamingBitrateToTrackBar(accountMaximumBitrateKbps);
                SetStreamingBitrate(accountBitrateKbps, true);
                #endregion
            }

            // The control bar has its own streaming controls, so each sidebar refresh ends by
            // refreshing them too.
            if (Game.UiManager != null && Game.UiManager.ControlBar != null) Game.UiManager.ControlBar.UpdateControls_Streaming();
        }

        #region streaming combobox
        /// <summary>
        /// Fills the accounts combobox with the streaming accounts of all providers.
        /// </summary>
        public void UpdateStreamingAccounts(bool updateControls)
        {
            // Rebuilds the account list from scratch on every call, so items for removed tokens
            // disappear.
            if (twitchAccountComboBox == null) return;
            if (Game.Settings == null) return;
            // Layout is suspended while the items are cleared and re-added, and resumed before the
            // controls update.
            twitchAccountComboBox.SuspendLayout();
            twitchAccountComboBox.Items.Clear();

            // This array fixes the order in which provider groups appear in the combo box.
            var providers = new[] { GameCapture_StreamingProvider.TwitchTV, GameCapture_StreamingProvider.YouTube, GameCapture_StreamingProvider.Ustream, GameCapture_StreamingProvider.Dailymotion, GameCapture_StreamingProvider.Facebook, GameCapture_StreamingProvider.RestreamIo, GameCapture_StreamingProvider.CustomRtmp };
            foreach (var provider in providers)
            {
                // Facebook accounts are listed only while Facebook live streaming is enabled in
                // settings.
                if (provider == GameCapture_StreamingProvider.Facebook)
                {
                    if (!Game.Settings.FacebookLiveStreamingEnabled) continue;
                }
                var accessTokens = this.GetStreamingAccessTokens(provider);
                if (accessTokens != null)
                {
                    var hasAccounts = false;
                    // For RestreamIo, the flag passed to each item is true only when exactly one
                    // token exists; every other provider passes false.
                    if (provider == GameCapture_StreamingProvider.RestreamIo) hasAccounts = accessTokens.Count == 1;
                    foreach (AccessToken accessToken in accessTokens)
                    {
                        twitchAccountComboBox.Items.Add(new ComboBoxStreamingItem(accessToken, provider, hasAccounts));
                    }
                }
            }

            // The saved account is matched by display name and provider; without a match, or
            // without a saved choice, the first item is selected.
            if (twitchAccountComboBox.Items.Count > 0)
            {
                int selectedIndex = 0;
                if (Game.Settings.StreamingSelectedScreenName.Length > 0 && Game.Settings.StreamingSelectedProvider != GameCapture_StreamingProvider.Invalid)
                {
                    for (int i = 0; i < twitchAccountComboBox.Items.Count; i++)
                    {
                        var item = twitchAccountComboBox.Items[i] as ComboBoxStreamingItem;
                        if (item == null) continue;
                        if (item.accessToken == null) continue;
                        if (item.accessToken.displayName == Game.Settings.StreamingSelectedScreenName && item.provider == Game.Settings.StreamingSelectedProvider)
                        {
                            selectedIndex = i;
                            break;
                        }
                    }
                }
                // Setting SelectedIndex can raise the combo box's selection events before layout
                // resumes.
                twitchAccountComboBox.SelectedIndex = selectedIndex;
            } 
            else
            {
                // With no accounts, one placeholder item with the Invalid provider is added and
                // selected, so the combo box is never empty.
                var emptyAccessToken = new AccessToken("", "", "", Loc.GetString("STRING_SELECT_ACCOUNT"));
                twitchAccountComboBox.Items.Add(new ComboBoxStreamingItem(emptyAccessToken, GameCapture_StreamingProvider.Invalid, false));
                twitchAccountComboBox.SelectedIndex = 0;
            }
            twitchAccountComboBox.ResumeLayout();
            // Callers that refresh the controls themselves pass false to skip a second pass.
            if (updateControls) UpdateControls_Streaming();
        }

        /// <summary>
        /// Updates the streaming servers for a provider.
        /// </summary>
        private void UpdateStreamingServers(bool firstTime)
        {
            // Skips the call while a download started by an earlier call is still parsing server
            // hosts.
            if (m_UpdateStreamingServers) return;

            if (m_popoverComboBox == null) return;
            // BeginInvoke below needs a window handle, so nothing runs before the control is
            // created.
            if (!this.Created) return;
            // The provider is read here on the calling thread, but the worker reads
            // SelectedStreamingProvider again later.
            bool canUseTwitchStreamingServersXml = false;
            if (SelectedStreamingProvider == GameCapture_StreamingProvider.TwitchTV) canUseTwitchStreamingServersXml = true;
            if (GameCapture_StreamingProvider.RestreamIo == SelectedStreamingProvider) canUseTwitchStreamingServersXml = true;

            string streamingServersUrl = null;
            var thread = new BackgroundWorker();
            thread.DoWork += delegate
            {
                // Only a first-time call downloads and parses the server lists and starts pings.
                // Later calls reuse the cached lists and only rebuild the popover on the UI
                // thread.
                if (firstTime)
                {
                    // Download from server
                    m_UpdateStreamingServers = true;

                    // The unknown-server restriction from settings applies only to TwitchTV; every
                    // other provider allows unknown servers.
                    bool allowUnknowServers = Game.Settings.StreamingAllowUnknownTwitchServers;
                    if (SelectedStreamingProvider != GameCapture_StreamingProvider.TwitchTV) allowUnknowServers = true;

                    try
                    {
                        if (streamingServersUrl != null)
                        {
                            StreamingServerManager.StreamingServerApi api = new StreamingServerManager.StreamingServerApi();
                            api.SetStreamingServers(streamingServersUrl);
                        }
                    }
                    catch (Exception exception)
                    {
                        Game.VideoCaptureApi.TraceLine( TraceLevel.Error, "StreamingServerApi.SetStreamingServers() exception:" + exception.ToString() );
                    }

                    // Fills the four TwitchTV server lists through ref parameters; the XML from
                    // settings is used only for TwitchTV and RestreamIo.
                    Obvoto.BaseClasses.Streaming.Twitch.TwitchManager.GetStreamingServers(GameCaptureGlobals.TWITCH_CLIENT_ID, GameCaptureGlobals.TWITCH_CLIENT_SECRET, canUseTwitchStreamingServersXml, Game.Settings.TwitchStreamingServersXml, allowUnknowServers, true, ref twitchStreamingServers, ref twitchStreamingServers_beta, ref twitchStreamingServers_alpha, ref twitchStreamingServers_test);
                    var serverHosts = this.LoadStreamingServerHosts(true);
                    m_StreamingServers_restream = new List<StreamingServer>();
                    m_StreamingServers_custom = new List<StreamingServer>();
                    m_StreamingServers_open_relay = new List<StreamingServer>();
                    m_StreamingServers_twitch = new List<StreamingServer>();
                    if (serverHosts != null)
                    {
                        foreach (var serverHost in serverHosts)
                        {
                            if (String.IsNullOrEmpty(serverHost)) continue;
                            // RemoveEmptyEntries drops the empty piece between "rtmp:" and the
                            // host, so any entry with a name and at least one more segment passes
                            // this check.
                            var parts = serverHost.Split(new[] {"/"}, StringSplitOptions.RemoveEmptyEntries);
                            if (parts.Length < 2 )
                            {
                                Game.VideoCaptureApi.TraceLine(TraceLevel.Error, "UpdateStreamingServers(1): " + serverHost);
                                continue;
                            }
                            // name, rtmp://url/key
                            var name = parts[0];
                            // The URL is rebuilt from the original string, not from the split
                            // parts, so its double slash survives; only the slashes right after
                            // the name are trimmed.
                            var url_template = serverHost.Substring(name.Length).TrimStart(new[] {'/'});
                            if (String.IsNullOrWhiteSpace(name) || String.IsNullOrWhiteSpace(url_template))
                            {
                                Game.VideoCaptureApi.TraceLine(TraceLevel.Error, "UpdateStreamingServers(2): " + serverHost);
                                continue;
                            }
                            var server = new StreamingServer { name = name, url_template = url_template };
                            // Entries are sorted by a case-insensitive name prefix into the
                            // restream, custom and open-relay lists; anything else goes to the
                            // twitch list.
                            if (name.ToLower().StartsWith("restream.io"))
                            {
                                m_StreamingServers_restream.Add(server);
                                continue;
                            }
                            if (name.ToLower().StartsWith("custom"))
                            {
                                m_StreamingServers_custom.Add(server);
                                continue;
                            }
                            if (name.ToLower().StartsWith("open relay"))
                            {
                                m_StreamingServers_open_relay.Add(server);
                                continue;
                            }
                            m_StreamingServers_twitch.Add(server);
                        }
                    }
                    // The flag is cleared before pinging, so a new call can start while the
                    // response checks are still running.
                    m_UpdateStreamingServers = false;
                    UpdateStreamingServerPing(m_StreamingServers_restream);
                    UpdateStreamingServerPing(m_StreamingServers_twitch);
                    UpdateStreamingServerPing(m_StreamingServers_open_relay);
                    UpdateStreamingServerPing(m_StreamingServers_custom);
                }

                try
                {
                    // must Invoke to access UI elements
                    this.BeginInvoke(new System.Windows.Forms.MethodInvoker(delegate
                        {
                            #region Populate server items in dropdown
                            {
                                // These checks run on the UI thread when the posted delegate
                                // executes; an empty selection there leaves the popover unchanged.
                                if (m_popoverComboBox == null) return;
                                if (twitchAccountComboBox.SelectedItem == null) return;
                                var account = twitchAccountComboBox.SelectedItem as ComboBoxStreamingItem;
                                if (account == null) return;
                                // The old items are cleared before the new list is built; entries
                                // 0 and 1 are always "select server" and "best".
                                m_popoverComboBox.ComboBoxItems = null;
                                var items = new List<StreamingServer>();
                                items.Add(new StreamingServer { name = Loc.GetString("STRING_SELECT_SERVER"), url_template = "" });
                                items.Add(new StreamingServer { name = Loc.GetString("STRING_BEST_SERVER"), url_template = "best" });
                                // TwitchTV and RestreamIo add "auto" at index 2, so their real
                                // servers start at 3. For CustomRtmp the parsed twitch host list
                                // follows "best" directly, at index 2.
                                if (SelectedStreamingProvider == GameCapture_StreamingProvider.TwitchTV)
                                {
                                    items.Add(new StreamingServer { name = Loc.GetString("STRING_AUTO_SERVER"), url_template = "auto" });
                                    items.AddRange(twitchStreamingServers);
                                } else if (GameCapture_StreamingProvider.RestreamIo == SelectedStreamingProvider)
                                {
                                    items.Add(new StreamingServer { name = Loc.GetString("STRING_AUTO_SERVER"), url_template = "auto" });
                                    items.Add(new StreamingServer { name = "EU (North) - rtmp://live-east.restream.io/live/{0}", url_template = "rtmp://live-east.restream.io/live/{0}" });
                                    items.Add(new StreamingServer { name = "EU (South) - rtmp://live-west.restream.io/live/{0}", url_template = "rtmp://live-west.restream.io/live/{0}" });
                                    items.Add(new StreamingServer { name = "US (East) - rtmp://live-east.restream.io/live/{0}", url_template = "rtmp://live-east.restream.io/live/{0}" });
                                    items.Add(new StreamingServer { name = "US (West) - rtmp://live-west.restream.io/live/{0}", url_template = "rtmp://live-west.restream.io/live/{0}" });
                                    items.Add(new StreamingServer { name = "AS - rtmp://live-east.restream.io/live/{0}", url_template = "rtmp://live-east.restream.io/live/{0}" });
                                } else if (SelectedStreamingProvider == GameCapture_StreamingProvider.OpenRelay)
                                {
                                    items.Add(new StreamingServer { name = "Ingest URL rtmps://live-api.openrelay.io/live/{0}", url_template = "rtmps://live-api.openrelay.io/live/{0}" });
                                } else if (SelectedStreamingProvider == GameCapture_StreamingProvider.CustomRtmp)
                                {
                                    items.AddRange(m_StreamingServers_twitch);
                                }

                                // add the selected server
                                var streamingServerIndex = Game.Settings.TwitchStreamingServersXml_index;
                                // The saved index and saved server string default to the TwitchTV
                                // settings and are swapped for the provider-specific settings
                                // below.
                                var streamingServers = Game.Settings.TwitchStreamingServersXml;
                                if (SelectedStreamingProvider == GameCapture_StreamingProvider.RestreamIo)
                                {
                                    streamingServerIndex = Game.Settings.RestreamIoStreamingServers_index;
                                    streamingServers = Game.Settings.RestreamIoStreamingServers;
                                } else if (SelectedStreamingProvider == GameCapture_StreamingProvider.OpenRelay)
                                {
                                    streamingServerIndex = Game.Settings.OpenRelayStreamingServers_index;
                                    streamingServers = Game.Settings.OpenRelayStreamingServers;
                                } else if (SelectedStreamingProvider == GameCapture_StreamingProvider.CustomRtmp)
                                {
                                    streamingServerIndex = Game.Settings.CustomRtmp_StreamingServers_index;
                                    streamingServers = Game.Settings.CustomRtmp_StreamingServers;
                                }

                                // add the existing index but don't allow overwriting best server, auto server
                                if (streamingServerIndex != 0 && streamingServerIndex != -1 && streamingServerIndex != 1 && streamingServerIndex != 2)
                                {
                                    // A saved index other than 0, 1, 2 or -1 means a specific
                                    // server was chosen, so the stored server string is parsed and
                                    // appended at the end of the list.
                                    if (!String.IsNullOrEmpty(streamingServers))
                                    {
                                        var serverItem = StreamingManager.ParseStreamingServerVersion(streamingServers);
                                        if (serverItem != null)
                                        {
                                            items.Add(serverItem);
                                        }
                                    }
                                }
                                // The new array is stored before the selection is set, so the
                                // selected item is always one of the current items.
                                m_popoverComboBox.ComboBoxItems = items.ToArray();
                                // streamingServerIndex indexes the list built above: 0 is the
                                // "select server" entry, 1 "best" and, for TwitchTV and
                                // RestreamIo, 2 "auto". An index outside items, such as the
                                // unset -1, selects the "select server" entry.
                                m_popoverComboBox.ComboBoxSelectedItem = items[(streamingServerIndex >= 0 && streamingServerIndex < items.Count) ? streamingServerIndex : 0];
                            }
                            #endregion

                            // Runs after the popover is filled so the server-selected check sees
                            // the new selection.
                            UpdateControls_Streaming();
                        }));
                }
                catch
                {
                }
            };
            // The worker handles downloading and pinging; only the posted delegate touches
            // controls.
            thread.RunWorkerAsync();
        }

        /// <summary>
        /// Updates the streaming server item based on the current ping.
        /// </summary>
        /// <paramref name="sender"/> is a <see cref="StreamingServer"/>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void server_StatusChanged(object sender, EventArgs e)
        {
            try
            {
                // Raised by a server's response timer, so it does nothing when the popover is gone
                // or no form of the application is active.
                if (m_popoverComboBox == null) return;
                if (Form.ActiveForm == null) return;
                var server = sender as StreamingServer;
                if (server == null) return;

                // A status with no mapped bitmap returns null, and the icon is then left
                // unchanged.
                var icon = this.GetServerIcon(server.Status);

                if (icon == null) return;

                // Icons are set under ServerLock, so they do not race the popover list being
                // swapped.
                lock (ServerLock)
                {
                    m_popoverComboBox.SetIcon(server, icon);
                }
                lock (ServerLock)
                {
                    if (m_popoverComboBox != null) m_popoverComboBox.SetIcon(server, icon);
                }

                // Capture form might not be focused
                if (Form.ActiveForm != null) Form.ActiveForm.BeginInvoke(new MethodInvoker(() =>
                {
                    // Posted to the active form's thread, so the fastest-server marking and
                    // repaint run on the UI thread after each status change.
                    UpdateFastestStreamingServer();
                    if (Form.ActiveForm != null) Form.ActiveForm.Invalidate();
                }));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Maps a response status to an LED bitmap; any unlisted status returns null.
        /// </summary>
        private Bitmap GetServerIcon(ResponseStatus status)
        {
            switch (status)
            {
                case ResponseStatus.NotConnected:
                    return Properties.Resources.led_green_off;
                case ResponseStatus.Error:
                    return Properties.Resources.led_red_on;
                case ResponseStatus.Timeout:
                    return Properties.Resources.led_yellow_on;
                case ResponseStatus.Connected:
                    return Properties.Resources.led_green_on;
                default:
                    break;
            }
            return null;
        }

        /// <summary>
        /// Starts a response-time check for each server; server_StatusChanged picks up the result.
        /// </summary>
        private void UpdateStreamingServerPing(List<StreamingServer> servers)
        {
            // The handler is removed before it is added, so repeated pings of the same server
            // objects keep exactly one subscription.
            foreach (StreamingServer server in servers)
            {
                server.StatusChanged -= new EventHandler(server_StatusChanged);
                server.StatusChanged += new EventHandler(server_StatusChanged);
                // Starts the server's response timer with 2000; each completed check is reported
                // through StatusChanged.
                server.StartResponseTimer(2000);
            }
        }

        /// <summary>
        /// Updates the channel name to reflect which server has the lowest ping.
        /// </summary>
        private void UpdateFastestStreamingServer()
        {
            // Marks the lowest-latency server only while "best" is selected; with any other
            // selection, fastest stays null and the marks are cleared.
            if (m_popoverComboBox == null) return;
            StreamingServer fastest = null;

            // find item with lowest ping
            var selectedItem = m_popoverComboBox.ComboBoxSelectedItem as StreamingServer;
            // The candidate filter matches GetFastestServer, so the marked item is the one that
            // "best" resolves to.
            if (selectedItem != null && !string.IsNullOrEmpty(selectedItem.url_template))
            {
                if ("best" == selectedItem.url_template)
                {
                    // Negative times are skipped and ties keep the earlier item, as in
                    // GetFastestServer.
                    long fastestPing = long.MaxValue;
                    lock (ServerLock)
                    {
                        foreach (StreamingServer comboBoxItem in m_popoverComboBox.ComboBoxItems)
                        {
                            if (comboBoxItem != null && !string.IsNullOrEmpty(comboBoxItem.url_template) && "auto" != comboBoxItem.url_template && "best" != comboBoxItem.url_template)
                            {
                                if (comboBoxItem.ResponseMs >= 0)
                                {
                                    if (comboBoxItem.ResponseMs < fastestPing)
                                    {
                                        fastestPing = comboBoxItem.ResponseMs;
                                        fastest = comboBoxItem;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // only the match should be underlined
            lock (ServerLock)
            {
                // Fonts are reset first, so at most one item is underlined.
                m_popoverComboBox.ResetItemFonts();
                if (fastest != null)
                {
                    // A new underlined Font is derived from the popover's own font for the winning
                    // item.
                    Font newCurrentItemFont = new Font(m_popoverComboBox.ComboBoxFont, System.Drawing.FontStyle.Underline);
                    m_popoverComboBox.SetItemFont(fastest, newCurrentItemFont);
                    foreach (StreamingServer comboBoxItem in m_popoverComboBox.ComboBoxItems)
                    {
                        if (comboBoxItem != null && !string.IsNullOrEmpty(comboBoxItem.url_template) && "auto" != comboBoxItem.url_template && "best" != comboBoxItem.url_template)
                        {
                            // Every real server gets its status icon back before the winner turns
                            // blue, which clears the blue icon from a previous winner.
                            m_popoverComboBox.SetIcon(comboBoxItem, GetServerIcon(comboBoxItem.Status));
                        }
                    }
                    m_popoverComboBox.SetIcon(fastest, Properties.Resources.led_blue_on);
                }
            }
        }

        #endregion

        #region streaming event timer

        /// <summary>
        /// Updates the streaming channel with the title and access token.
        /// </summary>
        /// <param name="validateAccess">Whether to validate the access token first.</param>
        public void UpdateStreamingChannel(bool validateAccess)
        {
            // Reads the current text fields through GetStreamingTags and passes them on.
            UpdateStreamingChannel(validateAccess, this.GetStreamingTags());
        }

        /// <summary>
        /// Updates the streaming channel with the title and access token.
        /// </summary>
        /// <param name="validateAccess">Whether to validate the access token first.</param>
        /// <param name="tags">The values to send to the channel.</param>
        private void UpdateStreamingChannel(bool validateAccess, StreamingTags tags)
        {
            // Returns without action unless an account with a token is selected and a manager
            // exists for the selected provider.
            if (twitchAccountComboBox == null) return;
            if (twitchAccountComboBox.SelectedItem == null) return;
            if (!HasStreamingAccounts()) return;
            var account = twitchAccountComboBox.SelectedItem as ComboBoxStreamingItem;
            if (account == null) return;
            if (account.accessToken == null) return;
            // The stored token is decrypted once here and passed to the delegate as its argument.
            var accessToken = account.accessToken.DecryptKey(StreamingManager.STREAMING_ENCRYPTION_KEY);
            var streamingManager = this.SelectedStreamingManager;
            if (streamingManager == null) return;
            // The update is kept in m_UpdateStreamingChannelDelegate; with validateAccess it is
            // not run here, and only ValidateAccessToken is called.
            m_UpdateStreamingChannelDelegate = delegate(string accessToken1)
            {
                try
                {
                    Game.VideoCaptureApi.TraceLine(TraceLevel.Info, "UpdateStreamingChannel");
                    var validServer = this.ValidServer();
                    // Null tag fields are replaced with empty strings before the manager sees
                    // them; the captured tags object itself is changed.
                    if (tags.Tags == null) tags.Tags = "";
                    if (tags.Status == null) tags.Status = "";
                    if (tags.Title == null) tags.Title = "";

                    // Errors from the provider call are logged, not rethrown, so a failed update
                    // leaves the UI running.
                    streamingManager.UpdateStreamingChannel(GameCaptureGlobals.TWITCH_CLIENT_ID, GameCaptureGlobals.PRODUCT_NAME_LONG, GameCaptureGlobals.TWITCH_ENCRYPTION_KEY, GameCaptureGlobals.TWITCH_CLIENT_ID, GameCaptureGlobals.TWITCH_CLIENT_SECRET, accessToken1, tags, validServer);
                }
                catch (Exception exception)
                {
                    Game.VideoCaptureApi.TraceLine(TraceLevel.Error, "UpdateStreamingChannel() exception=" + exception.Message);
                }
            };

            // With validateAccess the token is checked under the account's display name; otherwise
            // the update runs at once on the calling thread.
            if (validateAccess)
            {
                ValidateAccessToken(accessToken, account.accessToken.displayName);
            }
            else m_UpdateStreamingChannelDelegate(accessToken);
        }

        /// <summary>
        /// Gets the values for the streaming controls as an object.
        /// </summary>
        /// <returns></returns>
        public StreamingTags GetStreamingTags()
        {
            // Tags come from the tag box's token text, and the other fields from the visible text
            // of their boxes.
            var tags = new StreamingTags
                {
                    Status = textBoxStreamingStatus.TextBoxText,
                    Description = textBoxTagsDescription.TextBoxText,
                    Game = textBoxTagsGame.TextBoxText,
                    Tags = textBoxTagsTags.TokenText,
                };

            // Facebook has its own privacy setting; all other providers share the general
            // streaming privacy.
            if (SelectedStreamingProvider == GameCapture_StreamingProvider.Facebook) tags.Privacy = Game.Settings.FacebookStreamingPrivacy;
            else tags.Privacy = Game.Settings.StreamingPrivacy;

            // The category ID comes from settings only for YouTube and Dailymotion; other
            // providers send an empty ID.
            if (SelectedStreamingProvider == GameCapture_StreamingProvider.YouTube)
            {
                tags.CategoryId = Game.Settings.YouTubeStreamingCategoryId;
            } else
            if (SelectedStreamingProvider == GameCapture_StreamingProvider.Dailymotion)
            {
                tags.CategoryId = Game.Settings.DailymotionCategoryId;
            }
            else
            {
                tags.CategoryId = "";
            }

            // The language is the UI language code, not something the user enters.
            tags.Language = Loc.GetLanguageCode();

            return tags;
        }

        #endregion

        /// <summary>
        /// Adds the current status text to the saved autocomplete history and rebuilds the text
        /// box's suggestion list from it.
        /// </summary>
        private void UpdateStreamingAutoCompleteStrings()
        {
            if (Game.Settings == null) return;
            if (Game.Settings.TwitchAutoCompleteStatusText == null) return;
            if (textBoxStreamingStatus == null) return;
            // Empty text and text already in the history are not added, so the history holds no
            // duplicates from here.
            if (!String.IsNullOrEmpty(textBoxStreamingStatus.TextBoxText))
            {
                if (!Game.Settings.TwitchAutoCompleteStatusText.Contains(textBoxStreamingStatus.TextBoxText)) Game.Settings.TwitchAutoCompleteStatusText.Add(textBoxStreamingStatus.TextBoxText);
            }
            // A new collection is built on every call and assigned whole, so the suggestions
            // always match the settings list.
            var collection = new AutoCompleteStringCollection();
            foreach (var s in Game.Settings.TwitchAutoCompleteStatusText) collection.Add(s);
            textBoxStreamingStatus.AutoCompleteCustomSource = collection;
        }
        #endregion
    }
}
