/*
 * Connects the base content-protection logic to the video capture API. The constructor subscribes
 * four handlers to Game.VideoCaptureApi events, and the finalizer removes the same four.
 * QueryContentNeedsProtection asks the API for the current input format, and the answer comes back
 * through VideoFormatResponse, which starts protection when the format is flagged as
 * HDCP-protected and stops it otherwise. The remaining overrides supply the host side of the base
 * class: they report a problem on the capture sidebar's UI thread, send log text to the API trace,
 * and halt any running recording and streaming.
 */
namespace GameCapture
{
    using Obvoto.BaseClasses.ContentProtector;
    using Obvoto.VideoCapture;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public class GCContentProtector : ContentProtector
    {
        public GCContentProtector(StartStopProtectionDelegate startStopDelegate, GetProtectionStatusDelegate getStatusDelegate, ProtectionStartedDelegate protectionStarted, ProtectionStoppedDelegate protectionStopped) : base(startStopDelegate, getStatusDelegate, protectionStarted, protectionStopped)
        {
            this.Init();
        }

        /// <summary>
        /// Removing with a new delegate instance works because delegate removal matches on target
        /// object and method, not on the instance that was added.
        /// </summary>
        ~GCContentProtector()
        {
            Game.VideoCaptureApi.ProtectionStatusChanged -= new VideoCaptureApiEx.ProtectionStatusChanged_Delegate(StatusChanged);
            Game.VideoCaptureApi.ProtectionActivatedEvent -= new VideoCaptureApiEx.ProtectionActivationChanged_Delegate(ProtectionActivatedAnswer);
            Game.VideoCaptureApi.ProtectionDeactivatedEvent -= new VideoCaptureApiEx.ProtectionActivationChanged_Delegate(ProtectionDeactivatedAnswer);
            Game.VideoCaptureApi.VideoGetInputFormat -= new VideoCaptureApiEx.VideoFormatResponse_Delegate(this.VideoFormatResponse);
        }

        private void Init()
        {
            Game.VideoCaptureApi.ProtectionStatusChanged += new VideoCaptureApiEx.ProtectionStatusChanged_Delegate(StatusChanged);
            Game.VideoCaptureApi.ProtectionActivatedEvent += new VideoCaptureApiEx.ProtectionActivationChanged_Delegate(ProtectionActivatedAnswer);
            Game.VideoCaptureApi.ProtectionDeactivatedEvent += new VideoCaptureApiEx.ProtectionActivationChanged_Delegate(ProtectionDeactivatedAnswer);
            Game.VideoCaptureApi.VideoGetInputFormat += new VideoCaptureApiEx.VideoFormatResponse_Delegate(this.VideoFormatResponse);
        }

        /// <summary>
        /// Runs when the API raises VideoGetInputFormat, usually after QueryContentNeedsProtection;
        /// the hdcpProtected flag alone chooses between starting and stopping protection.
        /// </summary>
        public void VideoFormatResponse(VideoCapture_VideoFormatResponse response)
        {
            if (response.format.hdcpProtected)
            {
                base.StartProtection();
            }
            else
            {
                base.StopProtection();
            }
        }

        public override void ShowProblemProtectionFailed(ShouldStopMessage problem)
        {
            if (Game.UiManager.SidebarCapture != null)
            {
                // BeginInvoke queues the call on the thread that owns the sidebar control and
                // returns without waiting, so the control is only touched from its own thread;
                // with no sidebar the problem is silently dropped.
                Game.UiManager.SidebarCapture.BeginInvoke(new MethodInvoker(delegate ()
                {
                    Game.UiManager.SidebarCapture.ContentProtectionProblem(problem);
                }));
            }
        }

        public override void sendToLog(string text)
        {
            // The text goes to the base log first, then to the API trace, which is opened and
            // closed around this single line on every call.
            Game.VideoCaptureApi.TraceInit();
            base.sendToLog(text);
            Game.VideoCaptureApi.TraceLine(System.Diagnostics.TraceLevel.Info, text);
            Game.VideoCaptureApi.TraceTerminate();
        }

        public override void StopContentCapturingStreaming()
        {
            // Recording and streaming are checked and stopped separately. Any exception ends the
            // block silently, so if stopping the capture throws, the streaming check is not
            // reached.
            try
            {
                if (Game.UiManager.MainForm.IsRecording)
                {
                    Game.VideoCaptureApi.Capture_StopCapturing();
                }

                if (Game.UiManager.MainForm.IsStreaming)
                {
                    Game.VideoCaptureApi.Streaming_Stop();
                }
            }
            catch
            {
            }
        }

        public override void QueryContentNeedsProtection()
        {
            // The answer is delivered through the VideoGetInputFormat event subscribed in Init,
            // which calls VideoFormatResponse.
            Game.VideoCaptureApi.Video_GetInputFormat();
        }
    }
}
