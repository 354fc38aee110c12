/*
 * A user control that shows a page from an off-screen browser and forwards mouse and keyboard
 * input to it. StartBrowser passes the control's size, a frame rate and two callbacks to
 * Game.VideoCaptureApi, and keeps the returned id that every later call uses. Each pixel buffer
 * from the browser goes through CefBrowserCallbackBuffer into BrowserBitmap under BrowserMutex,
 * and OnPaint then draws that bitmap under the same lock. Input handlers translate WinForms events
 * into the API's Browser_Event calls and raise ClickOrButtonPress. The disableTextEditing and
 * disableRightMouseButton flags cut out parts of that forwarding.
 */
namespace GameCapture.Controls
{
    using System;
    using Obvoto.BaseClasses;
    using Obvoto.VideoCapture;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Windows.Forms;

    public class CefFrame : System.Windows.Forms.UserControl
    {
        #region Members

        /// <summary>
        /// Holds -1 when no browser is running; StopBrowser and the failure path of StartBrowser
        /// leave it at -1.
        /// </summary>
        private int CefBrowserId = -1; // Default to invalid id.
        private uint BrowserFps = 0;
        public int BrowserId { get { return CefBrowserId; } }

        /// <summary>
        /// Set again by StartBrowser. When true, WndProc sends no key messages, double clicks are
        /// ignored, and each mouse up also runs a script and sends a key press.
        /// </summary>
        public bool disableTextEditing = false;
        public bool disableRightMouseButton = false;
        /// <summary>
        /// While true, CefBrowserCallbackBuffer drops incoming frames without touching the bitmap
        /// or invalidating the control.
        /// </summary>
        public bool isResizing = false;

        /// <summary>
        /// Raised on every key up, on every mouse up that is not a blocked right click, and on key
        /// presses when text editing is allowed.
        /// </summary>
        [Category("Action")]
        [Browsable(true)]
        public event EventHandler ClickOrButtonPress;

        public event StringDelegate OnUrlUpdate;

        /// <summary>
        /// Each delegate is created once in the constructor and kept in a field, so every start of
        /// the browser gets the same callback objects.
        /// </summary>
        private CEF_BROWSER_BUFFER_CALLBACK CefBrowserCallbackBufferHandler = null;
        private CEF_URL_UPDATE_CALLBACK CefBrowserCallbackUrlUpdateHandler = null;

        /// <summary>
        /// Key message ids that WndProc checks for; every one except WM_DEADCHAR is passed on to
        /// the browser.
        /// </summary>
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_KEYUP = 0x0101;
        private const int WM_CHAR = 0x0102;
        private const int WM_DEADCHAR = 0x0103;
        private const int WM_SYSKEYDOWN = 0x0104;
        private const int WM_SYSKEYUP = 0x0105;
        private const int WM_SYSCHAR = 0x0106;
        private const int WM_IME_CHAR = 0x0286;

        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Impl.

        /// <summary>
        /// The last frame received from the browser; it is read by OnPaint and replaced by the
        /// buffer callback, always while BrowserMutex is held.
        /// </summary>
        Bitmap BrowserBitmap = null;
        object BrowserMutex = new object();

        public CefFrame()
        {
            // All painting is done in OnPaint from BrowserBitmap, so double buffering prevents
            // flicker when frequent invalidations arrive.
            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);

            CefBrowserCallbackBufferHandler = new CEF_BROWSER_BUFFER_CALLBACK(CefBrowserCallbackBuffer);
            CefBrowserCallbackUrlUpdateHandler = new CEF_URL_UPDATE_CALLBACK(CefBrowserUrlCallback);

            InitializeComponent();
        }

        /// <summary>
        /// Stops the browser before the window handle is gone, so the native instance is not left
        /// running for a control that can no longer paint.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            // Make sure the browser is stopped so that resources (especially JS) are freed
            while (true)
            {
                StopBrowser();
                break;
            }

