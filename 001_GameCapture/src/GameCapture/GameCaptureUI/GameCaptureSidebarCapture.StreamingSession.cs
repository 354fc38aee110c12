/*
 * Handles the streaming side of the capture sidebar. Access tokens are validated through the
 * selected StreamingManager, and the result reaches a stored callback on the UI thread. Tokens
 * refreshed during validation are written back into the per-provider token lists kept in
 * Game.Settings. The bitrate track bar position is converted to kbps and back on a piecewise
 * scale, and every change to the server combo box goes through ServerLock. The query methods
 * report whether an account, servers, a selected server or status text exist, and the account
 * combo box handlers use them to reload servers only when an account first appears.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Obvoto.BaseClasses;
using static Obvoto.BaseClasses.Common;
using Obvoto.BaseClasses.Streaming;
using Obvoto.BaseClasses.UI;
using Obvoto.VideoCapture;
using static Obvoto.VideoCapture.Api;


namespace GameCapture.GameCaptureUI
{
    #region GameCaptureStreamingServer

    public partial class GameCaptureSidebarCapture : GameCaptureSidebarBase
    {
        /// <summary>
        /// Runs once before the type is first used, setting shared defaults and copying the service
        /// names from GameCaptureGlobals into the class's static fields.
        /// </summary>
        static GameCaptureSidebarCapture()
        {
            ConnectionCheckTimeout = 5000;
            s_bCachingStreamingServers = false;

            SERVICE_NAME_TWITCH_TV = GameCaptureGlobals.SERVICE_NAME_TWITCH_TV;
            SERVICE_NAME_YOUTUBE = GameCaptureGlobals.SERVICE_NAME_YOUTUBE;
            SERVICE_NAME_USTREAM = GameCaptureGlobals.SERVICE_NAME_USTREAM;
            SERVICE_NAME_DAILYMOTION = GameCaptureGlobals.SERVICE_NAME_DAILYMOTION;
            SERVICE_NAME_FACEBOOK = GameCaptureGlobals.SERVICE_NAME_FACEBOOK;
            SERVICE_NAME_RESTREAM_IO = GameCaptureGlobals.SERVICE_NAME_RESTREAM_IO;
            SERVICE_NAME_BEAM = GameCaptureGlobals.SERVICE_NAME_BEAM;
        }

        /// <summary>
        /// Stores the callback in m_AccessTokenValidatedDelegate before validating, so the private
        /// overload and its asynchronous result both report to it; each call replaces the callback
        /// set by the previous one.
        /// </summary>
        public void ValidateAccessToken(string accessToken, string displayName, StringDelegate accessTokenValidatedDelegate)
        {
            m_AccessTokenValidatedDelegate = accessTokenValidatedDelegate;

            ValidateAccessToken(accessToken, displayName);
        }

        private void ValidateAccessToken(string accessToken, string displayName)
        {
            Game.VideoCaptureApi.TraceIn(this.Name, "ValidateAccessToken");

            bool isCustomRtmpStreamingServer = false;
            // A custom RTMP server may have an empty token but not a null one, because only a
            // non-null token sets the flag that exempts it from the empty-token check.
            if (GetStreamingAccount().provider == GameCapture_StreamingProvider.CustomRtmp && accessToken != null)
                isCustomRtmpStreamingServer = true;

            // && binds tighter than ||, so this reads (token empty and not custom RTMP) or display
            // name empty; for example a custom RTMP account with token "" and display name "x"
            // passes, while any account with an empty display name fails.
            if (string.IsNullOrEmpty(accessToken) && !isCustomRtmpStreamingServer || string.IsNullOrEmpty(displayName))
            {
                // callback with empty = invalid
                if (m_AccessTokenValidatedDelegate != null)
                    m_AccessTokenValidatedDelegate(null);

                Game.VideoCaptureApi.TraceOut(this.Name, "ValidateAccessToken");
                return;
            }

            StreamingManager StreamingManager = this.SelectedStreamingManager;
            // When no manager is selected, the method returns without calling the stored callback,
            // so the caller receives no result at all.
            if (StreamingManager == null)
            {
                Game.VideoCaptureApi.TraceLine(TraceLevel.Error, "ERROR: missing StreamingManager");

                Game.VideoCaptureApi.TraceOut(this.Name, "ValidateAccessToken");
                return;
            }

            GameCapture_StreamingProvider StreamingProvider = this.SelectedStreamingProvider;
            bool StreamingUseUstreamGroupUsageWorkaround = (StreamingProvider == GameCapture_StreamingProvider.Ustream);
            bool StreamingUpdateMetadata = (StreamingProvider == GameCapture_StreamingProvider.TwitchTV && !Game.Settings.TwitchUseOauthLogin);

            Game.VideoCaptureApi.TraceLine(TraceLevel.Info, "ValidateAccessToken");

            // The refresh handler is attached before validation starts, so a token the manager
            // refreshes while validating is persisted through TokenRefreshed.
            StreamingManager.TokenRefreshedDelegate = TokenRefreshed;
            StreamingManager.ValidateAccessToken(accessToken, (validated) =>
            {
                // The validation result is marshalled through Control.Invoke, so the stored
                // callback always runs on the control's UI thread, whatever thread the manager
                // reports from.
                this.Invoke(new MethodInvoker(() =>
                {
                    // A successful validation hands the token to the callback, a failed one
                    // calls it with none (invalid).
                    if (validated)
                    {
                        m_AccessTokenValidatedDelegate?.Invoke(accessToken);
                    }
                    else
                    {
                        m_AccessTokenValidatedDelegate?.Invoke(null);
                    }
                }));
            });

            Game.VideoCaptureApi.TraceOut(this.Name, "ValidateAccessToken");
        }
        /// <summary>
        /// Stores a token that the streaming manager refreshed during validation for the selected
        /// account; the other accounts are written back unchanged.
        /// </summary>
        private void TokenRefreshed(string newToken)
        {
            ComboBoxStreamingItem item = GetStreamingAccount();
            if (item == null) return;
            List<AccessToken> accessTokens = GetStreamingAccessTokens(item.provider);
            // Tokens are matched by display name against the selected account; only the first
            // match is updated, and if none matches the list is written back unchanged.
            foreach (AccessToken token in accessTokens)
            {
                if (token.displayName == item.accessToken.displayName)
                {
                    token.UpdateAccessToken(newToken, null, token.name, token.displayName, StreamingManager.STREAMING_ENCRYPTION_KEY);
                    break;
                }
            }
            SetStreamingAccessTokens(item.provider, accessTokens);
        }

        #region StreamBitrateConversions
        /// <summary>
        /// Maps a track bar position to kbps in three linear bands: 0–15 gives 500–2000 in steps of
        /// 100, 16–27 gives 2250–5000 in steps of 250, and above 27 steps by 500; for example 20
        /// gives 2000 + 5 × 250 = 3250, and a negative value falls back to 900.
        /// </summary>
        private long StreamingBitrateFromTrackBar(long value)
        {
            long Bitrate = 900;

            if (value <= 15 && (value >= 0))
                Bitrate = 500 + value * 100;
            else if (value > 15 && value <= 27)
                Bitrate = 2000 + (value - 15) * 250;
            else if (value > 27)
                Bitrate = 5000 + (value - 27) * 500;

            return Bitrate;
        }

        private double StreamingBitrateFromTrackBarDouble(double value)
        {
            // Truncates the position to a whole number and divides the kbps value by 1000; for
            // example 20.7 becomes 20, which gives 3.25.
            return StreamingBitrateFromTrackBar((long)value) / 1000.0;
        }

        /// <summary>
        /// Reverses StreamingBitrateFromTrackBar with integer division, so a bitrate that falls
        /// between steps rounds down; for example 3250 gives 15 + 1250 / 250 = 20, 2100 gives 15,
        /// and anything below 500 gives 0. The band edges 2000 and 5000 map to 15 and 27, matching
        /// the forward mapping.
        /// </summary>
        private long StreamingBitrateToTrackBar(long bitrateKbps)
        {
            long Value = 0;

            if (bitrateKbps >= 500 && bitrateKbps <= 2000)
                Value = (bitrateKbps - 500) / 100;
            else if (bitrateKbps > 2000 && bitrateKbps <= 5000)
                Value = 15 + (bitrateKbps - 2000) / 250;
            else if (bitrateKbps > 5000)
                Value = 27 + (bitrateKbps - 5000) / 500;

            return Value;
        }
        #endregion
        #region SessionHandling

        /// <summary>
        /// True only when the account combo box's selected item is a ComboBoxStreamingItem whose
        /// token exists and has a non-empty name; the handlers below call this to detect that an
        /// account has just appeared.
        /// </summary>
        public bool HasStreamingAccounts()
        {
            if (twitchAccountComboBox == null)
                return (false);
            if (twitchAccountComboBox.SelectedItem == null)
                return (false);

            ComboBoxStreamingItem item = twitchAccountComboBox.SelectedItem as ComboBoxStreamingItem;
            if (item == null)
                return (false);
            if (item.accessToken == null)
                return (false);
            if (string.IsNullOrEmpty(item.accessToken.name))
                return (false);

            return (true);
        }

        public bool HasStreamingServers()
        {
            if (m_popoverComboBox == null)
                return (false);
            if (m_popoverComboBox.ComboBoxItems == null)
                return (false);
            if (m_popoverComboBox.ComboBoxItems.Length == 0)
                return (false);

            return (true);
        }

        /// <summary>
        /// A selected item counts only if it is a StreamingServer with a non-empty url_template, so
        /// placeholder entries of any other type are rejected.
        /// </summary>
        public bool IsStreamingServerSelected()
        {
            if (m_popoverComboBox == null)
                return (false);
            if (m_popoverComboBox.ComboBoxSelectedItem == null)
                return (false);

            StreamingServer streamingServer = m_popoverComboBox.ComboBoxSelectedItem as StreamingServer;
            bool hasValidServerUrl = (streamingServer != null) ? (streamingServer.url_template.Length > 0) : (false);
            if (hasValidServerUrl)
                return (true);

            return (false);
        }

        public bool IsStreamingStatusTextSet()
        {
            if (textBoxStreamingStatus == null)
                return (false);
            if (string.IsNullOrEmpty(textBoxStreamingStatus.TextBoxText) == true)
                return (false);

            return (true);
        }

        #endregion

        #region AccessToken methods
        /// <summary>
        /// Maps each provider to its token list in Game.Settings; Invalid and any provider not
        /// listed yield null.
        /// </summary>
        public List<AccessToken> GetStreamingAccessTokens(GameCapture_StreamingProvider provider)
        {
            switch (provider)
            {
                case GameCapture_StreamingProvider.TwitchTV:
                    return Game.Settings.TwitchAccessTokens;
                case GameCapture_StreamingProvider.YouTube:
                    return Game.Settings.YouTubeStreamingAccessTokens;
                case GameCapture_StreamingProvider.Ustream:
                    return Game.Settings.UstreamAccessTokens;
                case GameCapture_StreamingProvider.Dailymotion:
                    return Game.Settings.DailymotionAccessTokens;
                case GameCapture_StreamingProvider.Facebook:
                    return Game.Settings.FacebookStreamingAccessTokens;
                case GameCapture_StreamingProvider.RestreamIo:
                    return Game.Settings.RestreamIoAccessTokens;
                case GameCapture_StreamingProvider.CustomRtmp:
                    return Game.Settings.CustomRtmpAccessTokens;
                case GameCapture_StreamingProvider.Invalid:
                    return null;
            }

            return null;
        }

        /// <summary>
        /// Providers without a case, including Invalid, are ignored, so nothing is stored for them.
        /// </summary>
        public void SetStreamingAccessTokens(GameCapture_StreamingProvider provider, List<AccessToken> accessTokens)
        {
            switch (provider)
            {
                case GameCapture_StreamingProvider.TwitchTV:
                    Game.Settings.TwitchAccessTokens = accessTokens;
                    break;
                case GameCapture_StreamingProvider.YouTube:
                    Game.Settings.YouTubeStreamingAccessTokens = accessTokens;
                    break;
                case GameCapture_StreamingProvider.Ustream:
                    Game.Settings.UstreamAccessTokens = accessTokens;
                    break;
                case GameCapture_StreamingProvider.Dailymotion:
                    Game.Settings.DailymotionAccessTokens = accessTokens;
                    break;
                case GameCapture_StreamingProvider.Facebook:
                    Game.Settings.FacebookStreamingAccessTokens = accessTokens;
                    break;
                case GameCapture_StreamingProvider.RestreamIo:
                    Game.Settings.RestreamIoAccessTokens = accessTokens;
                    break;
                case GameCapture_StreamingProvider.CustomRtmp:
                    Game.Settings.CustomRtmpAccessTokens = accessTokens;
                    break;
            }
        }
        #endregion

        #region StreamingServer methods
        private StreamingServer GetSelectedServerFromPersistentStreamingServerStorage()
        {
            // All access to the server combo box goes through the ServerLock lock, so clearing and adding
            // items do not interleave.
            lock (ServerLock)
            {
                if (m_popoverComboBox != null)
                    return (m_popoverComboBox.ComboBoxSelectedItem as StreamingServer);
            }
            return (null);
        }

        private void ClearPersistantStorage()
        {
            lock (ServerLock)
            {
                m_popoverComboBox.ClearItems();
            }
        }

        private void AddItemToPersistentStorage(object item)
        {
            lock (ServerLock)
            {
                m_popoverComboBox.AddItem(item);
            }
        }

        /// <summary>
        /// Adding the item and setting its icon under one lock keeps other ServerLock holders from
        /// seeing the item before its icon is set.
        /// </summary>
        private void AddItemAndIconToPersistentStorage(object item, Image icon)
        {
            lock (ServerLock)
            {
                m_popoverComboBox.AddItem(item);
                m_popoverComboBox.SetIcon(item, icon);
            }
        }

        #endregion
        #region private_members
        /// <summary>
        /// Holds three on-screen description strings, all starting empty; Reset sets all three back
        /// to empty.
        /// </summary>
        private class CaptureDeviceInitCrossSettings
        {
            public string UpdateItemValue_OsdDescriptionText = string.Empty;
            public string UpdateItemValue_OsdDescriptionText_Player = string.Empty;
            public string UpdateItemValue_OsdDescriptionText_PlayerDefault = string.Empty;

            public void Reset()
            {
                UpdateItemValue_OsdDescriptionText_PlayerDefault = string.Empty;
                UpdateItemValue_OsdDescriptionText_Player = string.Empty;
                UpdateItemValue_OsdDescriptionText = string.Empty;
            }
        };

        #endregion
        #region Methods

        /// <summary>
        /// Builds the path ApplicationData\COMPANY_NAME_SHORT\PRODUCT_NAME_SHORT for the current
        /// user; it only combines the parts and does not create the folder.
        /// </summary>
        protected string GetAppDataFolder()
        {
            string appDataFolder = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            appDataFolder = System.IO.Path.Combine(appDataFolder, GameCaptureGlobals.COMPANY_NAME_SHORT);
            appDataFolder = System.IO.Path.Combine(appDataFolder, GameCaptureGlobals.PRODUCT_NAME_SHORT);
            return (appDataFolder);
        }
        #endregion

        #region [internal] support classes
        /// <summary>
        /// Sequential layout keeps X and Y as two consecutive ints for interop, and the implicit
        /// operators convert to and from System.Drawing.Point in both directions.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct POINT
        {
            public int X;
            public int Y;
            public POINT(int x, int y)
            {
                this.X = x;
                this.Y = y;
            }

            public POINT(System.Drawing.Point pt) : this(pt.X, pt.Y) { }

            public static implicit operator Point(POINT p)
            {
                return new Point(p.X, p.Y);
            }

            public static implicit operator POINT(Point p)
            {
                return new POINT(p.X, p.Y);
            }
        }
        #endregion

        #region UI events handlers

        private void tbStreamingBitrate_ValueChanged()
        {
            // Converts the track bar position to kbps with the piecewise mapping before passing it
            // on; for example position 30 becomes 5000 + 3 × 500 = 6500.
            SetStreamingBitrate(StreamingBitrateFromTrackBar((long)trackBarStreamingBitrate.Value), true);
        }

        private void cbStreamingAccount_CollapsedChanged(GameCaptureSidebarCapture sender_this)
        {
            // Records whether an account existed before the update, so servers are reloaded only
            // when the update takes the sidebar from no account to a usable one;
            // UpdateControls_Streaming runs last so the controls reflect both updates.
            bool hadStreamingAccounts = this.HasStreamingAccounts();

            this.UpdateStreamingAccounts(false);

            if (!hadStreamingAccounts && this.HasStreamingAccounts())
                this.UpdateStreamingServers(true);

            this.UpdateControls_Streaming();
        }

        private void cbStreamingAccount_SelectedIndexChanged(GameCaptureSidebarCapture sender_this)
        {
            // Same sequence as the collapse handler: servers are reloaded only when an account
            // first appears, then the streaming controls are refreshed.
            bool hadStreamingAccounts = this.HasStreamingAccounts();

            this.UpdateStreamingAccounts(false);

            if (!hadStreamingAccounts && this.HasStreamingAccounts())
                this.UpdateStreamingServers(true);

            this.UpdateControls_Streaming();
        }

        #endregion
    }
    #endregion
}
