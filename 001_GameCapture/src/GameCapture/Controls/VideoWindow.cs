/*
 * Base video control that fills its parent and relays three events from its VideoPanel to
 * delegates that derived classes assign. The VideoPanel setter subscribes to a panel's update,
 * redraw and display-mode events; each handler forwards to its delegate only while this control
 * and the panel are visible and the delegate is set, and otherwise drops the event. When the
 * control becomes visible it pushes the panel's window handle through the same update path.
 */
using System;
using System.Windows.Forms;

using Obvoto.BaseClasses;
using Obvoto.BaseClasses.Localization;
using Obvoto.BaseClasses.UI;
using Obvoto.VideoCapture;

namespace GameCapture.Controls
{
    public class VideoWindow : UserControl    
    {
        #region Public Instance Properties
        
        /// <summary>
        /// Setting the same panel again does nothing, so its handlers are not subscribed twice.
        /// </summary>
        public virtual VideoPanel VideoPanel
        {
            get
            {
                return this.videoPanelBase;
            }
            set
            {
                // Each new non-null panel is hooked up, but handlers on a replaced panel stay attached.
                if (value != this.videoPanelBase)
                {
                    this.videoPanelBase = value;   
                    if (this.videoPanelBase != null)
                    {
                        this.videoPanelBase.OnUpdateVideoWindow += new IntPtrDelegate(this.videoPanel_OnUpdateVideoWindow);
                        this.videoPanelBase.OnRedrawVideoWindow += new MethodInvoker(this.videoPanel_OnRedrawVideoWindow);
                        this.videoPanelBase.OnDisplayModeChanged += new MethodInvoker(this.videoPanel_OnDisplayModeChanged);
                    }
                }
            } 
        }
        
        /// <summary>
        /// Virtual so a derived window can expose a different control; the base returns the video
        /// panel.
        /// </summary>
        public virtual Control VisiblePanel
        {
            get
            {
                return this.VideoPanel;
            }
        }
        
        public virtual VideoWindowType Type
        {
            get;
            set;
        }
        public virtual VideoWindowMode Mode
        {
            get;
            set;
        }
        public virtual VideoCapture_AspectRatio AspectRatio
        {
            get
            {
                return aspectRatio;
            }
            set
            {
                aspectRatio = value;
            }
        }
        #endregion
        
        #region Protected Instance Fields
        
        protected VideoPanel                videoPanelBase = null;
        /// <summary>
        /// Left null here; a null delegate makes the matching handler drop its event.
        /// </summary>
        protected IntPtrDelegate            UpdateWindowDelegate = null;
        protected VoidDelegate              RedrawWindowDelegate = null;
        protected VoidDelegate              DisplayModeChangedDelegate = null;
        /// <summary>
        /// Defaults to 16:9 until a caller sets another ratio.
        /// </summary>
        protected VideoCapture_AspectRatio  aspectRatio = VideoCapture_AspectRatio.Format_16_9;
        
        #endregion
        
        #region Constructor
        public VideoWindow()
        {
            if (Loc.IsRightToLeftText)
            {
                this.RightToLeft = RightToLeft.Yes;
            }
            
            // Both start as Invalid until a caller assigns real values.
            this.Type = VideoWindowType.Invalid;
            this.Mode = VideoWindowMode.Invalid;
            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            // Fills the parent container.
            this.Dock = DockStyle.Fill; 
        }
        #endregion

        #region Protected Instance Methods

        /// <summary>
        /// Becoming visible replays the update path with the panel's current handle, since updates
        /// raised while hidden were dropped.
        /// </summary>
        protected override void OnVisibleChanged( EventArgs e)
        {
            base.OnVisibleChanged(e);
        
            if ((this.VideoPanel != null) && this.Visible)
            {                        
                IntPtr hWnd = IntPtr.Zero;
                try
                {
                    // Reading Handle can create the native window; a failure is dumped and leaves
                    // hWnd at zero, which skips the update.
                    hWnd = this.VideoPanel.Handle;
                }
                catch (Exception exc)
                {
                    Game.DumpException(exc, false, true);
                }
                
                if (hWnd != IntPtr.Zero)
                {
                    videoPanel_OnUpdateVideoWindow(hWnd);
                }
            }
            
        }
        #endregion

        #region Private Instance Methods

        /// <summary>
        /// Forwards the panel's window handle only when this control, the panel and the delegate
        /// are all available; the guards are checked in order and any miss returns silently.
        /// </summary>
        private void videoPanel_OnUpdateVideoWindow(IntPtr windowHandle)
        {
            if (!this.Visible)
            {
                return;
            }
            
            if (this.VideoPanel == null)
            {
                return;
            }
            
            if (!this.VideoPanel.Visible)
            {
                return;
            }
            
            if (this.UpdateWindowDelegate == null)
            {
              
                return;
            }
            
            this.UpdateWindowDelegate(windowHandle);
      
        }

        /// <summary>
        /// Same guards as the update handler; a redraw request arriving while hidden is lost, not
        /// queued.
        /// </summary>
        private void videoPanel_OnRedrawVideoWindow()
        {
            if (!this.Visible)
            {
                return;
            }
        
            if (this.VideoPanel == null)
            {
                return;
            }
            
            if (!this.VideoPanel.Visible)
            {
                return;
            }
            
            if (this.RedrawWindowDelegate == null)
            {
                return;
            }
            
            this.RedrawWindowDelegate();
            
        }

        /// <summary>
        /// Same guards again; display-mode changes reach DisplayModeChangedDelegate only while
        /// everything is visible.
        /// </summary>
        private void videoPanel_OnDisplayModeChanged()
        {
            if (!this.Visible)
            {
                return;
            }
            
            if (this.VideoPanel == null)
            {
                return;
            }
            
            if (!this.VideoPanel.Visible)
            {
                return;
            }
            
            if (this.DisplayModeChangedDelegate == null)
            {
              
                return;
            }
            
            this.DisplayModeChangedDelegate();
        }
        #endregion
    } 

}
