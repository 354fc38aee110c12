// Stand-in for Obvoto.BaseClasses.UI.VideoPanel (maker's framework library, not served): the panel
// whose window the capture engine renders into. It hands its handle on when it is created or
// resized, asks for a redraw when painted, and reports display changes.
using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Obvoto.BaseClasses.UI
{
    public class VideoPanel : Panel
    {
        public event IntPtrDelegate OnUpdateVideoWindow;
        public event MethodInvoker OnRedrawVideoWindow;
        public event MethodInvoker OnDisplayModeChanged;

        /// <summary>
        /// Set by the owner while the renderer delivers frames; the background is then left to it.
        /// </summary>
        public bool VideoPresent { get; set; }

        public VideoPanel()
        {
            SystemEvents.DisplaySettingsChanged += SystemEvents_DisplaySettingsChanged;
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            OnUpdateVideoWindow?.Invoke(Handle);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (IsHandleCreated)
                OnUpdateVideoWindow?.Invoke(Handle);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (!VideoPresent)
                base.OnPaintBackground(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            OnRedrawVideoWindow?.Invoke();
        }

        protected override void Dispose(bool disposing)
        {
            SystemEvents.DisplaySettingsChanged -= SystemEvents_DisplaySettingsChanged;
            base.Dispose(disposing);
        }

        private void SystemEvents_DisplaySettingsChanged(object sender, EventArgs e)
        {
            OnDisplayModeChanged?.Invoke();
        }
    }
}
