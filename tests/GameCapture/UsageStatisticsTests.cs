/*
 * Tests the usage statistics with the settings and the user totals redirected to a temporary
 * folder through XDG_CONFIG_HOME and HOME. The first test logs two recordings, one started live
 * and one behind live, then reads the totals file the statistics write. The second test routes
 * telemetry to an in-memory channel. It checks that only the session start is sent: nothing
 * follows once the user switches the statistics off, and an instance never activated sends nothing
 * either. Both tests set Game's capture API field by reflection before loading the settings.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using GameCapture.UsageStatistics;
using Obvoto.BaseClasses;
using Obvoto.VideoCapture;
using Xunit;

namespace GameCapture.Tests
{
    /// <summary>
    /// Tests in this collection run one after another, which matters because they change
    /// process-wide environment variables.
    /// </summary>
    [Collection("application data folder")]
    public class UsageStatisticsTests : IDisposable
    {
        private readonly string root = Path.Combine(Path.GetTempPath(), "gc-stats-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// The previous values are kept so Dispose can restore them for later tests.
        /// </summary>
        private readonly string configHome = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
        private readonly string home = Environment.GetEnvironmentVariable("HOME");

        public UsageStatisticsTests()
        {
            Directory.CreateDirectory(root);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", root);
            Environment.SetEnvironmentVariable("HOME", root);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", configHome);
            Environment.SetEnvironmentVariable("HOME", home);
            // Errors on deletion are ignored, so a failed cleanup does not fail the test.
            try { Directory.Delete(root, true); } catch { }
        }

        [Fact]
        public void RecordingStopIsCountedInTheUserTotals()
        {
            // Main starts the capture API and loads the settings before usage statistics start.
            typeof(Game).GetField("videoCaptureApi", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new VideoCaptureApiEx());
            Assert.True(Game.Settings.Initialize());

            SystemDescription description = SystemInfo.GetSystemDescription(true);
            ApplicationInsightsEgcw statistics = new ApplicationInsightsEgcw(ref description, "GameCapture test", "1.0", 0, false);
            statistics.Activate();

            // The control bar passes 0 seconds for a recording started live, else the seconds behind live.
            ApplicationInsightsEgcw.RecordingParameters recording = new ApplicationInsightsEgcw.RecordingParameters();
            recording.resolution = "1920x1080";
            statistics.LogRecordingStart(ref recording);
            statistics.LogRecordingStop(ref recording, 12);
            // Setting flashbackSec to 30 makes the second recording one started behind live, so
            // the recording and flashback counters each end at 1.
            recording.flashbackSec = 30;
            statistics.LogRecordingStart(ref recording);
            statistics.LogRecordingStop(ref recording, 3);

            string[] totals = File.ReadAllLines(Path.Combine(root, GameCaptureGlobals.COMPANY_NAME_SHORT, GameCaptureGlobals.PRODUCT_NAME_SHORT, "UserStatistics.txt"));
            Assert.Contains("recordings=1", totals);
            Assert.Contains("flashbackRecordings=1", totals);
            // The stop sizes 12 and 3 add up across both recordings to 15.
            Assert.Contains("recordingMb=15", totals);
            Assert.Contains("lastRecordingResolution=1920x1080", totals);
            statistics.Release();
        }

        // Main activates the statistics and starts the session only while the user has them on; the
        // user's choice is read again for every event.
        [Fact]
        public void SwitchedOnTheSessionStartIsSent_SwitchedOffNothing()
        {
            typeof(Game).GetField("videoCaptureApi", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new VideoCaptureApiEx());
            Assert.True(Game.Settings.Initialize());
            VideoCapture.MemoryChannel channel = new VideoCapture.MemoryChannel();
            // All telemetry goes to the memory channel, whose Sent list the last assertion reads.
            Microsoft.ApplicationInsights.Extensibility.TelemetryConfiguration.Active.TelemetryChannel = channel;
            SystemDescription description = new SystemDescription();
            ApplicationInsightsEgcw statistics = new ApplicationInsightsEgcw(ref description, UserStatisticsClientNames.EGCW_64, "1.0", 0, true);
            Game.Settings.UserStatistics_Activated = true;
            statistics.Activate();
            statistics.StartSession();
            // Switching off after the session start means the recording event that follows must
            // not be sent.
            Game.Settings.UserStatistics_Activated = false;
            statistics.LogEvent(UserStatisticsEventNames.USER_EVENT_RECORDING_STARTED);
            statistics.Release();

            // Switched off, Main makes the statistics without activating them: a stream stop and the close still run.
            ApplicationInsightsEgcw off = new ApplicationInsightsEgcw(ref description, UserStatisticsClientNames.EGCW_64, "1.0", 0, true);
            ApplicationInsightsEgcw.StreamingParameters stream = new ApplicationInsightsEgcw.StreamingParameters();
            off.LogStreamingStop(ref stream);
            off.StopSession();

            // Exactly one event is expected, the session start sent as the app-started event; the
            // stream stop and session stop of the never-activated instance add nothing.
            Assert.Equal(new[] { UserStatisticsEventNames.USER_EVENT_APP_STARTED }, channel.Sent.OfType<Microsoft.ApplicationInsights.DataContracts.EventTelemetry>().Select(e => e.Name));
        }
    }
}
