/*
 * Tags telemetry with the app's software settings on the first session only: decoder and encoder
 * modes, the timeshift flag, and webcam and microphone brand and model. Values come from the base
 * initializer's `_AppConfig`, and keys from `UserStatistics.ToString` over `CUSTOM_PROPERTY`
 * values.
 */
using Obvoto.BaseClasses;
using Obvoto.VideoCapture;
using Obvoto.VideoCapture.UsageStatistics;
using Microsoft.ApplicationInsights.DataContracts;

internal sealed class SessionTelemetryInitializer : ApplicationInsightsContextInitializer
{
    public SessionTelemetryInitializer(
        ref ApplicationInsightsConfig appConfig,
        ref UserStatisticsConfiguration serverConfig,
        ref SystemDescription systemDesc)
        : base(ref appConfig, ref serverConfig, ref systemDesc)
    { }

    protected override void InitializeSoftwareSettings(ref TelemetryContext context)
    {
        // Later sessions add no properties here.
        if (_AppConfig.firstSession)
        {
            // `Properties.Add` throws if the key is already present, so each key can be added only
            // once per context.
            context.Properties.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.DEFAULT_DECODER_MODE), _AppConfig.decoderMode);
            // The timeshift flag is read from the global `Game.Settings` rather than `_AppConfig`,
            // and is turned into a string for the property value.
            context.Properties.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.APP_TIMESHIFT_ENABLED), Game.Settings.Application_EnableTimeshift.ToString());

            context.Properties.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.DEFAULT_ENCODER_MODE), _AppConfig.encoderMode);
            context.Properties.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.WEBCAM_BRAND), _AppConfig.webcamBrand);
            context.Properties.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.WEBCAM_MODEL), _AppConfig.webcamModel);
            context.Properties.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.WEBCAM_MIC_BRAND), _AppConfig.microphoneBrand);
            context.Properties.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.WEBCAM_MIC_MODEL), _AppConfig.microphoneModel);
        }
    }
}
