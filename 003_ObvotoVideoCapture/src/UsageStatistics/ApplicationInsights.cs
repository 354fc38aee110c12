using Microsoft.ApplicationInsights;
using Microsoft.ApplicationInsights.DataContracts;
using Microsoft.ApplicationInsights.Extensibility;
using Obvoto.BaseClasses;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace Obvoto.VideoCapture.UsageStatistics
{
    /// <summary>
    /// Usage statistics of one application (a tracker): subclasses name the data folder, the context
    /// initializer and the settings metrics. Activate loads the server configuration and the user's
    /// totals and creates the telemetry client on the active telemetry configuration; every event
    /// goes out only while tracking is enabled in the app and by the server configuration.
    /// </summary>
    public abstract class ApplicationInsights
    {
        protected ApplicationInsightsConfig _AppConfig;
        protected UserStatisticsConfiguration _ServerConfig;
        protected static SystemDescription s_SystemDesc;
        protected UserStatisticsTotals _UserStats;
        protected DateTime sessionStartpoint = DateTime.Now;
        // the capture API the application works with (null where the application has none)
        protected VideoCaptureApiEx api;

        private TelemetryClient _Client;

        protected ApplicationInsights(ref SystemDescription systemDesc, string clientName, string clientVersion, int isBeta)
        {
            s_SystemDesc = systemDesc;
            _AppConfig = new ApplicationInsightsConfig { clientName = clientName, clientVersion = clientVersion, gchdName = clientName, gchdVersion = clientVersion, gchdBeta = isBeta };
            _ServerConfig = new UserStatisticsConfiguration();
            api = VideoCaptureApiEx.Current;
        }

        protected virtual bool IsTrackingEnabledInApp()
        {
            return _Client != null && _ServerConfig.enableLogging;
        }

        protected abstract string GetAppDataFolder();

        protected abstract IContextInitializer GetContextInitializer();

        protected abstract Dictionary<string, double> GetSoftwareSettingsMetrics();

        /// <summary>
        /// Loads the server configuration and the values kept from earlier sessions, then creates
        /// the telemetry client and lets the context initializer describe this machine and user.
        /// </summary>
        public void Activate()
        {
            string dataFolder = GetAppDataFolder();
            Directory.CreateDirectory(dataFolder);
            _UserStats = new UserStatisticsTotals(dataFolder);
            _UserStats.ReadInto(_AppConfig);

            UserStatisticsInitParams initParams = new UserStatisticsInitParams();
            initParams.clientName = _AppConfig.clientName;
            initParams.clientVersion = _AppConfig.clientVersion;
            initParams.configUrl = SwigVideoCaptureApi.EGC_US_CONFIG_URL;
            initParams.dataFolder = dataFolder;
            if (initParams.IsValid() && !_ServerConfig.LoadConfiguration(initParams))
                Log.Instance.TraceLine(TraceLevel.Info, "USERSTATISTICS no server configuration: " + initParams.configUrl);

            _Client = new TelemetryClient(TelemetryConfiguration.Active);
            _Client.InstrumentationKey = _ServerConfig.token ?? "";
            GetContextInitializer().Initialize(_Client.Context);
        }

        public void Release()
        {
            if (_Client != null)
                _Client.Flush();
            _Client = null;
        }

        /// <summary>
        /// The user switched usage statistics off: what was logged is sent and nothing more goes out
        /// until Activate.
        /// </summary>
        public void Deactivate()
        {
            Release();
        }

        public void StartSession()
        {
            sessionStartpoint = DateTime.Now;
            LogEventAdvanced(UserStatisticsEventNames.USER_EVENT_APP_STARTED, null, _ServerConfig.logSoftwareSettings ? GetSoftwareSettingsMetrics() : null);
        }

        public virtual void StopSession()
        {
            StopSession(null, null);
        }

        public void StopSession(Dictionary<string, string> customProps, Dictionary<string, double> metrics)
        {
            LogEventAdvanced(UserStatisticsEventNames.USER_EVENT_APP_STOPPED, customProps, metrics);
            if (_Client != null)
                _Client.Flush();
        }

        public void LogEvent(string eventName)
        {
            LogEventAdvanced(eventName, null, null);
        }

        public void LogEventAdvanced(string eventName, Dictionary<string, string> customProps, Dictionary<string, double> metrics)
        {
            if (IsTrackingEnabledInApp())
                _Client.TrackEvent(eventName, customProps, metrics);
        }

        public void LogPageView(string pageName, Uri url)
        {
            if (IsTrackingEnabledInApp() && _ServerConfig.logPageViews)
                _Client.TrackPageView(new PageViewTelemetry(pageName) { Url = url });
        }

        /// <summary>
        /// Sets a property that every later event of this session carries.
        /// </summary>
        public void ChangeContextProperty(string key, string value)
        {
            if (_Client != null)
                _Client.Context.GlobalProperties[key] = value;
        }

        public void LogException(Exception exception, string logFolder)
        {
            if (IsTrackingEnabledInApp())
                _Client.TrackException(exception, new Dictionary<string, string> { { "logFolder", logFolder } });
        }
    }
}
