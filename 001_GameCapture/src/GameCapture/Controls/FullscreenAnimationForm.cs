/*
 * Hosts a WPF animation control inside a borderless, taskbar-less WinForms window that covers the
 * main window's screen and animates a snapshot of the video between full-form size and the video's
 * on-screen size. Callers run UpdateControls first, which stores the video size, the title bar,
 * sidebar and bottom bar, and the show-controls callback, and hands the WPF control a snapshot of
 * the video. Animate then renders those surrounding controls into bitmaps, shows the form and
 * starts the WPF animation. When the WPF control reports completion, the form hides itself and
 * raises AnimationCompleted; a double-click toggles the main window's maximize state and hides it.
 */
using GameCapture.Controls.WPF;
using GameCapture.GameCaptureUI;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using System.Windows.Input;

using Obvoto.BaseClasses;
using Obvoto.BaseClasses.UI;
using Obvoto.VideoCapture;

namespace GameCapture.Controls
{
    public class FullscreenAnimationForm : System.Windows.Forms.Form
    {
        #region Constructor and Destructor

        public FullscreenAnimationForm()
        {
            // Double buffering with all painting done in WM_PAINT keeps the full-screen black
            // backdrop from flickering while the form is shown and refreshed before an animation.
            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);       
            
            // This must run before the two subscriptions below, because wpfUserControl is only
            // created inside InitializeComponent and is null until then.
            InitializeComponent();
                           
            this.wpfUserControl.AnimationCompleted += this.wpfUserControl_AnimationCompleted;
            this.wpfUserControl.MouseDoubleClick += this.wpfUserControl_MouseDoubleClick; 
        }

        #endregion

        #region Methods

        /// <summary>
        /// Hides the form before raising AnimationCompleted, so subscribers already see it hidden
        /// when they react.
        /// </summary>
        private void wpfUserControl_AnimationCompleted(object sender, EventArgs e)
        {   
            this.Hide();            
                    
            if (this.AnimationCompleted != null)
            {
                this.AnimationCompleted(this, new EventArgs());
            }
        }
        
        /// <summary>
        /// A double-click during the animation toggles the main form's maximize state when a main
        /// form exists, and hides this form either way; AnimationCompleted is not raised on this
        /// path.
        /// </summary>
        private void wpfUserControl_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {   
            if (Game.UiManager?.MainForm != null)
            {
                Game.UiManager.MainForm.ToggleMaximize();
            }       
      
            this.Hide();            
        }
        
        /// <summary>
        /// Stores everything Animate and UpdateBitmaps need later and gives the WPF control a video
        /// snapshot; call it before Animate, or videoSize stays empty and the animation runs to or
        /// from 0x0. Exceptions are traced and swallowed, so TraceOut is always reached.
        /// </summary>
        public void UpdateControls(AdvancedVideoWindow videoWindow, Size videoSize, GameCaptureSidebarBase sidebar, IDrawableControl bottomBar, BoolDelegate showControlsDelegate, Obvoto.BaseClasses.UI.AdvancedTableLayoutPanel titlebar)
        {
            Game.VideoCaptureApi.TraceIn(this.Name, "UpdateControls");
        
            try
            {   
                if (Game.UiManager?.MainForm != null)
                {
                    Game.VideoCaptureApi.TraceLine(System.Diagnostics.TraceLevel.Info, "Position the window for fullscreen animation.");
                    
                    // The form takes the full bounds of whichever monitor holds the main window,
                    // so the animation covers that whole screen.
                    Screen screen = Screen.FromHandle(Game.UiManager.MainForm.Handle);
                    if (screen != null) this.Bounds = screen.Bounds;
                }

                Game.VideoCaptureApi.TraceLine(System.Diagnostics.TraceLevel.Info, "Update fields.");

                this.videoSize          = videoSize;
                this.showControlsDelegate = showControlsDelegate;
                this.videoWindow        = videoWindow; 
                this.titlebar           = titlebar;
                this.sidebar            = sidebar;
                this.bottomBar          = bottomBar;
                
                if (videoWindow != null)
                {                
                    Game.VideoCaptureApi.TraceLine(System.Diagnostics.TraceLevel.Info, "Set video image for fullscreen animation.");
                    
                    Bitmap bitmap = null;
                    // DrawToBitmapEx fills the bitmap through the ref argument; if it leaves it
                    // null, the WPF control keeps its previous video image and size.
                    videoWindow.DrawToBitmapEx(ref bitmap, true);
                    
                    if (bitmap != null)
                    {
                        this.wpfUserControl.SetVideoImage(bitmap);
                        // The bitmap is disposed as soon as SetVideoImage returns, so it is valid
                        // only during that call.
                        bitmap.Dispose();
                    
                        this.wpfUserControl.SetVideoSize(videoWindow.Width, videoWindow.Height);       
                        this.wpfUserControl.Refresh();
                    }
                }
            }
            catch (Exception e)
            {
                Game.VideoCaptureApi.TraceLine(System.Diagnostics.TraceLevel.Error, "Caught an exception: " + e.Message);
            }
            
            Game.VideoCaptureApi.TraceOut(this.Name, "UpdateControls");
        }
        
