using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Obvoto.BaseClasses;
using Obvoto.BaseClasses.Streaming;
using Obvoto.VideoCapture;

namespace GameCapture.GameCaptureUI
{
    /// <summary>
    /// Members the capture sidebar's partials call and no partial declares.
    /// </summary>
    public partial class GameCaptureSidebarCapture : GameCaptureSidebarBase
    {
        private ToolTip toolTip
        {
            get { return Game.ToolTips; }
        }

        /// <summary>
        /// Which preview the device widget reports.
        /// </summary>
        private enum ConfigPreview
        {
            Current
        }

        // The device widget shows the device's state; it is brought up to date when the device
        // or its preview starts, stops or fails.
        private void SetIconTo9Bit()
        {
            UpdateDeviceInfo();
        }

        private void SetIconToPreview(ConfigPreview preview)
        {
            UpdateDeviceInfo();
        }

        private void ClearIconFromPreview()
        {
            UpdateDeviceInfo();
        }

        void UpdateDeviceSelection(int deviceIndex)
        {
            UpdateDeviceSelection();
        }

        /// <summary>
        /// Asks the device whether newer firmware is available; if so, the device settings open
        /// at the firmware update.
        /// </summary>
        private void CheckDeviceVersion(int deviceIdx)
        {
            BoolDelegate answer = null;
            answer = delegate(bool available)
            {
                Game.VideoCaptureApi.DeviceNewerFirmwareAvailable -= answer;
                if (available) BeginInvoke((MethodInvoker)delegate() { OpenDeviceSettings(true); });
            };
            Game.VideoCaptureApi.DeviceNewerFirmwareAvailable += answer;
            Game.VideoCaptureApi.Device_NewerFirmwareAvailable();
        }

        /// <summary>
        /// A link received by the main form's URL listener opens the device settings.
        /// </summary>
        public void HandleReceiveLink(string link)
        {
            OpenDeviceSettings(false);
        }

        private StreamingServer ValidServer()
        {
            return GetSelectedServerFromPersistentStreamingServerStorage();
        }

        /// <summary>
        /// The selected provider's servers as last saved in the settings' backup folder, one
        /// "name/url" line each; null when there is none.
        /// </summary>
        private List<string> LoadStreamingServerHosts(bool fromBackup)
        {
            string settingsFile;
            string settingsFolder;
            Game.Settings.GetSettingsPath(out settingsFile, out settingsFolder);
            string backupFolder = Path.Combine(Path.GetDirectoryName(settingsFile), GameCaptureGlobals.SETTINGS_BACKUPFOLDER_NAME);
            string serversFile = Path.Combine(backupFolder, SelectedStreamingProvider == GameCapture_StreamingProvider.RestreamIo ? GameCaptureGlobals.RESTREAM_IO_SERVERS_FILENAME : GameCaptureGlobals.TWITCH_SERVERS_FILENAME);
            if (!fromBackup || !File.Exists(serversFile)) return null;
            return new List<string>(File.ReadAllLines(serversFile));
        }

        private void UpdateControls_Streaming(GameCaptureSidebarCapture sidebar)
        {
            UpdateControls_Streaming();
        }

        private void UpdateControls_StreamingAccounts(GameCaptureSidebarCapture sidebar)
        {
            UpdateStreamingAccounts(true);
        }
    }
}
