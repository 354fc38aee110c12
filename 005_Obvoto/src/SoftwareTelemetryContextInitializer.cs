/*
 * Passes the three configuration objects by reference to the Application Insights context
 * initializer base and adds no software settings to the telemetry context.
 */
using Obvoto.BaseClasses;
using Obvoto.VideoCapture;
using Obvoto.VideoCapture.UsageStatistics;
using Microsoft.ApplicationInsights.DataContracts;

internal sealed class SoftwareTelemetryContextInitializer : ApplicationInsightsContextInitializer
{
    public SoftwareTelemetryContextInitializer(ref ApplicationInsightsConfig appConfig, ref UserStatisticsConfiguration serverConfig, ref SystemDescription systemDesc) : base(ref appConfig, ref serverConfig, ref systemDesc)
    {
    }

    /// <summary>
    /// Writes nothing to the context, so it holds only what the base initializer sets.
    /// </summary>
    protected override void InitializeSoftwareSettings(ref TelemetryContext context)
    {
    }
}