        /// <summary>
        /// Picks start and end sizes from the direction: with a 1920x1080 form and a 1280x720
        /// videoSize, show=true runs 1920x1080 to 1280x720, and show=false runs 1280x720 to
        /// 1920x1080.
        /// </summary>
        public void Animate(int fadeDurationMs, bool show)
        {
            int videoStartWidth;
            int videoStartHeight;
            int videoEndWidth;
            int videoEndHeight;

            if (show)
            { 
                videoStartWidth  = this.Width;
                videoStartHeight = this.Height;
                videoEndWidth    = this.videoSize.Width; 
                videoEndHeight   = this.videoSize.Height;             
            }
            else
            {
                videoStartWidth  = this.videoSize.Width; 
                videoStartHeight = this.videoSize.Height;
                videoEndWidth    = this.Width;
                videoEndHeight   = this.Height;
            }
            
            // When hiding, the surrounding controls are captured before
            // showControlsDelegate(false) runs, so the images reflect them as they were before the
            // callback.
            if (!show)
            {
                this.UpdateBitmaps();
            }

            // Show fullscreen control
            this.Show();        // Needed since we opt to update the bitmaps AFTER the first Show() call to force a redraw of the fullscreen control prior to the animation.
            this.Refresh();

            // The callback receives the same flag as Animate and is skipped when UpdateControls
            // stored null.
            if (this.showControlsDelegate != null)
            {
                this.showControlsDelegate(show);
            }
            
            // Update bitmaps
            if (show)
            {
                // When showing, the capture happens only after showControlsDelegate(true), so the
                // images reflect the controls as they are after the callback.
                this.UpdateBitmaps();
            }
            
            // Begin animation
            this.wpfUserControl.StartAnimation(
                    videoStartWidth,
                    videoStartHeight,
                    videoEndWidth,
                    videoEndHeight,
                    fadeDurationMs);
        }
        
        /// <summary>
        /// Renders the title bar, sidebar and bottom bar into fresh bitmaps and hands each to the
        /// WPF control; a null control clears that image instead. A failed render is dumped and
        /// that image is left unchanged.
        /// </summary>
        private void UpdateBitmaps()
        {
            if (this.titlebar != null)
            {
                Bitmap bitmap = new Bitmap(this.titlebar.Width, this.titlebar.Height);
                try
                {
                    this.titlebar.DrawToBitmap(bitmap, this.titlebar.ClientRectangle);
                    this.wpfUserControl.SetHeaderImage(bitmap);
                }
                catch (Exception e)
                {
                    Game.DumpException(e, false, true);
                }

                // Disposed on both the success and the failure path, once the WPF control has been
                // given the image or the render has failed.
                bitmap.Dispose();
            }
            else
            {
                this.wpfUserControl.SetHeaderImage(null);
            }
            
            if (this.sidebar != null)
            {
                Bitmap bitmap = new Bitmap(this.sidebar.Width, this.sidebar.Height);
                try
                {
                    this.sidebar.DrawToBitmap(bitmap, this.sidebar.ClientRectangle);
                    this.wpfUserControl.SetSidebarImage(bitmap);
                }
                catch (Exception e)
                {
                    Game.DumpException(e, false, true);
                }
                
                bitmap.Dispose();
            }
            else
            {
                this.wpfUserControl.SetSidebarImage(null);
            }
            
            if (this.bottomBar != null)
            {
                Bitmap bitmap = new Bitmap(this.bottomBar.Width, this.bottomBar.Height);
                try
                {
                    // The bottom bar is only known through IDrawableControl, so it renders through
                    // that interface's DrawControlToBitmap rather than Control.DrawToBitmap.
                    this.bottomBar.DrawControlToBitmap(bitmap); 
                    this.wpfUserControl.SetBottomBarImage(bitmap);
                }
                catch (Exception e)
                {
                    Game.DumpException(e, false, true);
                }
                
                bitmap.Dispose();
            }
            else
            {
                this.wpfUserControl.SetBottomBarImage(null);
            }
            
            if (this.wpfUserControl != null)
            {
                this.wpfUserControl.Refresh();
            }
        }
        #endregion
        
        #region Events

        /// <summary>
        /// Raised once per animation that the WPF control reports as completed, after the form has
        /// been hidden.
        /// </summary>
        public event EventHandler AnimationCompleted;

        #endregion
        
        #region Private Instance Fields
        
        private AdvancedVideoWindow                 videoWindow = null;
        private AdvancedTableLayoutPanel            titlebar = null;
        private Controls.WPF.FullscreenAnimation    wpfUserControl = null;
        private GameCaptureSidebarBase              sidebar = null;
        private IDrawableControl                    bottomBar = null;
        
        private BoolDelegate                        showControlsDelegate = null;
        
        /// <summary>
        /// Remains empty until UpdateControls stores a size.
        /// </summary>
        private Size                                videoSize = Size.Empty;
        #endregion
        
        #region IDisposable Implementation

        protected override void Dispose( bool disposing )
        {
            if ( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
        #endregion

        #region Windows Forms Designer Support Code

        /// <summary>
        /// The 1280x720 client size applies only until UpdateControls sets Bounds to the screen;
        /// Manual start position lets those bounds take effect.
        /// </summary>
        private void InitializeComponent()
        {
            this.elementHost = new ElementHost();
            this.wpfUserControl = new Controls.WPF.FullscreenAnimation();
            this.SuspendLayout();
             // 
             // elementHost
             // 
            this.elementHost.Dock = DockStyle.Fill;
            this.elementHost.Location = new Point(0, 0);
            this.elementHost.Margin = new Padding(0);
            this.elementHost.Name = "elementHost";
            this.elementHost.Size = new Size(1280, 720);
            this.elementHost.TabIndex = 0;
            this.elementHost.Child = this.wpfUserControl;
            // 
            // FullscreenAnimation
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.Black;
            this.BackgroundImageLayout = ImageLayout.None;
            this.ClientSize = new Size(1280, 720);
            this.Controls.Add(this.elementHost);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "FullscreenAnimation";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.ResumeLayout(false);
        }
        
        private ElementHost                         elementHost;
        private IContainer components = null;
        
        #endregion
    }
}
