using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace SoldaTo
{
    public partial class FormMain
    {
        public async Task UpdateAudioEndpoints()
        {
            audioInputs = await GetAudioEndpointsInput();

            // in initial start set input default only if there was sound device in list
            if (initialInputDeviceEnumeration && audioInputs != null)
            {
                foreach (SoldaToApi.EVAD_AUDIO_ENDPOINT device in audioInputs)
                {
                    if (device.DefaultDevice)
                    {
                        Program.Settings.SystemDefaults_SetDevice(device);
                    }
                }

                if (audioInputs.Count > 0)
                    initialInputDeviceEnumeration = false;
            }

            audioOutputs = await GetAudioEndpointsOutput();

            // in initial start set output default only if there was sound device in list
            if (initialOutputDeviceEnumeration && audioOutputs != null)
            {
                foreach (SoldaToApi.EVAD_AUDIO_ENDPOINT device in audioOutputs)
                {
                    if (device.DefaultDevice)
                    {
                        Program.Settings.SystemDefaults_SetDevice(device);
                    }
                }

                if (audioOutputs.Count > 0)
                    initialOutputDeviceEnumeration = false;
            }
        }

        List<SoldaToApi.EVAD_AUDIO_ENDPOINT> GetAudioEndpoints(AudioEndpointType type)
        {
            switch (type)
            {
                case AudioEndpointType.Input:
                    return audioInputs;
                case AudioEndpointType.Output:
                    return audioOutputs;
            }

            return null;
        }


        public static void OpenHelpUrl(HelpLinkType type, string languageCode)
        {
            SoldaToGlobals.OpenHelpUrl(type, languageCode);
        }

        bool CheckForUpdates(bool includeBeta, bool manualUpdate, bool checkForUpdates, bool showUpToDateMessage)
        {
            SoldaToApi.TraceIn("FormMain", "CheckForUpdates");

            string lHostVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();

            SoldaToApi.TraceLine(TraceLevel.Info, "Get current version " + lHostVersion);
            SoldaToApi.TraceLine(TraceLevel.Info, "Initialize update");

            Obvoto.BaseClasses.AutoUpdate.AutoUpdate lAutoUpdate = new Obvoto.BaseClasses.AutoUpdate.AutoUpdate(Program.Settings.Application_Language);

            SoldaToApi.TraceLine(TraceLevel.Info, "Check for updates");

            bool lInstallerStateFatalError = false;
            string lLastSkippedUpdate = Program.Settings.Application_LastSkippedUpdate;
            bool lNewerAvailable = lAutoUpdate.CheckForUpdates(SoldaToGlobals.AUTOUPDATE_URL, SoldaToGlobals.AUTOUPDATE_FALLBACK_URL, SoldaToGlobals.PRODUCT_NAME_LONG, SoldaTo.Properties.Resources.SoundCaptureIcon, lHostVersion, ref lLastSkippedUpdate, !checkForUpdates, includeBeta, manualUpdate, showUpToDateMessage, true, ref lInstallerStateFatalError, null);
            Program.Settings.Application_LastSkippedUpdate = lLastSkippedUpdate;
            if (lInstallerStateFatalError)
            {
                SoldaToApi.TraceLine(TraceLevel.Error, "Update failed");

                Obvoto.BaseClasses.UI.AdvancedMessageBox.Show("", Obvoto.BaseClasses.Localization.Loc.GetString("Program_UpdateErrorTitle"), Obvoto.BaseClasses.Localization.Loc.GetString("Program_UpdateErrorText"), Obvoto.BaseClasses.Localization.Loc.GetString("Common_OK"), MessageBoxIcon.Error);
            }

            SoldaToApi.TraceOut("FormMain", "CheckForUpdates");

            return lNewerAvailable;
        }

        void timerUpdate_Tick(object sender, EventArgs e)
        {
            timerUpdate.Enabled = false;

            bool lNewerAvailable = CheckForUpdates(Program.Settings.Application_CheckForBetaVersions, false, Program.Settings.Application_CheckForUpdates, false);
            if (lNewerAvailable)
            {
                hideFormForUpdate = true;
                Program.TrayApp.Close();
            }
            else
            {
                timerUpdate.Interval = SoldaToGlobals.AUTOUPDATE_INTERVAL;
                timerUpdate.Enabled = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
