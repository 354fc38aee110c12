/*
 * Builds a telemetry context initializer that hands its configuration and system description to
 * the base class and adds no software settings.
 */
using Obvoto.BaseClasses;
using Obvoto.VideoCapture;
using Obvoto.VideoCapture.UsageStatistics;
using Microsoft.ApplicationInsights.DataContracts;

internal sealed class VideoCaptureInsightsInitializer : ApplicationInsightsContextInitializer
{
	/// <summary>
	/// The arguments are passed by reference, so any change the base constructor makes to them is
	/// seen by the caller.
	/// </summary>
	public VideoCaptureInsightsInitializer(
		ref ApplicationInsightsConfig appConfig,
		ref UserStatisticsConfiguration serverConfig,
		ref SystemDescription systemDesc):
		base(ref appConfig, ref serverConfig, ref systemDesc)
	{
		// No op.
	}

	protected override void InitializeSoftwareSettings(ref TelemetryContext context)
	{
		// No op.
	}
}