            base.OnHandleDestroyed(e);
        }

        public void StartBrowser(Uri url, bool disableTextEditing = false, uint fps = 30)
        {
            StartBrowser(url.AbsoluteUri, disableTextEditing, fps);
        }

        /// <summary>
        /// Always stops any running browser first, so calling this again restarts the browser
        /// rather than opening a second one.
        /// </summary>
        public void StartBrowser(String url, bool disableTextEditing = false, uint fps = 30)
        {
            while (true)
            {
                StopBrowser();
                break;
            }

            try
            {
                this.BrowserFps = fps;
                this.disableTextEditing = disableTextEditing;

                VIDEO_CAPTURE_CEF_BROWSER_SETTINGS s = new VIDEO_CAPTURE_CEF_BROWSER_SETTINGS();
                s.url = url;

                // The width and height are raised to at least 1, so a collapsed control of 0 x 0
                // asks for a 1 x 1 page.
                s.width = Math.Max(1u, (uint)this.Width);
                s.height = Math.Max(1u, (uint)this.Height);
                s.fps = fps;

                s.bufferCallback = CefBrowserCallbackBufferHandler;
                s.urlCallback = CefBrowserCallbackUrlUpdateHandler;
                s.deleteCookies = true;
                // If Browser_Start throws, the empty catch swallows the error and CefBrowserId
                // keeps the -1 set by StopBrowser.
                CefBrowserId = Game.VideoCaptureApi.Browser_Start(ref s);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Does nothing when the API is missing or no browser is running, so it can be called
        /// repeatedly.
        /// </summary>
        public void StopBrowser()
        {
            if (Game.VideoCaptureApi != null)
            {
                if (CefBrowserId >= 0)
                {
                    Game.VideoCaptureApi.Browser_Stop(CefBrowserId);
                    CefBrowserId = -1;
                }
            }
        }

        /// <summary>
        /// This and the methods below pass CefBrowserId as it is, even when it is -1, and return a
        /// fixed default only when the API itself is null.
        /// </summary>
        public String GetUrl()
        {
            while (true)
            {
                if (Game.VideoCaptureApi != null)
                {
                    return Game.VideoCaptureApi.Browser_GetUrl(CefBrowserId);
                }
                break;
            }

            return "";
        }

        /// <summary>
        /// Called from SizeChanged so the browser renders at the control's new size; the bitmap
        /// catches up when the next frame arrives.
        /// </summary>
        public void SetRenderSize()
        {
            while (true)
            {
                if (Game.VideoCaptureApi != null)
                {
                    Game.VideoCaptureApi.Browser_SetRenderSize(CefBrowserId, this.Width, this.Height);
                }
                break;
            }
        }

        public void ExecuteJavaScript(string javaScriptCode)
        {
            while (true)
            {
                while (Game.VideoCaptureApi != null)
                {
                    while (CefBrowserId >= 0)
                    {
                        Game.VideoCaptureApi.Browser_ExecuteJavaScript(CefBrowserId, javaScriptCode);
                        break;
                    }

                    break;
                }

                break;
            }
        }

        public String TinyMce_GetHtmlText(bool forceUpdate)
        {
            while (true)
            {
                if (Game.VideoCaptureApi != null)
                {
                    return Game.VideoCaptureApi.Browser_TinyMce_GetHtmlText(CefBrowserId, false, forceUpdate, GameCaptureGlobals.OVERLAYS_TINY_MCE_MAX_LENGTH);
                }
                break;
            }

            return "";
        }

        public int TinyMce_GetHtmlTextWidth()
        {
            while (true)
            {
                if (Game.VideoCaptureApi != null)
                {
                    return Game.VideoCaptureApi.Browser_TinyMce_GetHtmlTextWidth(CefBrowserId, GameCaptureGlobals.OVERLAYS_TINY_MCE_MAX_LENGTH);
                }
                break;
            }

            // Fallback size of 960 x 540 when the API is not available.
            return 960;
        }

        public int TinyMce_GetHtmlTextHeight()
        {
            while (true)
            {
                if (Game.VideoCaptureApi != null)
                {
                    return Game.VideoCaptureApi.Browser_TinyMce_GetHtmlTextHeight(CefBrowserId, GameCaptureGlobals.OVERLAYS_TINY_MCE_MAX_LENGTH);
                }
                break;
            }

            return 540;
        }

        public String CustomOverlays_GetSettings()
        {
            while (true)
            {
                if (Game.VideoCaptureApi != null)
                {
                    return Game.VideoCaptureApi.Browser_CustomOverlays_GetSettings(CefBrowserId, false, GameCaptureGlobals.OVERLAYS_TINY_MCE_MAX_LENGTH);
                }
                break;
            }

            return "";
        }

        // Use this to navigate to another url when a browser is already started.

        public void Navigate(Uri url)
        {
            Navigate(url.AbsoluteUri);
        }

        /// <summary>
        /// Navigation is a full restart with the stored frame rate and text editing setting, which
        /// also deletes cookies again.
        /// </summary>
        public void Navigate(String url)
        {
            StartBrowser(url, this.disableTextEditing, this.BrowserFps);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Monitor.Enter with the ref flag ensures Exit runs only if the lock was actually
            // taken.
            object mutex = BrowserMutex;
            bool lockMonitor = false;

            try
            {
                Monitor.Enter(mutex, ref lockMonitor);

                if (BrowserBitmap != null)
                    e.Graphics.DrawImage(BrowserBitmap, 0, 0);
            }
            finally
            {
                if (lockMonitor)
                    Monitor.Exit(mutex);
            }
        }

        /// <summary>
        /// Copies one browser frame into BrowserBitmap, creating or resizing the bitmap to match
        /// the control, and then asks for a repaint.
        /// </summary>
        public void CefBrowserCallbackBuffer(IntPtr data, int size)
        {
            while (true)
            {
                if (isResizing == false)
                {
                    while (true)
                    {

                        object mutex = BrowserMutex;
                        bool lockMonitor = false;

                        try
                        {
                            Monitor.Enter(mutex, ref lockMonitor);

                            if (BrowserBitmap != null)
                            {
                                // A mismatch with the control's current size discards the bitmap,
                                // so each frame is drawn at 1:1 without scaling.
                                while (BrowserBitmap.Width != this.Width || BrowserBitmap.Height != this.Height)
                                {
                                    BrowserBitmap.Dispose();
                                    BrowserBitmap = null;
                                    break;
                                }
                            }

                            // At least 1 x 1 pixels, as a Bitmap of zero width or height cannot
                            // be created while the control is collapsed or minimized.
                            while (BrowserBitmap == null)
                                BrowserBitmap = new Bitmap(Math.Max(1, this.Width), Math.Max(1, this.Height));

                            BitmapData bitmapData = BrowserBitmap.LockBits(new Rectangle(0, 0, BrowserBitmap.Width, BrowserBitmap.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
                            // Bytes a 32 bit ARGB bitmap can hold; a 200 x 100 control gives 200 *
                            // 100 * 4 = 80000.
                            int bitmapSize = BrowserBitmap.Width * BrowserBitmap.Height * 4;

                            // A buffer larger than the bitmap is cut to bitmapSize, so at most
                            // 80000 bytes are written into a 200 x 100 bitmap.
                            size = Math.Min(size, bitmapSize);
                            byte[] imageData = new byte[size];

                            // The frame goes through a managed array: first from the browser's
                            // buffer, then into the locked bitmap memory.
                            Marshal.Copy(data, imageData, 0, size);
                            Marshal.Copy(imageData, 0, bitmapData.Scan0, size);

                            BrowserBitmap.UnlockBits(bitmapData);

                        }
                        finally
                        {
                            if (lockMonitor)
                                Monitor.Exit(mutex);
                        }

                        break;
                    }

                    // Invalidate is called after the lock is released, so OnPaint can take the
                    // lock and draw the new frame.
                    this.Invalidate();
                }

                break;
            }
        }

        /// <summary>
        /// Passes each URL the browser reports to OnUrlUpdate subscribers, if there are any.
        /// </summary>
        public void CefBrowserUrlCallback(String url)
        {
            while (true)
            {
                if (OnUrlUpdate != null)
                {
                    OnUrlUpdate(url);
                }
                break;

            }
        }

        private void CefFrame_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            while (true)
            {
                while (disableRightMouseButton)
                {
                    // A blocked right button returns before anything is sent to the browser.
                    while (e.Button == MouseButtons.Right)
                        return;

                    break;
                }

                while (Game.VideoCaptureApi != null)
                {
                    Game.VideoCaptureApi.Browser_EventMouseDown(CefBrowserId, GetMouseButtonForCef(e.Button), e.X, e.Y, false);
                    break;
                }

                break;
            }
        }

        private void CefFrame_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (disableRightMouseButton && e.Button == MouseButtons.Right)
                return;

            var isInContextMenu = false;

            // Clicks within 85 x 45 pixels of the top left corner count as context menu clicks and
            // skip the script below.
            if (e.X <= 85 && e.Y <= 45)
                isInContextMenu = true;

            if (disableTextEditing && !isInContextMenu)
                ExecuteJavaScript(gi.csi(41367));

            if (Game.VideoCaptureApi != null)
            {
                // A right button release sends Cursor.Position, which is in screen coordinates,
                // while other buttons send e.X and e.Y relative to the control.
                if (e.Button == System.Windows.Forms.MouseButtons.Right)
                    Game.VideoCaptureApi.Browser_EventMouseUp(CefBrowserId, GetMouseButtonForCef(e.Button), System.Windows.Forms.Cursor.Position.X, System.Windows.Forms.Cursor.Position.Y);
                else
                    Game.VideoCaptureApi.Browser_EventMouseUp(CefBrowserId, GetMouseButtonForCef(e.Button), e.X, e.Y);
            }

            // With text editing disabled, every mouse up is followed by a key down and key up of
            // the code in enterKey.
            if (disableTextEditing)
            {
                int enterKey = 40;
                if (Game.VideoCaptureApi != null)
                {
                    Game.VideoCaptureApi.Browser_EventKeyDown(CefBrowserId, true, enterKey);
                    Game.VideoCaptureApi.Browser_EventKeyUp(CefBrowserId, enterKey);
                }
            }

            if (ClickOrButtonPress != null)
            {
                ClickOrButtonPress(this, new EventArgs());
            }
        }

        /// <summary>
        /// The browser returns its cursor type for the moved position; any type not listed here
        /// shows the default arrow.
        /// </summary>
        private void CefFrame_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            BrowserCursorTypes cefCursor = BrowserCursorTypes.CT_POINTER;

            if (Game.VideoCaptureApi != null)
            {
                cefCursor = (BrowserCursorTypes)Game.VideoCaptureApi.Browser_EventMouseMove(CefBrowserId, e.X, e.Y);
            }

            if (cefCursor == BrowserCursorTypes.CT_POINTER)
            {
                this.Cursor = Cursors.Default;
            }
            else if (cefCursor == BrowserCursorTypes.CT_CROSS)
            {
                this.Cursor = Cursors.Cross;
            }
            else if (cefCursor == BrowserCursorTypes.CT_HAND)
            {
                this.Cursor = Cursors.Hand;
            }
            else if (cefCursor == BrowserCursorTypes.CT_IBEAM)
            {
                this.Cursor = Cursors.IBeam;
            }
            else if (cefCursor == BrowserCursorTypes.CT_WAIT)
            {
                this.Cursor = Cursors.WaitCursor;
            }
            else if (cefCursor == BrowserCursorTypes.CT_HELP)
            {
                this.Cursor = Cursors.Help;
            }
            else
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Each unit of Delta becomes one scroll call; a Delta of -120 sends 120
        /// Browser_EventMouseScrollUp calls, and +120 sends 120 Browser_EventMouseScrollDown calls.
        /// </summary>
        private void CefFrame_MouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (Game.VideoCaptureApi == null)
                return;

            if (e.Delta < 0)
            {
                for (int i = 0; i > e.Delta; i--)
                {
                    Game.VideoCaptureApi.Browser_EventMouseScrollUp(CefBrowserId, e.X, e.Y);
                }
                return;
            }

            for (int i = 0; i < e.Delta; i++)
            {
                Game.VideoCaptureApi.Browser_EventMouseScrollDown(CefBrowserId, e.X, e.Y);
            }
        }

        /// <summary>
        /// Only double clicks send the true flag to Browser_EventMouseDown; they are dropped
        /// entirely when text editing is disabled.
        /// </summary>
        private void CefFrame_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (disableTextEditing)
                return;

            if (disableRightMouseButton && e.Button == MouseButtons.Right)
                return;

            if (Game.VideoCaptureApi != null)
            {
                Game.VideoCaptureApi.Browser_EventMouseDown(CefBrowserId, GetMouseButtonForCef(e.Button), e.X, e.Y, true);
            }
        }

        private void CefFrame_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
        }

        /// <summary>
        /// Raises ClickOrButtonPress on every key up, even when text editing is disabled.
        /// </summary>
        private void CefFrame_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            while (true)
            {
                if (ClickOrButtonPress != null)
                {
                    ClickOrButtonPress(this, new EventArgs());
                }

                break;
            }
        }

        private void CefFrame_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (disableTextEditing)
                return;

            if (ClickOrButtonPress == null)
                return;

            ClickOrButtonPress(this, new EventArgs());
        }

        /// <summary>
        /// Arrow keys without Ctrl are also given to CefFrame_KeyDown before normal command key
        /// processing goes on.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            KeyEventArgs e = new KeyEventArgs(keyData);
            if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right || e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                if (!e.Control)
                    CefFrame_KeyDown(this, e);
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void CefFrame_SizeChanged(object sender, EventArgs e)
        {
            SetRenderSize();
        }

        /// <summary>
        /// Raw key messages go to the browser with their WParam and LParam unchanged, and the base
        /// handler still runs afterwards for every message.
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            if (!disableTextEditing && Game.VideoCaptureApi != null)
            {
                switch (m.Msg)
                {
                    case WM_KEYDOWN:
                    case WM_KEYUP:
                    case WM_CHAR:
                    case WM_SYSKEYDOWN:
                    case WM_SYSKEYUP:
                    case WM_SYSCHAR:
                    case WM_IME_CHAR:
                        Game.VideoCaptureApi.Browser_EventKey(CefBrowserId, m.Msg, m.WParam, m.LParam);
                        break;
                    // Dead key messages are not sent on; only the character messages that follow
                    // them reach the browser.
                    case WM_DEADCHAR:
                        break;
                }
            }

            base.WndProc(ref m);
        }

        /// <summary>
        /// Marking arrows as input keys keeps them in this control, so they produce key messages
        /// instead of moving focus to another control.
        /// </summary>
        protected override void OnPreviewKeyDown(System.Windows.Forms.PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Right || e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                e.IsInputKey = true;
            }

            base.OnPreviewKeyDown(e);
        }

        /// <summary>
        /// Left and any other button map to 0, Middle to 1 and Right to 2.
        /// </summary>
        private int GetMouseButtonForCef(MouseButtons mouseButton)
        {
            int value = 0;
            if (mouseButton == MouseButtons.Middle)
                value = 1;
            else if (mouseButton == MouseButtons.Right)
                value = 2;
            return value;
        }

        /// <summary>
        /// Unlike the other browser calls, this one does not check Game.VideoCaptureApi for null.
        /// </summary>
        public String TinyMce_GetConvertedString(string input, int inLength)
        {
            return Game.VideoCaptureApi.Browser_TinyMce_GetConvertedString(input, inLength);
        }

        /// <summary>
        /// Disposes the designer container; the browser itself is stopped in OnHandleDestroyed, not
        /// here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = gi.csi(24666);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(CefFrame_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(CefFrame_KeyPress);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(CefFrame_KeyUp);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(CefFrame_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(CefFrame_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(CefFrame_MouseUp);
            this.MouseWheel += new System.Windows.Forms.MouseEventHandler(CefFrame_MouseWheel);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(CefFrame_MouseDoubleClick);
            this.SizeChanged += new System.EventHandler(CefFrame_SizeChanged);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
