/*
 * Adapts a shared ApplicationInsights telemetry base for game capture. The constructor prunes the
 * system description's device list to game capture devices after the base constructor has run. The
 * overrides supply a per-user data folder and a context initializer that takes the configuration
 * and system description by reference.
 */
using Microsoft.ApplicationInsights.Extensibility;
using System;
using System.Collections.Generic;
using System.IO;
using Obvoto.BaseClasses;
using Obvoto.VideoCapture;
using Obvoto.VideoCapture.UsageStatistics;

internal static class CaptureApiHost
{
    public static VideoCaptureApiEx VideoCaptureApi
    {
        get
        {
            return null;
        }
    }
}

namespace GameCapture.UsageStatistics
{
    public class ApplicationInsightsVcf : ApplicationInsights
    {
        public ApplicationInsightsVcf(ref SystemDescription systemDesc, string clientName, string clientVersion, int isBeta)
            : base(ref systemDesc, clientName, clientVersion, isBeta)
        {            
            // Iterate over a copy, because removing from ObvotoDevices while enumerating it
            // directly would throw.
            foreach(SystemDescriptionDevice device in new List<SystemDescriptionDevice>(systemDesc.ObvotoDevices))
            {
                // Vendor and product ids are cast to int for the check. Devices that fail it are
                // removed from the list in place, so the caller's description ends up holding only
                // game capture devices.
                if(!Api.IsGameCaptureDevice((int)device.vid, (int)device.pid))
                {
                    systemDesc.ObvotoDevices.Remove(device);
                }
            }
        }

        protected override bool IsTrackingEnabledInApp()
        {
            return base.IsTrackingEnabledInApp();
        }

        protected override string GetAppDataFolder()
        {
            // Nests two resource-looked-up folder names under the roaming application data folder.
            string ret = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), StringResources.LookupString(46277));
            
            ret = Path.Combine(ret, StringResources.LookupString(46481));
            return ret;
        }

        protected override IContextInitializer GetContextInitializer()
        {
            // Passing these fields by ref lets the initializer work on the fields themselves
            // rather than on copies.
            return new VideoCaptureInsightsInitializer(ref _AppConfig, ref _ServerConfig, ref s_SystemDesc);
        }

        protected override Dictionary<string, double> GetSoftwareSettingsMetrics()
        {
            Dictionary<string, double> retDic = new Dictionary<string, double>();

            return retDic;
        }

    }
}
