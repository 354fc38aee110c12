/*
 * Builds an application tracker whose app-data folder is a fresh temp folder and whose telemetry
 * channel keeps items in a list, then logs one usage event and checks the event the channel
 * received. Tracker supplies the folder, an empty software-metrics table and an Initializer that
 * adds no software settings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.ApplicationInsights.Channel;
using Microsoft.ApplicationInsights.DataContracts;
using Microsoft.ApplicationInsights.Extensibility;
using Obvoto.BaseClasses;
using Obvoto.VideoCapture;
using Obvoto.VideoCapture.UsageStatistics;
using Xunit;

namespace GameCapture.Tests.VideoCapture
{
	/// <summary>Keeps what the telemetry client sends, instead of sending it off this machine.</summary>
	class MemoryChannel : ITelemetryChannel
	{
		public readonly List<ITelemetry> Sent = new List<ITelemetry>();
		public bool? DeveloperMode { get; set; }
		public string EndpointAddress { get; set; }
		public void Send(ITelemetry item) => Sent.Add(item);
		/// <summary>
		/// Flush and Dispose do nothing, as every item is already in Sent.
		/// </summary>
		public void Flush() { }
		public void Dispose() { }
	}

	public class UsageStatisticsTests
	{
		class Initializer : Obvoto.VideoCapture.UsageStatistics.ApplicationInsightsContextInitializer
		{
			public Initializer(ref ApplicationInsightsConfig appConfig, ref UserStatisticsConfiguration serverConfig, ref SystemDescription systemDesc) : base(ref appConfig, ref serverConfig, ref systemDesc) { }
			/// <summary>
			/// Adds nothing for software settings; the other context values come from the base
			/// initializer.
			/// </summary>
			protected override void InitializeSoftwareSettings(ref TelemetryContext context) { }
		}

		/// <summary>An application's tracker; its server configuration is the one the engine names.</summary>
		class Tracker : ApplicationInsights
		{
			readonly string folder;

			public Tracker(string folder, ref SystemDescription systemDesc) : base(ref systemDesc, UserStatisticsClientNames.EGCW_64, "1.2.3", 0)
			{
				this.folder = folder;
			}

			protected override string GetAppDataFolder() => folder;
			/// <summary>
			/// Passes the base class's configuration and system-description fields by reference, so
			/// the initializer works on the tracker's own state.
			/// </summary>
			protected override IContextInitializer GetContextInitializer() => new Initializer(ref _AppConfig, ref _ServerConfig, ref s_SystemDesc);
			protected override Dictionary<string, double> GetSoftwareSettingsMetrics() => new Dictionary<string, double>();
		}

		readonly MemoryChannel channel = new MemoryChannel();
		readonly string folder = Path.Combine(Path.GetTempPath(), "us-" + Guid.NewGuid().ToString("N"));

		[Fact]
		public void UsageEvent_WithCustomProperties_GoesToTheTelemetryChannel()
		{
			// Set on the global active configuration before the tracker is built and activated;
			// the test expects the event logged below in this channel.
			TelemetryConfiguration.Active.TelemetryChannel = channel;
			SystemDescription system = new SystemDescription();
			Tracker tracker = new Tracker(folder, ref system);
			tracker.Activate();
			string key = UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.RECORDING_RESOLUTION);
			tracker.LogEventAdvanced(UserStatisticsEventNames.USER_EVENT_RECORDING_STARTED, new Dictionary<string, string> { { key, "1920x1080" } }, null);
			tracker.Release();

			// Single fails on zero or several event items; telemetry of other kinds in the channel
			// is skipped by OfType.
			EventTelemetry sent = channel.Sent.OfType<EventTelemetry>().Single();
			Assert.Equal(UserStatisticsEventNames.USER_EVENT_RECORDING_STARTED, sent.Name);
			Assert.Equal("1920x1080", sent.Properties[key]);
			// The device OEM name carries the client name the tracker was built with.
			Assert.Equal(UserStatisticsClientNames.EGCW_64, sent.Context.Device.OemName);
			Directory.Delete(folder, true);
		}
	}
}
