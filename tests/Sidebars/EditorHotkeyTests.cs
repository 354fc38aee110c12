/*
 * Checks that the clip editor's Space key starts playback. The test puts its own initialized
 * capture API into Game's static field, records a short clip and opens it in the player. It then
 * sends Space to a new GameCaptureEditor and waits for the player's speed change. Each engine step
 * answers through an event, so every step subscribes first and then waits up to ten seconds.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GameCapture.GameCaptureUI;
using Obvoto.VideoCapture;
using Xunit;

namespace GameCapture.Tests
{
    // The main window hands the Edit page's player keys to the clip editor (GameCaptureEditor).
    public class EditorHotkeyTests : IDisposable
    {
        private readonly string folder = Path.Combine(Path.GetTempPath(), "gc-editor-" + Guid.NewGuid().ToString("N"));
        private readonly VideoCaptureApiEx api = new VideoCaptureApiEx();
        /// <summary>
        /// Game keeps the API in a private static field; the test sets it by reflection and puts
        /// the earlier value back in Dispose.
        /// </summary>
        private readonly FieldInfo gameApi = typeof(Game).GetField("videoCaptureApi", BindingFlags.NonPublic | BindingFlags.Static);
        private readonly object previousApi;

        public EditorHotkeyTests()
        {
            Directory.CreateDirectory(folder);
            Assert.True(api.Initialize(2, Path.Combine(folder, "trace.log")));
            previousApi = gameApi.GetValue(null);
            gameApi.SetValue(null, api);
        }

        public void Dispose()
        {
            gameApi.SetValue(null, previousApi);
            api.Release();
            try { Directory.Delete(folder, true); } catch { }
        }

        /// <summary>
        /// Subscribing before starting keeps a quick answer from firing before anyone listens.
        /// </summary>
        private static void Wait(Action<ManualResetEventSlim> subscribe, Action start)
        {
            ManualResetEventSlim done = new ManualResetEventSlim();
            subscribe(done);
            start();
            Assert.True(done.Wait(10000), "no answer from the engine");
        }

        [Fact]
        public void SpacePlaysTheOpenedClip()
        {
            string recording = Path.Combine(folder, "Recording.ts");
            VideoCapture_DeviceInitSettings init = new VideoCapture_DeviceInitSettings { deviceIdx = 0, videoInput = VideoCapture_VideoInput.HDMI };
            Wait(done => api.DeviceInitialized += response => done.Set(), () => api.Device_Init(ref init));
            Wait(done => api.CaptureStarted += response => done.Set(), () => api.Capture_StartCapturing(recording, true));
            // Lets capture run for 300 ms before it is stopped.
            Thread.Sleep(300);
            Wait(done => api.CaptureStopped += stopped => done.Set(), () => api.Capture_StopCapturing());
            Wait(done => api.PlayerOpened += response => done.Set(), () => api.Player_OpenFile(recording, "", IntPtr.Zero, 0, 0));

            int speed = 0;
            GameCaptureEditor editor = new GameCaptureEditor();
            // HandleKey must report the key as handled, and the speed the player then raises is
            // kept for the check below.
            Wait(done => api.FilePlayer.OnSpeedChanged += value => { speed = value; done.Set(); }, () => Assert.True(editor.HandleKey(Keys.Space)));
            Assert.Equal(10, speed);
        }
    }
}
