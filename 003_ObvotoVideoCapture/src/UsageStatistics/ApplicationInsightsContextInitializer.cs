/*
 * Fills every Application Insights telemetry context with device, user, session, operating system,
 * hardware, device-driver and usage-setting values, so each item sent carries them. The
 * constructor only stores three configuration objects, and Initialize reads them later when the
 * telemetry pipeline calls it. Initialize fills the standard context fields first and then a long
 * run of custom properties, some gated by server flags, the presence of a system description and
 * whether this is a first session. Subclasses add their own properties through
 * InitializeSoftwareSettings, which runs partway through. A blocking public-IP lookup near the end
 * decides whether the machine and user names are attached.
 */
using Obvoto.BaseClasses;
using Microsoft.ApplicationInsights.DataContracts;
using Microsoft.ApplicationInsights.Extensibility;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Windows.Forms;

namespace Obvoto.VideoCapture.UsageStatistics {
    // UserStatistics extension class which handles App Insights initialization
    // (expected by UserStatistics when the TelemetryClient instance is created)
	public abstract class ApplicationInsightsContextInitializer : IContextInitializer
    {
        // config members
        protected ApplicationInsightsConfig _AppConfig;
        /// <summary>
        /// Server-side switches: logSystemInfo gates the detailed hardware block and
        /// logSoftwareSettings gates the subclass hook.
        /// </summary>
        protected UserStatisticsConfiguration _ServerConfig;
        /// <summary>
        /// May be null; Initialize then skips every hardware and device block and reports the
        /// device type and model as Utils.itemValueNotSet.
        /// </summary>
        protected SystemDescription _SystemDesc;

        /// <summary>
        /// The objects are only stored here and read on each Initialize call, so values the caller
        /// changes before telemetry starts can show up in what is sent.
        /// </summary>
        public ApplicationInsightsContextInitializer(ref ApplicationInsightsConfig appConfig, ref UserStatisticsConfiguration serverConfig, ref SystemDescription systemDesc)
        {
            _AppConfig = appConfig;
            _ServerConfig = serverConfig;
            _SystemDesc = systemDesc;
        }

