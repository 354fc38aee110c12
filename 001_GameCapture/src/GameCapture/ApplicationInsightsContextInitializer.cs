/*
 * Adds feature and peripheral details to the Application Insights telemetry context by overriding
 * one step of a base context initializer. The constructor passes its three by-reference configs
 * straight to the base. The override fills in custom properties only after the first session.
 */
using Microsoft.ApplicationInsights.DataContracts;
using Microsoft.ApplicationInsights.Extensibility;
using Microsoft.ApplicationInsights.Channel;
using Obvoto.VideoCapture;
using Obvoto.VideoCapture.UsageStatistics;
using Obvoto.BaseClasses;

namespace GameCapture
{
    /// <summary>
    /// The base type shares this class's name in another namespace, so it must be fully qualified
    /// here; an unqualified name would resolve to this class itself.
    /// </summary>
    sealed class ApplicationInsightsContextInitializer : Obvoto.VideoCapture.UsageStatistics.ApplicationInsightsContextInitializer
    {
        public ApplicationInsightsContextInitializer(ref ApplicationInsightsConfig appConfig, ref UserStatisticsConfiguration serverConfig, ref SystemDescription systemDesc)
            : base(ref appConfig, ref serverConfig, ref systemDesc)
        {

        }

        protected override void InitializeSoftwareSettings(ref TelemetryContext context)
        {
            // On a first session none of these keys are added, so that telemetry carries no
            // decoder, encoder, webcam or microphone details.
            if (!_AppConfig.firstSession)
            {
                // Each key is the string form of a UserStatistics custom-property value. The
                // values other than the timeshift flag come straight from the app config.
                context.Properties.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.feature_DecoderMode), _AppConfig.decoderMode);
                // The timeshift flag is read from Game.Settings rather than _AppConfig, so it reports
                // the live setting at the moment of initialisation.
                context.Properties.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.feature_TimeshiftEnabled), Game.Settings.Application_EnableTimeshift.ToString());
                context.Properties.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.feature_EncoderMode), _AppConfig.encoderMode);
                context.Properties.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.webcamBrand), _AppConfig.webcamBrand);
                context.Properties.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.webcamModel), _AppConfig.webcamModel);
                context.Properties.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.microphoneBrand), _AppConfig.microphoneBrand);
                context.Properties.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.microphoneModel), _AppConfig.microphoneModel);
            }
        }
    }
}
