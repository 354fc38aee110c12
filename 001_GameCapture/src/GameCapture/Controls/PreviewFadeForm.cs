/*
 * Covers a video window and its bottom bar with a borderless, topmost still picture, swaps the
 * real windows underneath it, and then fades the picture away. The constructor sizes and places
 * the form over the source windows. FadeOut captures the snapshot, shows the form and starts a
 * worker thread. That thread runs the window swap on the UI thread, waits, posts opacity steps and
 * finally posts CloseForm. _fadeDurationMs is written by FadeOut before the thread starts and is
 * read by that thread.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Obvoto.BaseClasses;
using Obvoto.BaseClasses.UI;
using GameCapture.GameCaptureUI;
using GameCapture.Properties;

namespace GameCapture.Controls {
    public class PreviewFadeForm : Form {
        AdvancedVideoWindow _videoWindowFrom = null;
        AdvancedVideoWindow _videoWindowTo = null;
        IDrawableControl _bottomBarFrom = null;
        ShowBottomBarDelegate _showBottomBarDelegate = null;
        bool _showEditor = false;

        int _fadeDurationMs = 0;
        /// <summary>
        /// Used as the BackgroundImage. It is either a new bitmap that joins the video and bar
        /// captures, or the video capture itself. It stays null when no capture is made.
        /// </summary>
        Bitmap _snapshotBitmap = null;

        private IContainer components = null;

        #region CTOR
        public PreviewFadeForm() {
            InitializeComponent();
        }

        public PreviewFadeForm(AdvancedVideoWindow videoWindowFrom, IDrawableControl bottomBarFrom, AdvancedVideoWindow videoWindowTo, Point location, ShowBottomBarDelegate showBottomBarDelegate, bool showEditor) {
            InitializeComponent();

            _videoWindowFrom = videoWindowFrom;
            _videoWindowTo = videoWindowTo;
            _bottomBarFrom = bottomBarFrom;
            _showBottomBarDelegate = showBottomBarDelegate;
            _showEditor = showEditor;

            Opacity = 1.0;

            // With no source video window the size starts at 0x0, so the form is only as tall as
            // the bottom bar. For example, a 640x360 video with a 640x40 bar gives a 640x400 form.
            Size s = new Size();
            if (_videoWindowFrom != null)
                s = _videoWindowFrom.Size;

            if (_bottomBarFrom != null)
                s.Height += _bottomBarFrom.Height;
            
            Size = s;

            Location = location;
        }
        #endregion CTOR

        #region PUBLIC METHODS
        public void FadeOut(int fadeDurationMs) {
            Log.Instance.TraceIn(Name, "FadeOut");

            try {
                _fadeDurationMs = fadeDurationMs;

                // With a zero or negative duration, or no source window, no snapshot is taken. The
                // form then shows its plain black background until the thread closes it.
                if (_videoWindowFrom != null && _fadeDurationMs > 0) {
                    Log.Instance.TraceLine(TraceLevel.Info, "Drawing video window bitmap...");
                    Bitmap videoWindowBitmap = null;
                    _videoWindowFrom.DrawToBitmapEx(ref videoWindowBitmap, false);

                    // DrawToBitmapEx fills the ref argument. A null or empty result leaves nothing
                    // to show.
                    if (videoWindowBitmap != null && videoWindowBitmap.Width > 0 && videoWindowBitmap.Height > 0) {
                        Log.Instance.TraceLine(TraceLevel.Info, "Generated video bitmap: " + videoWindowBitmap.Width + "x" + videoWindowBitmap.Height);

                        Log.Instance.TraceLine(TraceLevel.Info, "Drawing bottom bar bitmap...");
                        Bitmap bottomBarBitmap = null;

                        if (_bottomBarFrom != null) {
                            Log.Instance.TraceLine(TraceLevel.Info, "Bottom Bar size: " + _bottomBarFrom.Width + "x" + _bottomBarFrom.Height);
                            bottomBarBitmap = new Bitmap(_bottomBarFrom.Width, _bottomBarFrom.Height);
                            _bottomBarFrom.DrawControlToBitmap(bottomBarBitmap);
                        }

                        if (bottomBarBitmap != null && bottomBarBitmap.Width > 0 && bottomBarBitmap.Height > 0) {
                            Log.Instance.TraceLine(TraceLevel.Info, "Generated bottom bar bitmap: " + bottomBarBitmap.Width + "x" + bottomBarBitmap.Height);

                            Log.Instance.TraceLine(TraceLevel.Info, "Combining bitmaps together...");

                            // The combined width is taken from the video capture alone. The bar is
                            // drawn below it at y equal to the video height, so any part of a
                            // wider bar is cut off.
                            _snapshotBitmap = new Bitmap(videoWindowBitmap.Width, videoWindowBitmap.Height + bottomBarBitmap.Height);

                            Log.Instance.TraceLine(TraceLevel.Info, "Created empty bitmap, getting graphics object...");
                            Graphics g = Graphics.FromImage(_snapshotBitmap);

                            Log.Instance.TraceLine(TraceLevel.Info, "Got graphics object, drawing video window bitmap...");
                            GraphicsHelper.DrawImageUnscaled(g, videoWindowBitmap, new Rectangle(0, 0, videoWindowBitmap.Width, videoWindowBitmap.Height));

                            Log.Instance.TraceLine(TraceLevel.Info, "Drawing bottom bar bitmap...");
                            GraphicsHelper.DrawImageUnscaled(g, bottomBarBitmap, new Rectangle(0, videoWindowBitmap.Height, bottomBarBitmap.Width, bottomBarBitmap.Height));

                            Log.Instance.TraceLine(TraceLevel.Info, "Done drawing bitmaps...");
                            g.Dispose();

                            // Only the combined bitmap is kept, so the two source captures are
                            // released once they have been copied.
                            videoWindowBitmap.Dispose();
                            bottomBarBitmap.Dispose();
                        }
                        else {
                            Log.Instance.TraceLine(TraceLevel.Info, "Bottom bar bitmap is null or has zero dimensions, snapshot = VideoWindow bitmap.");
                            // The snapshot is the same object as the video capture here, so that
                            // capture must not be disposed.
                            _snapshotBitmap = videoWindowBitmap;
                        }
                    }
                    else {
                        Log.Instance.TraceLine(TraceLevel.Info, "Bitmap is null or has zero dimensions, nothing to show.");
                        _snapshotBitmap = null;
                    }
                }

                Log.Instance.TraceLine(TraceLevel.Info, "Showing video window bitmap...");

                BackgroundImage = _snapshotBitmap;

                // Show creates the window handle that FadingThread checks before it does anything.
                Show();

                Log.Instance.TraceLine(TraceLevel.Info, "About to start fade thread...");

                ThreadStart ts = new ThreadStart(FadingThread);
                Thread t = new Thread(ts);
                t.Start();
            }
            catch (Exception ex) {
                // Failures are only logged. If the thread was never started, the form is not
                // closed by this class.
                Game.VideoCaptureApi.TraceLine(TraceLevel.Error, "FadeOut(): " + ex.Message);
            }
            Log.Instance.TraceOut(Name, "FadeOut");
        }
        #endregion PUBLIC METHODS

        #region FORM EVENTS
        void FadingThread() {
            // Invoke and BeginInvoke need a window handle. Without one the thread exits and
            // CloseForm is never posted.
            if (!IsHandleCreated)
                return;

            try {
                // Invoke waits, so the swap is finished before the 200 ms pause starts.
                Invoke(new MethodInvoker(ToggleVideoWindows));

                // Wait 1/5th of a sec to allow new form to refresh off-screen first so there isn't a gap in fades
                Thread.Sleep(200);

                if (_fadeDurationMs > 0) {
                    int frameDelay = 20;

                    // For example, 500 ms gives 25 frames. The loop runs 26 times, setting opacity
                    // 1.0, 0.96, and so on down to 0.0.
                    int numFrames = _fadeDurationMs / frameDelay;
                    for (int frame = 0; frame <= numFrames; frame++) {
                        double opacity = 1.0f - (double)frame / (double)numFrames;

                        // BeginInvoke posts without waiting, so slow UI painting does not stretch
                        // the loop's timing.
                        BeginInvoke(new DoubleDelegate(SetOpacity), opacity);

                        Thread.Sleep(frameDelay);
                    }
                }
                
                // Posted after the last opacity step, so it runs after all of them in queue order.
                BeginInvoke(new MethodInvoker(CloseForm));
            }
            catch (Exception ex) {
                // A ThreadAbortException is ignored. Any other exception is reported through
                // Game.DumpException.
                if (ex.GetType() != typeof(ThreadAbortException))
                    Game.DumpException(ex, false, true);
            }
        }

        void ToggleVideoWindows() {
            if(_videoWindowFrom != null)
                _videoWindowFrom.Visible = false;

            if (_videoWindowTo != null)
                _videoWindowTo.Visible = true;

            if (_showBottomBarDelegate == null)
                return;

            // Posted rather than run at once. It asks for the editor bar when _showEditor is set
            // and the control bar otherwise, with false as the second argument.
            BeginInvoke(_showBottomBarDelegate, _showEditor ? BottomBar.Editor : BottomBar.ControlBar, false);
        }

        void SetOpacity(double opacity) {
            // Values outside 0 to 1 are ignored.
            if (opacity < 0 || opacity > 1.0f)
                return;

            Opacity = opacity;
        }

        void CloseForm() {
            // Dispose follows Close so the form's resources are released as soon as the fade ends.
            Close();

            Dispose();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null))
                components.Dispose();

            base.Dispose(disposing);
        }
        #endregion FORM EVENTS

        #region DESIGNER METHODS
        /// <summary>
        /// Settings that shape the overlay: no border and no taskbar entry, a manual start position
        /// so the constructor's Location is used, and topmost so it stays above the windows it
        /// covers. BackgroundImageLayout None draws the snapshot unscaled at the top left.
        /// </summary>
        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // PreviewFadeForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "PreviewFadeForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.TopMost = true;
            this.ResumeLayout(false);

        }
        #endregion DESIGNER METHODS
    }
}