        /// <summary>
        /// Blocks for up to timeoutMsec while fetching the caller's public address as plain text
        /// from a public web service. Trim drops the trailing newline. Any failure, including a
        /// timeout, yields an empty string, which matches no listed address.
        /// </summary>
        private static string GetPublicIp(int timeoutMsec)
        {
            try
            {
                return new WebClientTimeOut { TimeOut = timeoutMsec }.DownloadString("http://icanhazip.com").Trim();
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// Called with the context only when _ServerConfig.logSoftwareSettings is true, and before
        /// the picture and device setting keys are added. Properties.Add throws on a duplicate key,
        /// so an override must not add keys this class already adds.
        /// </summary>
        protected abstract void InitializeSoftwareSettings(ref TelemetryContext context);

        // Method implemented from IContextInitializer to initialize specified values to all telemetry items
        public void Initialize(TelemetryContext context)
        {            
            Log log = Log.Instance;

            // A missing system description is logged at Error level because all hardware reporting
            // is lost without it.
            TraceLevel traceLevel = _SystemDesc == null ? TraceLevel.Error : TraceLevel.Info;
            string traceStepString = "USERSTATISTICS Telemetry Init step " + (_SystemDesc == null ? "with _SystemDesc" : "");
            log.TraceLine(traceLevel, traceStepString);
            // This lookup passes false and runs before the call that passes true, so idExisted
            // shows whether an id was already stored. It later becomes Session.IsFirst =
            // !idExisted.
            bool idExisted = SystemInfo.GetUniqueId("InnocentFirstLine", false) != null;
            string userId = SystemInfo.GetUniqueId("InnocentFirstLine", true);
            
            
            // Sent below as UserAcquisitionDate in round-trip "o" format.
            DateTime timeOfUserId = SystemInfo.GetUniqueIdCreationTime("InnocentFirstLine");
            string screenRes = SystemInformation.VirtualScreen.Width + "x" + SystemInformation.VirtualScreen.Height;

            string computerModel = Utils.itemValueNotSet;
            string computerBrand = Utils.itemValueNotSet;
            if (_SystemDesc != null)
            {
                // Only the first word of the manufacturer is kept. For manufacturer "Alpha Beta",
                // model "M1" and system type "Desktop", the model becomes "Alpha_M1" and the brand
                // "Desktop_Alpha".
                string manu = _SystemDesc.MainboardManufacturer.Split(' ')[0];
                computerModel = manu + "_" + _SystemDesc.MainboardModel;
                computerBrand = _SystemDesc.PCSystemType + "_" + manu;
            }
            string OSName = Utils.itemValueNotSet;
            string OSTemp = Utils.itemValueNotSet;
            string OSFamily = Utils.itemValueNotSet;
            string OSVersion = Utils.itemValueNotSet;
            string OSArch = Utils.itemValueNotSet;
            // If any OS query throws, Initialize returns at once. The context then gets none of
            // the values below, not even the user or session id.
            try
            {                
                OSTemp = SystemInfo.GetOSVersion(false);
                // Strips the "Microsoft " prefix before the name is classified, and the stripped
                // text itself is sent as the OS name property.
                OSTemp = OSTemp.Replace("Microsoft ", "");
                OSName = Utils.GetOS(OSTemp);
                OSFamily = Utils.GetOSFamily(OSTemp);                
                OSVersion = SystemInfo.GetOSVersionNumber();
                OSArch = SystemInfo.GetOSArchitecture();
            }
            catch
            {
                return;
            }


            bool freshInstall = _AppConfig.firstSession;

            context.Component.Version = _AppConfig.clientVersion;
            context.Device.Id = "InnocentFirstLine" + userId;
            context.Device.Language = CultureInfo.CurrentCulture.EnglishName;
            // Keeps only the language part of the culture name. For "English (United States)",
            // IndexOf gives 8, 8 - 1 = 7 > 3, so Substring(0, 7) gives "English". Without '('
            // IndexOf gives -1, -2 is not > 3, and the name stays whole. Any exception is ignored.
            try { int sepPos = context.Device.Language.IndexOf('('); if (sepPos - 1 > 3) { context.Device.Language = context.Device.Language.Substring(0, sepPos - 1); } } catch { }
            context.Device.Type = computerBrand;
            context.Device.Model = computerModel;
            context.Device.OemName = _AppConfig.clientName;
            context.Device.OperatingSystem = OSFamily;
            context.Device.ScreenResolution = screenRes;
            context.User.Id = userId; 
            context.Properties.Add("UserAcquisitionDate", timeOfUserId.ToString("o"));
            context.User.UserAgent = _AppConfig.clientName;
            // Adds the current file time, so each Initialize call produces a new session id even
            // for the same user.
            context.Session.Id = "InnocentFirstLine" + userId + "_" + DateTime.Now.ToFileTime().ToString();
            context.Session.IsFirst = !idExisted;

            // add some custom properties
            context.Properties.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.CUSTOM_PROPERTY_CATEGORY_APP_CLIENT_NAME), _AppConfig.clientName);
            context.Properties.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.CUSTOM_PROPERTY_CATEGORY_APP_CLIENT_VERSION), _AppConfig.clientName + "_" + _AppConfig.clientVersion);
            context.Properties.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.CUSTOM_PROPERTY_CATEGORY_APP_GCHD_NAME), _AppConfig.gchdName);
            context.Properties.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.CUSTOM_PROPERTY_CATEGORY_APP_GCHD_VERSION), _AppConfig.gchdName + "_" + _AppConfig.gchdVersion);
            // Same value as the previous key, stored a second time under the key with "_str"
            // appended.
            context.Properties.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.CUSTOM_PROPERTY_CATEGORY_APP_GCHD_VERSION) + "_str", _AppConfig.gchdName + "_" + _AppConfig.gchdVersion);

            // -1 means no beta number, and the property is then omitted entirely.
            if (_AppConfig.gchdBeta != -1)
            {
                context.Properties.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.CUSTOM_PROPERTY_CATEGORY_APP_GCHD_BETA), _AppConfig.gchdBeta.ToString());
            }
            context.Properties.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.CUSTOM_PROPERTY_CATEGORY_SYSTEM_OS), OSName);
            context.Properties.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.CUSTOM_PROPERTY_CATEGORY_SYSTEM_OS_FAMILY), OSFamily);
            context.Properties.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.CUSTOM_PROPERTY_CATEGORY_SYSTEM_OS_NAME), OSTemp);
            context.Properties.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.CUSTOM_PROPERTY_CATEGORY_SYSTEM_OS_VERSION), OSVersion);
            context.Properties.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.CUSTOM_PROPERTY_CATEGORY_SYSTEM_OS_ARCHITECTURE), OSArch);

            // full logging
            if (_ServerConfig.logSystemInfo && _SystemDesc != null)
            {
                context.Properties.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.CUSTOM_PROPERTY_CATEGORY_SYSTEM_TYPE), _SystemDesc.PCSystemType);
                context.Properties.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.CUSTOM_PROPERTY_CATEGORY_SYSTEM_MAINBOARD_BRAND), _SystemDesc.MainboardManufacturer);
                context.Properties.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.CUSTOM_PROPERTY_CATEGORY_SYSTEM_MAINBOARD_MODEL), _SystemDesc.MainboardModel);

                // A system score of zero or below is reported as "False".
                bool weiAvailable = _SystemDesc.Experience.scoreSystem > 0;
                context.Properties.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.CUSTOM_PROPERTY_CATEGORY_SYSTEM_OS_WEI_AVAILABLE), weiAvailable.ToString());
                context.Properties.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.CUSTOM_PROPERTY_CATEGORY_DISPLAY_VIRTUAL_RESOLUTION), screenRes);
                context.Properties.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.CUSTOM_PROPERTY_CATEGORY_CPU_ARCHITECTURE), _SystemDesc.ProcessorArchitecture);
                context.Properties.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.CUSTOM_PROPERTY_CATEGORY_CPU_BRAND), Utils.GetCPUManufacturer(_SystemDesc.ProcessorName));
                context.Properties.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.CUSTOM_PROPERTY_CATEGORY_CPU_FAMILY), Utils.GetCPUFamily(_SystemDesc.ProcessorName));
                context.Properties.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.CUSTOM_PROPERTY_CATEGORY_CPU_NAME), _SystemDesc.ProcessorName);
                context.Properties.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.CUSTOM_PROPERTY_CATEGORY_CPU_NUM_CORES), _SystemDesc.ProcessorCores.ToString());

                // Collects one name, brand and memory entry per graphics device; each list is
                // turned into its own string by Utils.CreateSortedItemListString.
                List<string> gpus = new List<string>();
                List<string> gpuBrands = new List<string>();
                List<string> gpuMemories = new List<string>();
                foreach (SystemDesc_GraphicsCard g in _SystemDesc.GraphicsDevices)
                {
                    gpus.Add(g.GraphicsName);
                    gpuBrands.Add(Utils.GetGPUBrand(g.GraphicsName));
                    gpuMemories.Add(g.GraphicsMemory);
                }
                string gpuS = Utils.CreateSortedItemListString(ref gpus);
                string gpuBrandsS = Utils.CreateSortedItemListString(ref gpuBrands);
                string gpuMemoriesS = Utils.CreateSortedItemListString(ref gpuMemories);
                context.Properties.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.CUSTOM_PROPERTY_CATEGORY_GPU_NAME), gpuS);
                context.Properties.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.CUSTOM_PROPERTY_CATEGORY_GPU_BRAND), gpuBrandsS);
                context.Properties.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.CUSTOM_PROPERTY_CATEGORY_GPU_MEMORY), gpuMemoriesS);
                // This value comes from SystemInfo rather than from _SystemDesc.
                context.Properties.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.CUSTOM_PROPERTY_CATEGORY_GPU_PRIMARY), SystemInfo.GetPrimaryGraphicsProcessorName());
            }
            // Device reporting needs only a system description, not logSystemInfo.
            if (_SystemDesc != null)
            {

                List<string> devices = new List<string>();
                List<string> devicesId = new List<string>();
                List<string> devicesDrivers = new List<string>();
                Dictionary<string, string> drivers = _SystemDesc.ObvotoDrivers;
                foreach (SystemDescriptionDevice dev in _SystemDesc.ObvotoDevices)
                {
                    // The substitution affects only the reported name; driver matching below still
                    // uses the original dev.name.
                    string substituteName = dev.name.Replace("(Cornelius)", "(Eve)");
                    devices.Add(substituteName);
                    // X4 pads to four uppercase hex digits: vid 10 and pid 4660 give
                    // "0x000A/0x1234".
                    string dId = (String.Format("0x{0}/0x{1}", dev.vid.ToString("X4"), dev.pid.ToString("X4")));
                    devicesId.Add(dId);
                    // Compares lowercased names, so "Cam" matches a key "CAM". Each matching key
                    // adds one "id_driver" entry, and a device with no match adds none.
                    foreach (string o in drivers.Keys)
                    {
                        if (dev.name.ToLower().Equals(o.ToLower()))
                        {
                            devicesDrivers.Add(dId + "_" + drivers[o]);
                        }
                    }
                }
                string devicesString = Utils.CreateSortedItemListString(ref devices);
                string devicesIdString = Utils.CreateSortedItemListString(ref devicesId);
                string devicesDriversString = Utils.CreateSortedItemListString(ref devicesDrivers);
                string devicesVersionsInLog = _AppConfig.obvotoFirmwareStringFromLog;
                context.Properties.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.CUSTOM_PROPERTY_CATEGORY_OBVOTO_HW), devicesString);
                context.Properties.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.CUSTOM_PROPERTY_CATEGORY_OBVOTO_HW_ID), devicesIdString);
                context.Properties.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.CUSTOM_PROPERTY_CATEGORY_OBVOTO_HW_DRIVERS), devicesDriversString);
                // On a first session the firmware string taken from the log is left out.
                if (!freshInstall)
                {
                    context.Properties.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.CUSTOM_PROPERTY_CATEGORY_OBVOTO_FW_VERSIONS), devicesVersionsInLog);
                }

            }
            if (_ServerConfig.logSoftwareSettings)
            {
                InitializeSoftwareSettings(ref context);
            }
            // First sessions also skip the picture-setting change flags and the input and profile
            // strings below.
            if (!freshInstall)
            {
                context.Properties.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.CUSTOM_PROPERTY_CATEGORY_SW_SETTINGS_PIC_SETTINGS_CHANGED_BRIGHTNESS), _AppConfig.obvotoPictureSettingChangedBrightness.ToString());
                context.Properties.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.CUSTOM_PROPERTY_CATEGORY_SW_SETTINGS_PIC_SETTINGS_CHANGED_CONTRAST), _AppConfig.obvotoPictureSettingChangedContrast.ToString());
                context.Properties.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.CUSTOM_PROPERTY_CATEGORY_SW_SETTINGS_PIC_SETTINGS_CHANGED_SATURATION), _AppConfig.obvotoPictureSettingChangedSaturation.ToString());
                context.Properties.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.CUSTOM_PROPERTY_CATEGORY_SW_SETTINGS_PIC_SETTINGS_CHANGED_HUE), _AppConfig.obvotoPictureSettingChangedHue.ToString());
            }
            if (!freshInstall)
            {
                context.Properties.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.CUSTOM_PROPERTY_CATEGORY_SW_SETTINGS_DEVICE_INPUT_DEVICE), _AppConfig.obvotoInputDeviceString);
                context.Properties.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.CUSTOM_PROPERTY_CATEGORY_SW_SETTINGS_DEVICE_VIDEO_INPUT), _AppConfig.obvotoVideoInputString);
                context.Properties.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.CUSTOM_PROPERTY_CATEGORY_SW_SETTINGS_DEVICE_AUDIO_INPUT_TYPE), _AppConfig.obvotoAudioInputTypeString);
                context.Properties.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.CUSTOM_PROPERTY_CATEGORY_SW_SETTINGS_DEVICE_AUDIO_INPUT_NAME), _AppConfig.obvotoAudioInputNameString);
                context.Properties.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.CUSTOM_PROPERTY_CATEGORY_SW_SETTINGS_DEVICE_PROFILE), _AppConfig.obvotoVideoEncodeProfileString);
            }
            // A new linker is created only to read its selected sound capture mode.
            context.Properties.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.CUSTOM_PROPERTY_CATEGORY_SOUNDCAPTURE_MODE), new GameCaptureSoundCaptureLinker().SelectedMode.ToString());              

            // privacy is fixed at false here, so internalUser starts false and the IP lookup below
            // always runs.
            bool privacy = false;
            bool internalUser = privacy;
            if (!internalUser)
            {
                // This can add up to one second to telemetry initialization. On failure the empty
                // result marks the user as not internal.
                string ip = GetPublicIp(1000);
                if (ip.Equals("203.0.113.10") || ip.Equals("203.0.113.11") || ip.Equals("203.0.113.12") || ip.Equals("203.0.113.13"))
                    internalUser = true;
            }
            // Reports "internal_ok" whenever privacy is false.
            context.Properties.Add("ANALYTICS_INTERNAL_USER", privacy ? "anonymizing_details" : "internal_ok");
            // "Yes" only when the public address equals one of the four listed addresses.
            context.Properties.Add("ANALYTICS_IS_ENABLED", internalUser ? "Yes" : "No");
            // Machine and account names are attached only for those matched addresses.
            if (internalUser)
            {
                context.Properties.Add("ANALYTICS_COMPUTER", System.Environment.MachineName);                
                context.Properties.Add("ANALYTICS_USER", System.Environment.UserName);
            }
        }
    }

}
