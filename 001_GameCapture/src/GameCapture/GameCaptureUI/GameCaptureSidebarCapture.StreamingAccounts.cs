/*
 * Manages the user's streaming accounts and the streaming server list for the capture sidebar, and
 * handles the end of a time-limited stream. Adding an account starts on a BackgroundWorker. A
 * YouTube login with no access token gets its credentials there; every other case calls back onto
 * the UI thread, which shows the provider's login dialog or OAuth flow. Each path sends the
 * resulting AccessToken through a completion delegate. That delegate stores the token per
 * provider, updates the selected account settings and refreshes the controls. Server loading also
 * fetches on a worker and rebuilds the combo box items on the UI thread. The selection is then
 * restored from settings under ServerLock.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Forms;
using Obvoto.BaseClasses;
using static Obvoto.BaseClasses.Common;
using Obvoto.BaseClasses.Localization;
using Obvoto.BaseClasses.Streaming;
using Obvoto.BaseClasses.Streaming.Twitch;
using Obvoto.BaseClasses.Streaming.Ustream;
using Obvoto.BaseClasses.Streaming.YouTubeStreaming;
using Obvoto.BaseClasses.UI;

namespace GameCapture.GameCaptureUI
{
    public partial class GameCaptureSidebarCapture : GameCaptureSidebarBase
    {
        /// <summary>
        /// Reads the token of the account selected in the Twitch combo box and stores it decrypted
        /// in streamingAccessToken. Invoke runs the delegate synchronously on the UI thread, so the
        /// local is filled before the assignment below. If the combo box or its selection is
        /// missing, or the item is not a ComboBoxStreamingItem, the field is set to null.
        /// </summary>
        public               void        UpdateUI_Capture_Streaming_AccessToken()
        {
            string accessToken = null;
            Invoke((MethodInvoker)delegate
            {
                if (this.twitchAccountComboBox == null || this.twitchAccountComboBox.SelectedItem == null)
                    return;

                ComboBoxStreamingItem tmpStreamingItem = this.twitchAccountComboBox.SelectedItem as ComboBoxStreamingItem;
                if (tmpStreamingItem != null)
                {
                    accessToken = (tmpStreamingItem.accessToken.DecryptKey(StreamingManager.STREAMING_ENCRYPTION_KEY));
                }
            });
            this.streamingAccessToken = accessToken;
        }
        /// <summary>
        /// Adds a streaming account for the provider. The flags choose the login path in this
        /// order: Ustream dialog, custom RTMP dialog, Twitch alternate login (only when the
        /// provider is TwitchTV), YouTube OAuth, then a generic OAuth login. A YouTube call with an
        /// empty access_token skips those dialogs and gets its credentials on the worker thread
        /// instead.
        /// </summary>
        public               void        AddStreamingAccount(StreamingManager streamingManager, GameCapture_StreamingProvider provider, bool ustream, bool customRTMP, bool twitchOAuth, string access_token)
        {
            // Runs on the worker thread, so all of its work is posted to the UI thread with
            // BeginInvoke. Any status other than OK only shows an error box and stops.
            HttpStatusDelegate loginCompleted = delegate(HttpStatusCode statusCode)
            {
                BeginInvoke((MethodInvoker)delegate
                {
                    if (statusCode != HttpStatusCode.OK)
                    {
                        BeginInvoke((MethodInvoker)delegate
                        {
                            // Shows both number and name, e.g. 401/Unauthorized.
                            string code = (int)statusCode + "/" + statusCode.ToString();
                            string message = String.Format(Loc.GetString("Login Error - Code: {0}"), code);
                            Game.UiManager.ShowMessageBox(false, message, Loc.GetString("Login Error"), Loc.GetString("OK"), MessageBoxIcon.Error);
                        });
                        return;
                    }

                    // Must be assigned before any login branch below runs, because those branches
                    // call it directly once their dialog returns OK. Tokens that are null or have
                    // no display name are ignored.
                    streamingManager.AccessTokenCompleted = delegate(AccessToken accessToken)
                    {
                        if (accessToken == null)
                            return;

                        if (string.IsNullOrEmpty(accessToken.displayName))
                            return;

                        // An account counts as already known when a saved token for this provider
                        // has the same display name. It is then not added again, but it still
                        // becomes the selected account.
                        bool hasLogin = false;
                        var streamingAccessTokens = GetStreamingAccessTokens(provider);
                        foreach (AccessToken token in streamingAccessTokens)
                        {
                            if (token.displayName == accessToken.displayName)
                            {
                                hasLogin = true;
                                break;
                            }
                        }

                        // For a YouTube account that is already saved, the display name is
                        // replaced with the token's name.
                        if (hasLogin && provider == GameCapture_StreamingProvider.YouTube)
                            accessToken.displayName = accessToken.name;

                        // The channel check passes the decrypted key to the manager. Everything
                        // after it happens in its callback, including saving the selection and
                        // token list and refreshing the UI.
                        streamingManager.HasChannel(accessToken.DecryptKey(accessToken.encryptedkey), delegate(bool hasChannel)
                        {
                            Game.Settings.StreamingSelectedScreenName = accessToken.displayName;
                            Game.Settings.StreamingSelectedProvider = provider;
                            if (!hasLogin)
                            {
                                streamingAccessTokens.Add(accessToken);
                                SetStreamingAccessTokens(provider, streamingAccessTokens);
                            }

                            // force immediate UI update
                            BeginInvoke(new Action<GameCaptureSidebarCapture>(UpdateControls_Streaming), this);

                            // Only YouTube accounts without a streaming channel get this prompt.
                            // No opens the create-channel help page, Yes opens the
                            // streaming-channel help page, and Cancel does nothing.
                            if (!hasChannel && provider == GameCapture_StreamingProvider.YouTube)
                            {
                                BeginInvoke((MethodInvoker)delegate
                                {
                                    string header = Loc.GetString("You don't have a YouTube Streaming Channel yet.");
                                    string content = String.Format(Loc.GetString("In this case Obvoto Game Capture HD can't stream to YouTube using account:  {0}."), accessToken.displayName);
                                    DialogResult dr = Game.UiManager.MainForm.ShowYesNoCancel("", header, content, Loc.GetString("Create a YouTube Streaming Channel"), Loc.GetString("Don't Stream to YouTube or Try Another Account"), Loc.GetString("Cancel"), MessageBoxIcon.Warning, false, "");
                                    if (dr == DialogResult.No)
                                    {
                                        Game.OpenHelpUrl(HelpLinkType.YouTubeCreateChannel, Loc.GetLanguageCode());
                                    }
                                    else if (dr == DialogResult.Yes) { 
                                        Game.OpenHelpUrl(HelpLinkType.YouTubeStreamingChannel, Loc.GetLanguageCode());
                                    }
                                });
                            }
                        });
                    };

                    if (ustream)
                    {
                        // The Ustream client key and secret are decrypted here only to construct
                        // the dialog.
                        var client_key = Encryption.DecryptString(GameCaptureGlobals.USTREAM_CLIENT_KEY, GameCaptureGlobals.USTREAM_ENCRYPTION_KEY);
                        var client_secret = Encryption.DecryptString(GameCaptureGlobals.USTREAM_CLIENT_SECRET, GameCaptureGlobals.USTREAM_ENCRYPTION_KEY);
                        FormUstreamStreaming ft = new FormUstreamStreaming(Game.UiManager.MainForm, GameCaptureGlobals.PRODUCT_NAME_LONG, client_key, client_secret);
                        ft.SetRightToLeft(this.RightToLeft);
                        ft.OnMoreInfoClicked += () =>
                        {
                            Game.OpenHelpUrl(HelpLinkType.UstreamStreamingAdd, Loc.GetLanguageCode());
                        };

                        string private_channel_name = "";
                        string displayname = "";
                        string access_token_local = "";
                        string stream_token = "";

                        // The main form's dialog state is preserved only while the modal dialog is
                        // open, and is reset right after it closes.
                        Game.UiManager.MainForm.PreserveDialogState(true, ft.Handle);
                        // The dialog fills the four locals through ref parameters, and they are
                        // used only when it returns OK.
                        DialogResult dr = ft.ShowDialog(ref private_channel_name, ref displayname, ref access_token_local, ref stream_token);
                        Game.UiManager.MainForm.PreserveDialogState(false, IntPtr.Zero);
                        if (dr == DialogResult.OK)
                        {
                            AccessToken token = new AccessToken(stream_token, access_token_local, private_channel_name, displayname, StreamingManager.STREAMING_ENCRYPTION_KEY);
                            if (streamingManager.AccessTokenCompleted != null)
                                streamingManager.AccessTokenCompleted(token);
                        }
                    }
                    else if (customRTMP)
                    {
                        GameCaptureFormCustomStreaming ft = new GameCaptureFormCustomStreaming();

                        string private_channel_name = "";
                        string displayname = "";
                        string url = "";

                        Game.UiManager.MainForm.PreserveDialogState(true, ft.Handle);
                        DialogResult dr = ft.ShowDialog(ref private_channel_name, ref displayname, ref url);
                        Game.UiManager.MainForm.PreserveDialogState(false, IntPtr.Zero);
                        if (dr == DialogResult.OK)
                        {
                            // The custom RTMP token is built from the URL, display name and
                            // channel name entered in the dialog. The channel name is passed for
                            // two of its arguments.
                            AccessToken token = new AccessToken(url, displayname, private_channel_name, private_channel_name, StreamingManager.STREAMING_ENCRYPTION_KEY);
                            if (streamingManager.AccessTokenCompleted != null)
                                streamingManager.AccessTokenCompleted(token);
                        }
                    }
                    else if (twitchOAuth && provider == GameCapture_StreamingProvider.TwitchTV)
                    {
                        var clientID = Encryption.DecryptString(GameCaptureGlobals.TWITCH_CLIENT_ID, GameCaptureGlobals.TWITCH_ENCRYPTION_KEY);
                        var clientSecret = Encryption.DecryptString(GameCaptureGlobals.TWITCH_CLIENT_SECRET, GameCaptureGlobals.TWITCH_ENCRYPTION_KEY);

                        FormTwitchAlternateLogin ft = new FormTwitchAlternateLogin(Game.UiManager.MainForm, GameCaptureGlobals.PRODUCT_NAME_LONG, clientID, clientSecret, Game.Settings.TwitchTFARegEx, false);

                        ft.SetRightToLeft(this.RightToLeft);
                        ft.OnMoreInfoClicked += () =>
                        {
                            Game.OpenHelpUrl(HelpLinkType.TwitchStreamingAdd, Loc.GetLanguageCode());
                        };

                        string private_channel_name = "";
                        string displayname = "";

                        Game.UiManager.MainForm.PreserveDialogState(true, ft.Handle);
                        bool useChromium = false;
                        // The dialog can report through useChromium that the user chose the
                        // browser-based login. In that case the OAuth result replaces the dialog
                        // result.
                        DialogResult dr = ft.ShowDialog(ref private_channel_name, ref displayname, ref useChromium);
                        if (useChromium)
                        {
                            dr = OpenOAuthLoginChromium(streamingManager, access_token, null);

                            if (dr != DialogResult.OK)
                            {
                                // Resets the preserved dialog state before leaving early, so it is
                                // not left set when the browser login fails.
                                Game.UiManager.MainForm.PreserveDialogState(false, IntPtr.Zero);
                                return;
                            }
                        }
                        Game.UiManager.MainForm.PreserveDialogState(false, IntPtr.Zero);
                        if (dr == DialogResult.OK)
                        {
                            // The Twitch token is built from the display name and channel name
                            // returned by the alternate login dialog, with "/" as its second
                            // argument.
                            AccessToken token = new AccessToken(displayname, "/", private_channel_name, private_channel_name, StreamingManager.STREAMING_ENCRYPTION_KEY);
                            if (streamingManager.AccessTokenCompleted != null)
                                streamingManager.AccessTokenCompleted(token);
                        }
                    }
                    else if (provider == GameCapture_StreamingProvider.YouTube)
                    {
                        DialogResult dr = OpenOAuthLogin(streamingManager, access_token, null);
                        if (dr != DialogResult.OK)
                            return;
                    }
                    else
                    {
                        // Starts as Abort so that only an explicit OK from a login continues.
                        // TwitchTV uses the browser-based OAuth login, and every other provider
                        // uses OpenOAuthLogin.
                        DialogResult dr = DialogResult.Abort;
                        if (provider == GameCapture_StreamingProvider.TwitchTV)
                        {
                            dr = OpenOAuthLoginChromium(streamingManager, access_token, null);
                        }
                        else
                            dr = OpenOAuthLogin(streamingManager, access_token, null);

                        if (dr != DialogResult.OK)
                            return;
                    }
                });
            };

            BackgroundWorker bw = new BackgroundWorker();
            // A YouTube request without an access token fetches new credentials on the worker.
            // Every other request just runs loginCompleted with OK, which moves the dialog work
            // onto the UI thread.
            if (provider == GameCapture_StreamingProvider.YouTube && string.IsNullOrEmpty(access_token))
            {
                bw.DoWork += delegate(object sender, DoWorkEventArgs e)
                {
                    YouTubeStreamingManager youTubeStreamingManager = streamingManager as YouTubeStreamingManager;
                    // A fresh GUID string is passed to ChangeCredentials and also used for all
                    // string fields of the new token and for its name. Wait blocks the worker, not
                    // the UI, until the credential task returns the display name.
                    Guid guid = Guid.NewGuid();
                    Task<string> credentialsTask = youTubeStreamingManager.ChangeCredentials(guid.ToString(), false);
                    credentialsTask.Wait();
                    AccessToken accessToken = new AccessToken(guid.ToString(), guid.ToString(), guid.ToString(), guid.ToString(), StreamingManager.STREAMING_ENCRYPTION_KEY);
                    accessToken.name = guid.ToString();
                    accessToken.displayName = credentialsTask.Result;

                    // No saved-token comparison is made on this path, so hasLogin stays false and
                    // the token is always added to the provider's list.
                    bool hasLogin = false;
                    var streamingAccessTokens = GetStreamingAccessTokens(provider);
                    streamingManager.HasChannel(accessToken.DecryptKey(accessToken.encryptedkey), delegate(bool hasChannel)
                    {
                        Game.Settings.StreamingSelectedScreenName = accessToken.displayName;
                        Game.Settings.StreamingSelectedProvider = provider;
                        if (!hasLogin)
                        {
                            streamingAccessTokens.Add(accessToken);
                            SetStreamingAccessTokens(provider, streamingAccessTokens);
                        }

                        // force immediate UI update
                        BeginInvoke(new Action<GameCaptureSidebarCapture>(UpdateControls_StreamingAccounts), this);

                        if (!hasChannel && provider == GameCapture_StreamingProvider.YouTube)
                        {
                            BeginInvoke((MethodInvoker)delegate
                            {
                                string header = Loc.GetString("You don't have a YouTube Streaming Channel yet.");
                                string content = String.Format(Loc.GetString("In this case Obvoto Game Capture HD can't stream to YouTube using account:  {0}."), accessToken.displayName);
                                DialogResult dr = Game.UiManager.MainForm.ShowYesNoCancel("", header, content, Loc.GetString("Create a YouTube Streaming Channel"), Loc.GetString("Don't Stream to YouTube or Try Another Account"), Loc.GetString("Cancel"), MessageBoxIcon.Warning, false, "");
                                if (dr == DialogResult.No)
                                {
                                    Game.OpenHelpUrl(HelpLinkType.YouTubeCreateChannel, Loc.GetLanguageCode());
                                }
                                else if (dr == DialogResult.Yes) { 
                                    Game.OpenHelpUrl(HelpLinkType.YouTubeStreamingChannel, Loc.GetLanguageCode());
                                }
                            });
                        }
                    });
                };
            }
            else
            {
                bw.DoWork += delegate(object sender, DoWorkEventArgs e)
                {
                    loginCompleted(HttpStatusCode.OK);
                };
            }
            bw.RunWorkerAsync();
        }

        /// <summary>
        /// Called when a stream reaches its time limit. Streaming stops first, the user is told the
        /// elapsed duration, and streaming restarts with the same URL only if the box returns OK.
        /// </summary>
        void ShowStreamingTimeLimitReached(int streamingSeconds, string streamingUrl)
        {
            Game.UiManager.ControlBar.StopStreaming(false);

            // Integer division splits the seconds into whole hours and leftover minutes. Example:
            // 7000 s gives 116 minutes and 1 hour, leaving 56 minutes.
            int minutes = streamingSeconds / 60;
            int hours = minutes / 60;
            minutes = (int)Math.Truncate(minutes - hours * 60d);
            // More than 55 leftover minutes rounds up to the next hour. In the example, 1 h 56 min
            // becomes 2 hours with 0 minutes.
            if (minutes > 55)
            {
                minutes = 0;
                hours++;
            }

            string duration = "";
            // The text is given in hours whenever at least one hour is counted, and in minutes
            // otherwise.
            if (hours > 0)
                duration = string.Format(Loc.GetString(""), hours);
            else
                duration = string.Format(Loc.GetString(""), minutes);

            DialogResult dr = Game.UiManager.ShowMessageBox(true, "", Loc.GetString(""), duration, Loc.GetString(""), Loc.GetString(""), MessageBoxIcon.Warning, true, "");
            if (dr != DialogResult.OK)
                return;

            Game.UiManager.ControlBar.StartStreaming(true, streamingUrl);
        }

        /// <summary>
        /// Rebuilds the server list of the popover combo box. When showServers is false, no fetch
        /// is made and only the automatic entry is added.
        /// </summary>
        void LoadStreamingServers(bool fastCheck, bool showServers)
        {
            List<StreamingServer> servers = null;

            BackgroundWorker bw = new BackgroundWorker();
            bw.DoWork += delegate(object sender, DoWorkEventArgs e)
            {
                if (showServers)
                {
                    // The server list file path is built inside the backup folder next to the
                    // settings file and handed to the provider's GetServers. Only TwitchTV and
                    // RestreamIo fetch servers, and only when their manager exists; otherwise
                    // servers stays null.
                    string settingsFile;
                    string settingsFolder;
                    Game.Settings.GetSettingsPath(out settingsFile, out settingsFolder);

                    string backupFolder = Path.GetDirectoryName(settingsFile);
                    backupFolder = Path.Combine(backupFolder, GameCaptureGlobals.SETTINGS_BACKUPFOLDER_NAME);

                    if (SelectedStreamingProvider == GameCapture_StreamingProvider.TwitchTV && twitchManager != null)
                    {
                        string serversFile = Path.Combine(backupFolder, GameCaptureGlobals.TWITCH_SERVERS_FILENAME);
                        string clientID = Encryption.DecryptString(GameCaptureGlobals.TWITCH_CLIENT_ID, GameCaptureGlobals.TWITCH_ENCRYPTION_KEY);
                        servers = twitchManager.GetServers(serversFile, clientID);
                    }

                    if (SelectedStreamingProvider == GameCapture_StreamingProvider.RestreamIo && restreamIoManager != null)
                    {
                        string serversFile = Path.Combine(backupFolder, GameCaptureGlobals.RESTREAM_IO_SERVERS_FILENAME);
                        servers = restreamIoManager.GetServers(serversFile);
                    }
                }

                // The item rebuild runs on the UI thread. updatingStreamingServers is true only
                // while the storage is cleared and refilled here.
                BeginInvoke((MethodInvoker)delegate
                {
                    updatingStreamingServers = true;
                    ClearPersistantStorage();

                    StreamingServer separator = new StreamingServer();
                    separator.name = ImageComboBox.SEPARATOR;

                    // The automatic entry is always added first, so index 0 is the fallback
                    // selection below.
                    StreamingServer automaticServer = new StreamingServer();
                    automaticServer.name = Loc.GetString("");
                    automaticServer.url_template = "";
                    AddItemToPersistentStorage(automaticServer);

                    if (showServers)
                    {
                        AddItemToPersistentStorage(separator);

                        // Order of the list: automatic, separator, then fetched servers followed
                        // by a separator, then custom servers followed by a separator if any were
                        // added, and the custom entry last.
                        if (servers != null && servers.Count > 0)
                        {
                            foreach (StreamingServer server in servers)
                            {
                                AddItemAndIconToPersistentStorage(server, Properties.Resources.led_green_off);
                                // Response timers start only when streaming accounts exist, and
                                // only for servers whose status is still None, so a timer is not
                                // restarted for a server that already has a status.
                                if (HasStreamingAccounts())
                                {
                                    if (server.Status == ResponseStatus.None)
                                        server.StartResponseTimer(-1, fastCheck ? 1 : 1);
                                }
                            }
                            AddItemToPersistentStorage(separator);
                        }

                        // RestreamIo uses its own custom server list, and every other provider
                        // uses the Twitch custom list.
                        List<StreamingServer> customServers = Game.Settings.TwitchCustomServers;
                        if (SelectedStreamingProvider == GameCapture_StreamingProvider.RestreamIo)
                            customServers = Game.Settings.RestreamIoCustomServers;

                        if (customServers.Count > 0)
                        {
                            bool hasCustomServers = false;
                            // At most the first five custom entries are considered, and an entry
                            // is shown only if it has both a name and a URL template.
                            for (int i = 0; i < Math.Min(customServers.Count, 5); i++)
                            {
                                StreamingServer server = customServers[i];
                                if (!string.IsNullOrEmpty(server.name) && !string.IsNullOrEmpty(server.url_template))
                                {
                                    AddItemAndIconToPersistentStorage(server, Properties.Resources.led_green_off);
                                    hasCustomServers = true;
                                    if (HasStreamingAccounts())
                                    {
                                        if (server.Status == ResponseStatus.None)
                                            server.StartResponseTimer(-1, fastCheck ? 1 : 1);
                                    }
                                }
                            }
                            if (hasCustomServers)
                                AddItemToPersistentStorage(separator);
                        }

                        StreamingServer customServer = new StreamingServer();
                        customServer.name = Loc.GetString("");
                        customServer.url_template = "";
                        AddItemToPersistentStorage(customServer);
                    }

                    // The selection is changed under ServerLock.
                    lock (ServerLock)
                    {
                        if (m_popoverComboBox != null && m_popoverComboBox.ComboBoxItems.Length != 0)
                        {
                            // The saved server is matched by URL template against the rebuilt
                            // items. With no saved URL or no match, the automatic entry at index 0
                            // is selected.
                            int selectedIndex = 0;
                            string selectedServerUrl = Game.Settings.GetStreamingSelectedServerUrl(SelectedStreamingProvider);
                            if (!string.IsNullOrEmpty(selectedServerUrl))
                            {
                                for (int i = 0; i < m_popoverComboBox.ComboBoxItems.Length; i++)
                                {
                                    StreamingServer server = m_popoverComboBox.ComboBoxItems[i] as StreamingServer;
                                    // Items that are not StreamingServer objects, or that have no
                                    // name, are skipped during matching.
                                    if (server == null || string.IsNullOrEmpty(server.name))
                                        continue;

                                    if (server.url_template == selectedServerUrl)
                                    {
                                        selectedIndex = i;
                                        break;
                                    }
                                }
                            }
                            m_popoverComboBox.ComboBoxSelectedIndex = selectedIndex;
                        }
                    }

                    // Runs after the selection is set; the flag is cleared only afterwards, and
                    // UpdateControls_Streaming then refreshes the controls.
                    UpdateFastestStreamingServer();
                    updatingStreamingServers = false;
                    UpdateControls_Streaming();
                });
            };
            bw.RunWorkerAsync();
        }

        /// <summary>
        /// Once a token is validated, the channel update (account name, token and tags) is pushed
        /// on a worker thread. An empty token skips the update. The stored streamingAccessToken is
        /// cleared in both cases.
        /// </summary>
        void UpdateChannel_AccessTokenValidated(StreamingManager streamingManager, ComboBoxStreamingItem streamingItem, StreamingTags tags, string validatedAccessToken)
        {
            if (!string.IsNullOrEmpty(validatedAccessToken))
            {
                BackgroundWorker bw = new BackgroundWorker();
                bw.DoWork += delegate(object sender, DoWorkEventArgs e)
                {
                    streamingManager.UpdateChannel(streamingItem.accessToken.name, validatedAccessToken, tags);
                };
                bw.RunWorkerAsync();
            }
            this.streamingAccessToken = null;
        }

        /// <summary>
        /// Passes the validated token to the caller's callback first, and only then clears the
        /// stored streamingAccessToken.
        /// </summary>
        void AccessTokenValidated(StringDelegate completed, string validatedAccessToken)
        {
            completed(validatedAccessToken);
            this.streamingAccessToken = null;
        }
    }
}
