/*
 * Displays a capture or playback video inside a letterboxed 3×3 table layout, or, when no video is
 * shown, an info panel or a custom wait image explaining the current state in localized text.
 * Changing Mode rebuilds the info content through UpdateStrings. Changing Type rebinds the base
 * class's update, redraw and display-mode delegates to the preview, player or webcam API calls.
 * Changes to AspectRatio or size recompute the border percentages. Snapshots are requested from
 * the capture API and come back through the snapshot events into flags and a bitmap shared by
 * DrawToBitmapEx and Api_GetSnapshot. Two background workers fade the Instant Gameview and master
 * copy windows in and out by posting to the UI thread.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;

using Obvoto.BaseClasses;
using Obvoto.BaseClasses.Localization;
using Obvoto.BaseClasses.UI;
using Obvoto.VideoCapture;


namespace GameCapture.Controls
{
    /// <summary>
    /// Derives from VideoWindow and hands it the video panel; the base's Mode, Type and AspectRatio
    /// are overridden only to react when they actually change.
    /// </summary>
    public class AdvancedVideoWindow : VideoWindow
    {
        #region Properties

        /// <summary>
        /// Returns the video panel only in VideoPreview mode; every other mode reports the info
        /// panel, even when the custom wait picture is what is actually showing instead of it.
        /// </summary>
        public override Control VisiblePanel
        {
            get
            {
                return (VideoWindowMode.VideoPreview == Mode) ? (Control)m_videoPanel : (Control)m_infoPanel;
            }
        }

        public override VideoWindowMode Mode
        {
            get
            {
                return base.Mode;
            }
            set
            {
                // The equality check means assigning the same mode again does not rebuild the info
                // text; other changes such as a new device input need a direct UpdateStrings call.
                if (base.Mode != value)
                {
                    base.Mode = value;

                    UpdateStrings();
                }
            }
        }

        public override VideoWindowType Type
        {
            get
            {
                return base.Type;
            }
            set
            {
                // Rebinding happens only on an actual change, so the delegates stay as they are
                // until Type moves to another value.
                if (base.Type != value)
                {
                    base.Type = value;

                    UpdateDelegates();
                }
            }
        }

        public override VideoCapture_AspectRatio AspectRatio
        {
            get
            {
                return base.AspectRatio;
            }
            set
            {
                // Invalid is ignored and the panel keeps its last ratio; a real new value is
                // stored in the base and immediately turns into new border percentages.
                if (value != VideoCapture_AspectRatio.Invalid)
                {
                    if (base.AspectRatio != value)
                    {
                        base.AspectRatio = value;

                        SetVideoPanelAspectRatio(base.AspectRatio);
                    }
                }
            }
        }

        public string InputFormatString
        {
            get
            {
                return m_inputFormatString;
            }
            set
            {
                if (m_inputFormatString != value)
                {
                    m_inputFormatString = value;

                    // Only UnsupportedFormat mode refreshes immediately; in other modes the new
                    // value appears at the next UpdateStrings call.
                    if (Mode == VideoWindowMode.UnsupportedFormat)
                    {
                        UpdateStrings();
                    }
                }
            }
        }

        /// <summary>
        /// Assigned from outside; ShowOverlayIndicators calls into it without a null check, so it
        /// must be set before indicators are shown or hidden.
        /// </summary>
        public OnAirRecordingIndicatorWindow RecordingAndOnAirIndicator
        {
            get { return m_recordingAndOnAirIndicator; }
            set { m_recordingAndOnAirIndicator = value; }
        }

        public InstantGameviewWindow InstantGameviewWindow
        {
            get { return m_instantGameviewWindow; }
            set	{ m_instantGameviewWindow = value; }
        }

        public MasterCopyWindow MasterCopyWindow
        {
            get { return m_masterCopyWindow; }
            set { m_masterCopyWindow = value; }
        }

        /// <summary>
        /// Read-only; the overlay is created and placed in InitializeComponent.
        /// </summary>
        public StatisticsOverlay StatisticsOverlay
        {
            get { return m_statisticsOverlay; }
        }

        #endregion

        #region Members

        /// <summary>
        /// Dock style captured on Load; ForceRedraw temporarily sets Dock to None to allow a size
        /// change and restores this value afterwards.
        /// </summary>
        private DockStyle m_origDock;
        private Obvoto.BaseClasses.UI.AdvancedTableLayoutPanel m_tableLayoutPanelPreview;
        private System.Windows.Forms.Panel m_bottomPanel;
        private System.Windows.Forms.Panel m_topPanel;
        private InfoWindow m_infoPanel;
        private System.Windows.Forms.Panel m_leftPanel;
        private System.Windows.Forms.Panel m_rightPanel;
        private Obvoto.BaseClasses.UI.VideoPanel m_videoPanel;
        private System.Windows.Forms.PictureBox m_waitScreenPictureBox;
        private StatisticsOverlay m_statisticsOverlay;

        /// <summary>
        /// Snapshot handshake between DrawToBitmapEx and Api_GetSnapshot: true only while a request
        /// is waiting, so frames delivered outside that window are dropped.
        /// </summary>
        private Boolean m_isGettingSnapshot = false;
        /// <summary>
        /// Set by Api_GetSnapshot when a frame arrives; DrawToBitmapEx polls it to end its wait
        /// early.
        /// </summary>
        private Boolean m_gotSnapshot = false;
        /// <summary>
        /// Frame delivered by the capture API; DrawToBitmapEx either hands it to the caller or
        /// draws it into the composite and disposes it.
        /// </summary>
        private Bitmap m_snapshot = null;
        private string m_inputFormatString = "";
        private OnAirRecordingIndicatorWindow m_recordingAndOnAirIndicator = null;
        /// <summary>
        /// Read once from settings in the constructor; only the forceOff value is checked, in
        /// ShowOverlayIndicators.
        /// </summary>
        private OverlayDisplayMode m_overlayDisplayMode = OverlayDisplayMode.fullscreenWithoutSidebar;
        private InstantGameviewWindow m_instantGameviewWindow = null;
        private MasterCopyWindow m_masterCopyWindow = null;
        private BackgroundWorker m_instantGameviewBackgroundWorker = null;
        private BackgroundWorker m_masterCopyBackgroundWorker = null;
        /// <summary>
        /// Image loaded from the wait-screen file if present; when set, it replaces the info panel
        /// in every non-preview mode and is the last fallback in DrawToBitmapEx.
        /// </summary>
        private Image m_alternativeWaitScreen = null;
        /// <summary>
        /// Last ratio actually applied to the table; starts Invalid, which SetVideoPanelAspectRatio
        /// ignores, and is reapplied once on the table's first visible resize.
        /// </summary>
        private VideoCapture_AspectRatio m_resizeAspectRatio = VideoCapture_AspectRatio.Invalid;
        /// <summary>
        /// Becomes true only after the one-pixel resize workaround has actually run.
        /// </summary>
        private Boolean m_handledVisibleChanged = false;
        /// <summary>
        /// Cleared after the first visible resize of the table, so that reapplication happens only
        /// once.
        /// </summary>
        private Boolean m_resizePreview = true;
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region Methods


        public OverlayDisplayMode OverlayDisplayMode { get => m_overlayDisplayMode; }
        public bool HasAlternativeWaitScreen { get => m_alternativeWaitScreen != null; }

        /// <summary>
        /// InitializeComponent must come first: the video panel handed to the base and the table
        /// layout used by the AspectRatio setter are created there.
        /// </summary>
        public AdvancedVideoWindow()
        {
            InitializeComponent();

            base.VideoPanel = m_videoPanel;

            // Goes through the overridden setter, so if the ratio differs from the base value the
            // border rows and columns are computed now and 16:9 becomes the stored resize ratio.
            AspectRatio = VideoCapture_AspectRatio.Format_16_9;

            // Clears the designer placeholder texts until UpdateStrings fills in real ones.
            m_infoPanel.Title = "";
            m_infoPanel.Description = "";

            if (Game.Settings != null)
                m_overlayDisplayMode = Game.Settings.FullscreenStateOverlayDisplayMode;

            // A missing file leaves m_alternativeWaitScreen null, so the info panel stays in use.
            if (System.IO.File.Exists(GameCaptureGlobals.IMAGE_WAIT_SCREEN))
            {
                m_alternativeWaitScreen = Image.FromFile(GameCaptureGlobals.IMAGE_WAIT_SCREEN);
                if (m_alternativeWaitScreen != null)
                    m_waitScreenPictureBox.Image = m_alternativeWaitScreen;
            }

            // Setup booth background workers
            m_instantGameviewBackgroundWorker = new BackgroundWorker();
            // Each worker runs one fade-in, wait and fade-out cycle per RunWorkerAsync call.
            m_instantGameviewBackgroundWorker.DoWork += new DoWorkEventHandler(ShowInstantGameviewBackgroundWorker);

            m_masterCopyBackgroundWorker = new BackgroundWorker();
            m_masterCopyBackgroundWorker.DoWork += new DoWorkEventHandler(ShowMasterCopyBackgroundWorker);
        }


        /// <summary>
        /// Localizes the child controls and subscribes both snapshot events to one handler;
        /// OnHandleDestroyed removes the same subscriptions.
        /// </summary>
        private void VideoWindow_Load(object sender, EventArgs e)
        {
            this.SuspendLayout();

            Loc.LocalizeControls(this);

            if (Game.VideoCaptureApi != null)
            {
                Game.VideoCaptureApi.PreviewGetSnapshot += new BitmapDelegate(this.Api_GetSnapshot);
                Game.VideoCaptureApi.PlayerGetSnapshot += new BitmapDelegate(this.Api_GetSnapshot);
            }

            m_videoPanel.BorderStyle = BorderStyle.None;

            m_origDock = this.Dock;

            this.ResumeLayout(false);
        }


        /// <summary>
        /// Stops both workers and detaches from the capture API events before the base destroys the
        /// handle.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            if (m_instantGameviewBackgroundWorker != null)
            {
                // Any exception from cancelling or disposing is swallowed, so the second worker
                // and the event removal below are still handled.
                try
                {
                    if (m_instantGameviewBackgroundWorker.IsBusy)
                        m_instantGameviewBackgroundWorker.CancelAsync();
                    m_instantGameviewBackgroundWorker.Dispose();
                    m_instantGameviewBackgroundWorker = null;
                }
                catch { }
            }

            if (m_masterCopyBackgroundWorker != null)
            {
                try
                {
                    if (m_masterCopyBackgroundWorker.IsBusy)
                        m_masterCopyBackgroundWorker.CancelAsync();
                    m_masterCopyBackgroundWorker.Dispose();
                    m_masterCopyBackgroundWorker = null;
                }
                catch { }
            }

            if (Game.VideoCaptureApi != null)
            {
                // Removing a new delegate for the same target and method detaches the one added in
                // VideoWindow_Load, because delegates compare by target and method.
                Game.VideoCaptureApi.PreviewGetSnapshot -= new BitmapDelegate(this.Api_GetSnapshot);
                Game.VideoCaptureApi.PlayerGetSnapshot -= new BitmapDelegate(this.Api_GetSnapshot);
            }

            base.OnHandleDestroyed(e);
        }


        /// <summary>
        /// Every resize of the control recomputes the letterbox borders for the current ratio.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            SetVideoPanelAspectRatio(AspectRatio);
        }


        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);

            // Each time the control becomes visible with its video panel present, a redraw is
            // forced on any Windows version, since both flags are passed as true.
            if (Visible)
            {
                if (m_videoPanel != null)
                {
                    ForceRedraw(true, true);
                }
            }
        }



        /// <summary>
        /// Produces a picture of what the window currently shows. With the video panel visible it
        /// requests a frame from the capture API and waits for it; with videoOnly the frame itself
        /// becomes the result, otherwise it is painted over a rendering of the whole control.
        /// Otherwise it renders the info panel or copies the custom wait image; when none of these
        /// applies, the caller's bitmap is left as it was.
        /// </summary>
        public void DrawToBitmapEx(ref Bitmap bitmap, Boolean videoOnly)
        {
            if (m_videoPanel != null && m_videoPanel.Visible == true)
            {
                try
                {
                    if (!videoOnly)
                    {
                        // Renders the whole control first so the video frame can later be painted
                        // over the video panel's area of this bitmap.
                        bitmap = new Bitmap(this.Width, this.Height);
                        this.DrawToBitmap(bitmap, this.ClientRectangle);
                    }
                }
                catch (Exception ex)
                {
                    Game.VideoCaptureApi.TraceLine(TraceLevel.Error, "DrawToBitmapEx failed: " + ex.Message);
                }

                // Arms the handshake before the request, so a frame delivered synchronously by the
                // call below is still accepted.
                m_snapshot = null;
                m_isGettingSnapshot = true;
                m_gotSnapshot = false;
                switch (Type)
                {
                    case VideoWindowType.Device:
                        Game.VideoCaptureApi.Preview_GetSnapshot(true, true);
                        break;

                    case VideoWindowType.FilePlayer:
                        Game.VideoCaptureApi.Player_GetSnapshot(true);
                        break;

                    // No request is sent for a webcam, so the loop below runs until a frame
                    // arrives from either snapshot event or the 500 ms pass.
                    case VideoWindowType.Webcam:
                        break;

                    // Any other type returns here without waiting.
                    default:
                        return;
                }


                // Wait for max 500msec for snapshot
                for (int i = 0; i < 100; i++)
                {
                    // 100 polls of 5 ms give the 500 ms ceiling; the loop ends as soon as
                    // Api_GetSnapshot sets m_gotSnapshot.
                    System.Threading.Thread.Sleep(5);
                    if (m_gotSnapshot)
                        break;
                }

                // Disarms the handshake so a frame arriving after the timeout is ignored by
                // Api_GetSnapshot.
                m_isGettingSnapshot = false;
                m_gotSnapshot = true;

                if (m_snapshot != null)
                {
                    if (videoOnly)
                    {
                        // The caller receives the delivered frame object itself; it is not
                        // disposed here.
                        bitmap = m_snapshot;
                    }
                    else
                    {
                        try
                        {
                            Graphics gfx = Graphics.FromImage(bitmap);
                            // The video panel's bounds are relative to the table layout, which
                            // fills this control from (0,0) without margins, so the rectangle also
                            // matches the control bitmap's coordinates; the frame is scaled into
                            // it.
                            gfx.DrawImage(m_snapshot, m_videoPanel.Bounds);
                            gfx.Dispose();

                            // The frame has been copied into the composite at this point, so it is
                            // released.
                            m_snapshot.Dispose();
                            m_snapshot = null;
                        }
                        catch (Exception ex)
                        {
                            Game.VideoCaptureApi.TraceLine(TraceLevel.Error, "DrawToBitmapEx failed: " + ex.Message);
                        }
                    }
                }
            }
            else if (m_infoPanel != null && m_infoPanel.Visible == true)
            {
                try
                {
                    bitmap = new Bitmap(m_infoPanel.Width, m_infoPanel.Height);
                    m_infoPanel.DrawToBitmap(bitmap, m_infoPanel.ClientRectangle);
                }
                catch (Exception ex)
                {
                    Game.VideoCaptureApi.TraceLine(TraceLevel.Error, "DrawToBitmapEx failed: " + ex.Message);
                }
            }
            else if (m_alternativeWaitScreen != null)
            {
                // A copy of the wait image, so the caller can dispose the result without touching
                // the image shown in the picture box.
                bitmap = new Bitmap(m_alternativeWaitScreen);
            }
        }


        /// <summary>
        /// Handler for both snapshot events. It drops frames when no request is pending and ignores
        /// null bitmaps, so a null callback does not end the wait; clearing m_isGettingSnapshot
        /// before storing means only the first frame of a request is kept.
        /// </summary>
        private void Api_GetSnapshot(Bitmap bitmap)
        {
            if (!m_isGettingSnapshot)
                return;

            if (bitmap == null)
                return;

            m_isGettingSnapshot = false;

            m_snapshot = bitmap;
            m_gotSnapshot = true;
        }


        /// <summary>
        /// Wired to every child panel and the info panel, so a double-click anywhere in the window
        /// toggles the main form's maximized state.
        /// </summary>
        private void preview_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (Game.UiManager?.MainForm != null)
            {
                Game.UiManager.MainForm.ToggleMaximize();
            }
        }


        private void videoPanelPreview_VisibleChanged(object sender, EventArgs e)
        {
            // The flag is set only after the resize trick has run, so while any inner condition
            // fails (another window, panel not created or hidden, older Windows) the check is
            // retried on the next visibility change.
            if (!m_handledVisibleChanged)
            {
                // HACK
                // Under this conditions a Windows 8.1 bug appears which leads to non-working controls.
                // When resizing the window gets redrawed again and the issue is fixed.
                // We create a redraw problem (increase windows height by 1px) and fix it directly again.
                // This can negatively impact performance so we only do it once!
                if (Game.UiManager?.MainForm != null)
                {
                    // Only the window that the UI manager holds as its edit video window gets the
                    // workaround.
                    if (Game.UiManager.VideoWindowEdit == this)
                    {
                        if (m_videoPanel != null)
                        {
                            if (m_videoPanel.Created)
                            {
                                if (m_videoPanel.Visible)
                                {
                                    if (SystemInfo.IsWindows8_1OrHigher())
                                    {
                                        // Grows the main form by one pixel in height and restores
                                        // the saved size right away.
                                        Size size = Game.UiManager.MainForm.Size;
                                        Game.UiManager.MainForm.Size = Size.Add(size, new Size(0, 1));
                                        Game.UiManager.MainForm.Size = size;

                                        m_handledVisibleChanged = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Switches the main form to the Capture tab and shows the capture sidebar.
        /// </summary>
        private void infoPanel_CaptureClicked(object sender, EventArgs e)
        {
            if (Game.UiManager?.MainForm != null)
            {
                Game.UiManager.MainForm.SetActiveTabButton(GameCapturePage.Capture, true);

                Game.UiManager.MainForm.SetSidebar(Game.UiManager.SidebarCapture);
            }
        }


        private void infoPanel_DeviceSettingsClicked(object sender, EventArgs e)
        {
            if (Game.UiManager?.SidebarCapture != null)
            {
                // Exact comparison: only Ctrl on its own requests a reset to defaults; Ctrl
                // together with Shift or Alt opens the settings normally.
                Boolean resetToDefault = (ModifierKeys == Keys.Control);
                Game.UiManager.SidebarCapture.OpenDeviceSettings(resetToDefault);
            }
        }


        private void infoPanel_GlobalSettingsClicked(object sender, EventArgs e)
        {
            if (Game.UiManager?.MainForm != null)
            {
                Game.UiManager.MainForm.OpenGlobalSettings();
            }
        }


        private void infoPanel_ResumePreviewClicked(object sender, EventArgs e)
        {
            if (Game.UiManager?.ControlBar != null)
            {
                Game.UiManager.ControlBar.DisablePreview(false, false);
            }
        }


        /// <summary>
        /// Opens the help link for the current UI language.
        /// </summary>
        private void infoPanel_LinkTextClicked(object sender, EventArgs e)
        {
            GameCaptureGlobals.OpenHelpUrl(HelpLinkType.Download4KCaptureUtility, Loc.GetLanguageCode());
        }


        /// <summary>
        /// Applies the stored ratio once, on the first size change seen while the table is created
        /// and visible; after that m_resizePreview stays false and only OnSizeChanged and the
        /// AspectRatio setter adjust the borders.
        /// </summary>
        private void tableLayoutPanelPreview_SizeChanged(object sender, EventArgs e)
        {
            if (m_resizePreview)
            {
                if (m_tableLayoutPanelPreview != null)
                {
                    if (m_tableLayoutPanelPreview.Created)
                    {
                        if (m_tableLayoutPanelPreview.Visible)
                        {
                            SetVideoPanelAspectRatio(m_resizeAspectRatio);

                            m_resizePreview = false;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Letterboxes the video panel by setting the percentage sizes of the table's outer rows
        /// and columns. The fitted video size decides which pair gets borders, and the other pair
        /// is reset to zero. For a 2096×1883 table at 16:9 the video is 2096×1179, px =
        /// (1883−1179)/2 = 352, so the rows become about 18.69/62.62/18.69 percent and the columns
        /// 0/100/0.
        /// </summary>
        private void SetVideoPanelAspectRatio(VideoCapture_AspectRatio aspectRatio)
        {
            if (aspectRatio != VideoCapture_AspectRatio.Invalid)
            {
                // Guards the accesses to styles 0 to 2 below; with fewer rows or columns nothing
                // changes and the ratio is not recorded.
                if (m_tableLayoutPanelPreview.RowCount >= 3 && m_tableLayoutPanelPreview.ColumnCount >= 3)
                {
                    float height = 0; // percent
                    float width = 0; // percent

                    Size size = CalculateVideoSize(m_tableLayoutPanelPreview.Size, aspectRatio);
                    // A fitted height equal to the table height falls to the else branch, where
                    // the column margin is computed and the row margin stays zero.
                    if (size.Height < m_tableLayoutPanelPreview.Height)
                    {
                        // Vertical black borders
                        Int32 px = (m_tableLayoutPanelPreview.Height - size.Height) / 2;
                        height = ((float)px / (float)m_tableLayoutPanelPreview.Height) * 100;
                    }
                    else
                    {
                        // Horizontal black borders
                        Int32 px = (m_tableLayoutPanelPreview.Width - size.Width) / 2;
                        // For a 1000×400 table at 16:9 the video is 711×400, px = (1000−711)/2 =
                        // 144, giving columns of 14.4/71.2/14.4 percent and rows of 0/100/0.
                        width = ((float)px / (float)m_tableLayoutPanelPreview.Width) * 100;
                    }

                    // Update only if changed
                    if ((m_tableLayoutPanelPreview.RowStyles[0].Height != height) ||
                        (m_tableLayoutPanelPreview.ColumnStyles[0].Width != width))
                    {
                        // Layout is suspended so the row and column changes lead to a single
                        // relayout at ResumeLayout.
                        m_tableLayoutPanelPreview.SuspendLayout();

                        // Vertical black borders
                        if (m_tableLayoutPanelPreview.RowStyles[0].Height != height)
                        {
                            m_tableLayoutPanelPreview.RowStyles[0].Height = height;
                            // The middle track takes what is left, so the three percentages always
                            // add up to 100.
                            m_tableLayoutPanelPreview.RowStyles[1].Height = 100f - 2 * height;
                            m_tableLayoutPanelPreview.RowStyles[2].Height = height;
                        }

                        // Horizontal black borders
                        if (m_tableLayoutPanelPreview.ColumnStyles[0].Width != width)
                        {
                            m_tableLayoutPanelPreview.ColumnStyles[0].Width = width;
                            m_tableLayoutPanelPreview.ColumnStyles[1].Width = 100f - 2 * width;
                            m_tableLayoutPanelPreview.ColumnStyles[2].Width = width;
                        }

                        m_tableLayoutPanelPreview.ResumeLayout();
                    }

                    // Recorded even when nothing changed, so the first visible resize reapplies
                    // the latest valid ratio.
                    m_resizeAspectRatio = aspectRatio;
                }
            }
        }


        /// <summary>
        /// Fits the ratio into parentSize, first at full width and, if that is too tall, at full
        /// height. Any ratio other than 16:9 is treated as 4:3. At 4:3 with 800×800, height 800·3/4
        /// = 600 fits, so the result is 800×600.
        /// </summary>
        public Size CalculateVideoSize(Size parentSize, VideoCapture_AspectRatio aspectRatio)
        {
            double w = 4;
            double h = 3;
            if (VideoCapture_AspectRatio.Format_16_9 == aspectRatio)
            {
                w = 16;
                h = 9;
            }

            Int32 width = parentSize.Width;
            Int32 height = (Int32)((parentSize.Width * h) / w);
            if (height > parentSize.Height)
            {
                // The height-limited case takes its height from the table panel rather than from
                // parentSize; the two agree when the table's own size is passed in, as
                // SetVideoPanelAspectRatio does.
                height = m_tableLayoutPanelPreview.Height;
                width = (Int32)((m_tableLayoutPanelPreview.Height * w) / h);
            }

            return new Size(width, height);
        }


        /// <summary>
        /// Nudges the control's width by one pixel and back to trigger a video redraw. It returns
        /// at once unless the API exists, the flags match the running Windows version, and the
        /// control is visible with a handle, which BeginInvoke needs. Size is captured on the
        /// calling thread, the shrink is posted, the calling thread sleeps timeoutMsec, and then
        /// the restore is posted; the two delegates run on the UI thread in that order.
        /// </summary>
        public void ForceRedraw(Boolean forWindows8_OrHigher, Boolean forWindows7_OrLower, Int32 timeoutMsec = 500)
        {
            if (Game.VideoCaptureApi != null)
            {
                if ((forWindows8_OrHigher &&
                        SystemInfo.IsWindows8OrHigher()) ||
                    (forWindows7_OrLower &&
                        !SystemInfo.IsWindows8OrHigher()))
                {
                    if (!Visible)
                        return;

                    if (!IsHandleCreated)
                        return;

                    // Resize form by 1px 
                    Size size = Size;

                    BeginInvoke(new MethodInvoker(delegate()
                    {
                        // A docked control gets its size from the parent, so docking is turned off
                        // for the width change to take effect.
                        Dock = DockStyle.None;

                        Size newSize = new Size(size.Width - 1, size.Height);
                        // If the control already has the reduced width, one more pixel is taken so
                        // that the assignment below is a real change.
                        if (newSize == Size)
                            newSize.Width--;

                        Game.VideoCaptureApi.TraceLine(TraceLevel.Info, "ForceRedraw: .Dock='" + forWindows8_OrHigher.ToString() + "', .Dock=" + forWindows7_OrLower.ToString() + ", timeoutMsec=" + timeoutMsec + "msec");

                        Size = newSize;
                    }));

                    // Wait for a number of milliseconds
                    System.Threading.Thread.Sleep(timeoutMsec);

                    // Reset to default dock style and original size
                    BeginInvoke(new MethodInvoker(delegate()
                    {
                        // Restores the docking saved in VideoWindow_Load together with the size
                        // captured before the first post.
                        Dock = m_origDock;

                        Size = size;

                        System.Threading.Thread.Sleep(10);

                        // After a 10 ms pause the player is asked to redraw; this player call is
                        // made whatever the window Type.
                        Game.VideoCaptureApi.Player_RedrawVideoWindow();
                    }));
                }
            }
        }


        /// <summary>
        /// Rebuilds the info panel texts, buttons and device picture from the current Mode, window
        /// Type, device type and settings, then shows either the video panel or the info or wait
        /// surface. Each Mode case sets its own flags; a mode without a case, including
        /// VideoPreview, leaves texts empty and all buttons hidden.
        /// </summary>
        public void UpdateStrings()
        {
            // Prevent broken hierarchical layouts (BIDI)
            String rightToLeft = "";
            // Both markers stay empty for left-to-right languages, so the concatenations below add
            // nothing.
            String popDirectionalFormatting = "";
            if (Loc.IsRightToLeftText)
            {
                // RTL: Add Right-To-Left Mark (U+200F) and Left-To-Right Embedding (LRE) directional formatting character in front of text.
                // Put the RLM and LRE characters after IDR_GC_DEVICE_USB_INPUT_
                rightToLeft = Loc.RLM + Loc.LRE;
                // RTL: Add Pop Directional Formatting (PDF) character after the text. This directional formatting character marks the ending of a directional override stream and reverses the result of a LRE or RLE.
                popDirectionalFormatting = Loc.PDF;
            }

            // Label for the current physical video input, inserted into the cabling hints;
            // separate from m_inputFormatString, which holds the detected signal format used in
            // titles.
            String inputFormatString = "";
            switch (Game.Settings.CurrentVideoInput)
            {
                case VideoCapture_VideoInput.Component:
                    inputFormatString = Loc.GetString("IDR_GC_DEVICE_XBOX_INPUT_COMPONENT");
                    break;

                case VideoCapture_VideoInput.HDMI:
                    // Only the HDMI label is wrapped in the directional markers.
                    inputFormatString = rightToLeft + Loc.GetString("IDR_GC_DEVICE_USB_INPUT_HDMI") + popDirectionalFormatting;
                    break;

                case VideoCapture_VideoInput.Composite:
                    inputFormatString = Loc.GetString("IDR_GC_DEVICE_XBOX_INPUT_COMPOSITE");
                    break;

                case VideoCapture_VideoInput.SVideo:
                    inputFormatString = Loc.GetString("IDR_GC_DEVICE_XBOX_INPUT_SVIDEO");
                    break;

                // An unknown input shows as a question mark inside the hint texts.
                default:
                    inputFormatString = "?";
                    break;
            }

            String title = "";
            String description = "";
            String linkText = "";
            String linkArea = "";
            Boolean showCapture = false;
            Boolean showDeviceSettings = false;
            Boolean showGlobalSettings = false;
            Boolean showResumePreview = false;
            Boolean showDeviceImage = false;
            Boolean showLink = false;
            // Queried for the current device before the mode switch, because both the
            // unsupported-device branch and the UnsupportedFormat link depend on it.
            VideoCapture_DeviceType deviceType = Game.VideoCaptureApi.Device_GetType(Game.Settings.CurrentDeviceIndex);
            // An unsupported Obvoto device on a device window takes precedence over every Mode and
            // shows the update-app message with a link.
            if ((Type == VideoWindowType.Device) &&
                (deviceType == VideoCapture_DeviceType.UnsupportedObvotoDevice))
            {
                // A 256-character buffer is passed together with its capacity to receive the
                // device name.
                StringBuilder deviceName = new StringBuilder(256);
                Game.VideoCaptureApi.Device_GetName(Game.Settings.CurrentDeviceIndex, deviceName, deviceName.Capacity);

                title = Loc.GetString("IDR_GC_PLEASE_UPDATE_APP_TITLE");

                // Note: We use the device name here, since Category is not yet loaded for LWRP RAD_DEVICE_USB3_MONITOR_UNSUPPORTED
                description = String.Format(Loc.GetString("IDR_GC_PLEASE_UPDATE_APP_DESC"), deviceName.ToString(), GameCaptureGlobals.PRODUCT_NAME_LONG);
                showLink = true;
                linkText = Loc.GetString("IDR_GC_PLEASE_UPDATE_APP_LINK_TEXT");
                linkArea = Loc.GetString("IDR_GC_PLEASE_UPDATE_APP_LINK_AREA");
            }
            else
            {
                switch (Mode)
                {
                    case VideoWindowMode.NoDevice:
                        title = GameCaptureGlobals.PRODUCT_NAME_LONG;
                        description = Loc.GetString("IDR_GC_DEVICE_NOT_CONNECTED");
                        break;

                    case VideoWindowMode.DeviceInUse:
                        title = GameCaptureGlobals.PRODUCT_NAME_LONG;
                        description = Loc.GetString("IDR_GC_DEVICE_IN_USE");
                        break;

                    case VideoWindowMode.Waiting:
                        title = Loc.GetString("IDR_GC_INITIALIZING");
                        description = "";
                        break;

                    case VideoWindowMode.NoVideo:
                        title = Loc.GetString("IDS_NO_SIGNAL");
                        // A device input without a case here leaves the description empty, while
                        // the title, device picture and device settings button still appear.
                        switch (Game.Settings.CurrentDeviceInput)
                        {
                            case GameCapture_DeviceInput.XBox_360:
                                description = String.Format(Loc.GetString("IDR_GC_DEVICE_PLEASE_CHECK_CABLING_XBOX_360"), inputFormatString);
                                break;

                            case GameCapture_DeviceInput.Playstation_3:
                                description = String.Format(Loc.GetString("IDR_GC_DEVICE_PLEASE_CHECK_CABLING_PS3"), rightToLeft + GameCaptureGlobals.PRODUCT_NAME_LONG + popDirectionalFormatting);
                                break;

                            case GameCapture_DeviceInput.iPad:
                                description = String.Format(Loc.GetString("IDR_GC_DEVICE_PLEASE_CHECK_CABLING_IPAD"), inputFormatString);
                                break;

                            case GameCapture_DeviceInput.iPhone:
                                description = String.Format(Loc.GetString("IDR_GC_DEVICE_PLEASE_CHECK_CABLING_IPHONE"), inputFormatString);
                                break;

                            case GameCapture_DeviceInput.Wii:
                                description = String.Format(Loc.GetString("IDR_GC_DEVICE_PLEASE_CHECK_CABLING_WII"), inputFormatString);
                                break;

                            case GameCapture_DeviceInput.WiiU:
                                description = String.Format(Loc.GetString("IDR_GC_DEVICE_PLEASE_CHECK_CABLING_WII_U"), inputFormatString);
                                break;

                            case GameCapture_DeviceInput.Other:
                                switch (Game.Settings.CurrentVideoInput)
                                {
                                    case VideoCapture_VideoInput.Component:
                                        description = String.Format(Loc.GetString("IDR_GC_DEVICE_PLEASE_CHECK_CABLING_OTHER_COMPONENT"), inputFormatString);
                                        break;

                                    case VideoCapture_VideoInput.Composite:
                                        description = String.Format(Loc.GetString("IDR_GC_DEVICE_PLEASE_CHECK_CABLING_OTHER_COMPOSITE"), inputFormatString);
                                        break;

                                    case VideoCapture_VideoInput.SVideo:
                                        description = String.Format(Loc.GetString("IDR_GC_DEVICE_PLEASE_CHECK_CABLING_OTHER_SVIDEO"), inputFormatString);
                                        break;

                                    case VideoCapture_VideoInput.HDMI:
                                    default:
                                        // This text uses a named token instead of a format index,
                                        // so the input label is inserted with Replace.
                                        description = String.Format(Loc.GetString("IDR_GC_DEVICE_PLEASE_CHECK_CABLING_OTHER_HDMI").Replace("%other_input_display_name%", inputFormatString));
                                        break;
                                }
                                break;

							case GameCapture_DeviceInput.XBox_One:
								description = String.Format(Loc.GetString("IDR_GC_DEVICE_PLEASE_CHECK_CABLING_XBOX_ONE"), inputFormatString);
								break;

							case GameCapture_DeviceInput.Playstation_4:
								description = String.Format(Loc.GetString("IDR_GC_DEVICE_PLEASE_CHECK_CABLING_PS4"), inputFormatString);
								break;

                            case GameCapture_DeviceInput.PC:
                                // The input label fills two format slots in this text.
                                description = String.Format(Loc.GetString("IDR_GC_DEVICE_PLEASE_CHECK_CABLING_PC"), inputFormatString, inputFormatString);
                                break;

                            case GameCapture_DeviceInput.Switch:
                                description = String.Format(Loc.GetString("IDR_GC_DEVICE_PLEASE_CHECK_CABLING_SWITCH"), inputFormatString);
                                break;

                            case GameCapture_DeviceInput.Playstation_5:
                                description = String.Format(Loc.GetString("IDR_GC_DEVICE_PLEASE_CHECK_CABLING_PS5"), inputFormatString);
                                break;

                            case GameCapture_DeviceInput.Xbox_Series_S:
                                description = String.Format(Loc.GetString("IDR_GC_DEVICE_PLEASE_CHECK_CABLING_XBOX_SERIES_S"), inputFormatString);
                                break;

                            case GameCapture_DeviceInput.Xbox_Series_X:
                                description = String.Format(Loc.GetString("IDR_GC_DEVICE_PLEASE_CHECK_CABLING_XBOX_SERIES_S_X"), inputFormatString);
                                break;
                        }

                        showDeviceImage = true;
                        showDeviceSettings = true;
                        break;

                    case VideoWindowMode.UnsupportedFormat:
                        // The title uses the detected signal format from InputFormatString, whose
                        // setter refreshes these texts when the format changes in this mode.
                        title = String.Format(Loc.GetString("IDR_GC_DEVICE_SIGNAL_DETECTED"), m_inputFormatString);
                        switch (Game.Settings.CurrentDeviceInput)
                        {
                            case GameCapture_DeviceInput.XBox_360:
                                description = String.Format(Loc.GetString("IDR_GC_DEVICE_PLEASE_USE_COMPONENT_CABLES_XBOX_360"), inputFormatString);
                                break;

                            case GameCapture_DeviceInput.Playstation_3:
                                description = Loc.GetString("IDR_GC_DEVICE_PLEASE_USE_COMPONENT_CABLES_PS3");
                                break;

                            case GameCapture_DeviceInput.iPad:
                                description = Loc.GetString("IDR_GC_DEVICE_PLEASE_USE_COMPONENT_CABLES_IPAD");
                                break;

                            case GameCapture_DeviceInput.Other:
                                description = String.Format(Loc.GetString("IDR_GC_DEVICE_PLEASE_USE_COMPONENT_CABLES_OTHER"), inputFormatString);
                                break;

							case GameCapture_DeviceInput.XBox_One:
								description = String.Format(Loc.GetString("IDR_GC_DEVICE_PLEASE_USE_COMPONENT_CABLES_XBOX_ONE"), inputFormatString);
								break;

							case GameCapture_DeviceInput.Playstation_4:
								description = String.Format(Loc.GetString("IDR_GC_DEVICE_PLEASE_USE_COMPONENT_CABLES_PS4"), inputFormatString);
								break;

                            case GameCapture_DeviceInput.PC:
                                description = String.Format(Loc.GetString("IDR_GC_DEVICE_PLEASE_USE_COMPONENT_CABLES_PC"), inputFormatString);
                                break;

                            case GameCapture_DeviceInput.Playstation_5:
                                description = String.Format(Loc.GetString("IDR_GC_DEVICE_PLEASE_USE_COMPONENT_CABLES_PS5"), inputFormatString);
                                break;

                            case GameCapture_DeviceInput.Xbox_Series_S:
                                description = String.Format(Loc.GetString("IDR_GC_DEVICE_PLEASE_USE_COMPONENT_CABLES_XBOX_SERIES_S"), inputFormatString);
                                break;

                            case GameCapture_DeviceInput.Xbox_Series_X:
                                description = String.Format(Loc.GetString("IDR_GC_DEVICE_PLEASE_USE_COMPONENT_CABLES_XBOX_SERIES_S_X"), inputFormatString);
                                break;
                        }

                        showDeviceImage = true;

                        // Only these two device types also get the update link.
                        if (deviceType == VideoCapture_DeviceType.GameCapture4K ||
                            deviceType == VideoCapture_DeviceType.CamLink4K)
                        {
                            showLink = true;
                            linkText = Loc.GetString("IDR_GC_PLEASE_UPDATE_APP_LINK_TEXT");
                            linkArea = Loc.GetString("IDR_GC_PLEASE_UPDATE_APP_LINK_AREA");
                        }
                        break;

                    case VideoWindowMode.DolbyNotSupported:
                        title = String.Format(Loc.GetString("IDR_GC_DOLBY_NOT_SUPPORTED_INPUT_FORMAT"), m_inputFormatString);
                        description = Loc.GetString("IDR_GC_DOLBY_NOT_SUPPORTED_PROBLEM");
                        showDeviceImage = true;
                        // The audio passthrough is chosen in the global settings.
                        showGlobalSettings = true;
                        break;

                    case VideoWindowMode.EmptyLibrary:
                        title = String.Format(Loc.GetString("IDR_GC_DEVICE_READY"), GameCaptureGlobals.PRODUCT_NAME_LONG);
                        description = Loc.GetString("IDR_GC_DEVICE_READY_EMPTY_LIBRARY");
                        showCapture = true;
                        break;

                    case VideoWindowMode.NoClipSelected:
                        title = GameCaptureGlobals.PRODUCT_NAME_LONG;
                        description = Loc.GetString("IDR_GC_DEVICE_READY_NO_CLIP_SELECTED");
                        showCapture = true;
                        break;

                    // These HDCP modes leave the title, description and every button empty.
                    case VideoWindowMode.HDCPFailed:
                    case VideoWindowMode.HDCPNotSupported:
                    case VideoWindowMode.HDCPScreenCapFound:
                        break;

                    case VideoWindowMode.PreviewDisabled:
                        title = Loc.GetString("IDR_GC_DEVICE_PREVIEW_IS_DISABLED");
                        description = Loc.GetString("IDR_GC_INFO_PREVIEW_CLICK_ENABLE_PREVIEW_AGAIN");
                        showResumePreview = true;
                        break;

                    case VideoWindowMode.Usb3Required:
                        {
                            StringBuilder deviceName = new StringBuilder(256);
                            Game.VideoCaptureApi.Device_GetName(Game.Settings.CurrentDeviceIndex, deviceName, deviceName.Capacity);

                            title = GameCaptureGlobals.PRODUCT_NAME_LONG;

                            // Note: It is not clear at this point if the device is USB or Thunderbolt and we don't have the category yet, so we refer to the device name here.
                            description = String.Format(Loc.GetString("IDS_DEVICE_USB_HARDWARE_ISSUE_NEEDS_USB3"), deviceName.ToString());
                        }
                        break;
                }
            }

            // Default picture for modes that don't show a device; it is also kept when the device
            // input has no matching image below.
            Image deviceImage = Properties.Resources.GameCaptureIcon_info;
            // PreviewDisabled does not set showDeviceImage but still gets the device picture.
            if (showDeviceImage ||
                VideoWindowMode.PreviewDisabled == Mode)
            {
                switch (Game.Settings.CurrentDeviceInput)
                {
                    case GameCapture_DeviceInput.XBox_360:
                        deviceImage = Properties.Resources.GamingDevice_Xbox;
                        break;

                    case GameCapture_DeviceInput.Playstation_3:
                        deviceImage = Properties.Resources.GamingDevice_PS3;
                        break;

                    case GameCapture_DeviceInput.iPad:
                        deviceImage = Properties.Resources.GamingDevice_iPad;
                        break;

                    case GameCapture_DeviceInput.iPhone:
                        deviceImage = Properties.Resources.GamingDevice_iPhone;
                        break;

                    case GameCapture_DeviceInput.Wii:
                        deviceImage = Properties.Resources.GamingDevice_WII;
                        break;

                    case GameCapture_DeviceInput.WiiU:
                        deviceImage = Properties.Resources.GamingDevice_WII__U;
                        break;

                    case GameCapture_DeviceInput.XBox_One:
                        deviceImage = Properties.Resources.GamingDevice_Xbox_One;
                        break;

                    case GameCapture_DeviceInput.Playstation_4:
                        deviceImage = Properties.Resources.GamingDevice_PS4;
                        break;

                    case GameCapture_DeviceInput.PC:
                        deviceImage = Properties.Resources.GamingDevice_PC;
                        break;

                    case GameCapture_DeviceInput.Switch:
                        deviceImage = Properties.Resources.GamingDevice_Switch;
                        break;

                    case GameCapture_DeviceInput.Playstation_5:
                        deviceImage = Properties.Resources.GamingDevice_PS5;
                        break;

                    case GameCapture_DeviceInput.Xbox_Series_S:
                        deviceImage = Properties.Resources.GamingDevice_Xbox_Series_S;
                        break;

                    case GameCapture_DeviceInput.Xbox_Series_X:
                        deviceImage = Properties.Resources.GamingDevice_Xbox_Series_X;
                        break;
                }
            }

            // Text and image are written only when they differ; the link area and the visibility
            // flags are always assigned.
            if (m_infoPanel.Title != title)                 m_infoPanel.Title                   = title;
            if (m_infoPanel.Description != description)     m_infoPanel.Description             = description;
            if (m_infoPanel.LinkText != linkText)           m_infoPanel.LinkText                = linkText;
            m_infoPanel.LinkArea                            = linkArea;
            if (m_infoPanel.DeviceImage != deviceImage)     m_infoPanel.DeviceImage             = deviceImage;
            m_infoPanel.ShowLink                            = showLink;
            m_infoPanel.ShowButton_Capture                  = showCapture;
            m_infoPanel.ShowButton_DeviceSettings           = showDeviceSettings;
            m_infoPanel.ShowButton_GlobalSettings           = showGlobalSettings;
            m_infoPanel.ShowButton_ResumePreview            = showResumePreview;

            // The video panel and its letterbox table are visible only in VideoPreview; every
            // other mode shows one of the two info surfaces instead.
            m_videoPanel.Visible = VideoWindowMode.VideoPreview == Mode;
            m_tableLayoutPanelPreview.Visible = VideoWindowMode.VideoPreview == Mode;
            // A loaded custom wait image replaces the info panel entirely, so the texts set above
            // are not visible in that case.
            if (m_alternativeWaitScreen != null)
            {
                // Show custom wait screen...
                m_waitScreenPictureBox.Visible = !(VideoWindowMode.VideoPreview == Mode);
                // ... and hide info panel
                m_infoPanel.Visible = false;
            }
            else
            {
                // Show info panel...
                m_waitScreenPictureBox.Visible = false;
                // ... and hide custom wait screen
                m_infoPanel.Visible = !(VideoWindowMode.VideoPreview == Mode);
            }

            // VideoPresent is cleared around a synchronous Refresh, so the panel repaints once in
            // its no-video state before video is marked present again.
            if (VideoWindowMode.VideoPreview == Mode)
            {
                m_videoPanel.VideoPresent = false;
                m_videoPanel.Refresh();
                m_videoPanel.VideoPresent = true;
            }
        }


        /// <summary>
        /// Shows the recording and on-air indicator only when asked to and when the overlay mode
        /// read from settings is not forceOff; every other path hides it.
        /// </summary>
        public void ShowOverlayIndicators(Boolean show)
        {
            if (show)
            {
                // Allow full screen state to modify the display mode
                if (m_overlayDisplayMode != OverlayDisplayMode.forceOff)
                {
                    m_recordingAndOnAirIndicator.Show();
                    return;
                }
            }

            m_recordingAndOnAirIndicator.Hide();
        }


        /// <summary>
        /// Starts the fade cycle only when a window has been assigned and the worker still exists;
        /// a call while a cycle is running is ignored, not queued or restarted.
        /// </summary>
        public void ShowInstantGameviewOverlay()
        {
            if (m_instantGameviewWindow != null)
            {
                if (m_instantGameviewBackgroundWorker != null)
                {
                    if (!m_instantGameviewBackgroundWorker.IsBusy)
                    {
                        // Spawn a background worker, this prevents us from blocking the main message thread
                        // in case of a long Instant Gameview overlay timeout
                        m_instantGameviewBackgroundWorker.RunWorkerAsync();
                    }
                }
            }
        }


        /// <summary>
        /// Same guard as ShowInstantGameviewOverlay, using the master copy window and its own
        /// worker.
        /// </summary>
        public void ShowMasterCopyOverlay()
        {
            if (m_masterCopyWindow != null)
            {
                if (m_masterCopyBackgroundWorker != null)
                {
                    if (!m_masterCopyBackgroundWorker.IsBusy)
                    {
                        // Spawn a background worker, this prevents us from blocking the main message thread
                        // in case of a long Instant Gameview overlay timeout
                        m_masterCopyBackgroundWorker.RunWorkerAsync();
                    }
                }
            }
        }


        /// <summary>
        /// Runs on the worker thread. It posts the fade-in to the UI thread, waits the configured
        /// duration in 20 ms slices, then posts the fade-out; the window is touched only inside the
        /// posted delegates.
        /// </summary>
        private void ShowInstantGameviewBackgroundWorker(object sender, DoWorkEventArgs e)
        {
            if (Game.Settings == null)
                return;

            // Duration in milliseconds; 3000 gives 3000/20 = 150 wait slices, and any value below
            // 20 gives none.
            Int32 durationMsec = Game.Settings.Application_InstantGameviewDurationMs;

            // Fade in, this involves Invoke so this thread has to be a background worker
            // since Invoke would block the main thread.
            Int32 fadeInMsec = 120;
            // Both the fade steps and the wait slices use this 20 ms interval.
            Int32 stepMsec = 20;

            this.BeginInvoke(new MethodInvoker(delegate()
            {
                m_instantGameviewWindow.Opacity = 0;
                m_instantGameviewWindow.Show();
                // The steps i = 0, 20, …, 120 give seven opacity values rising from 0 to 1.
                for (Int32 i = 0; i <= fadeInMsec; i += stepMsec)
                {
                    m_instantGameviewWindow.Opacity = (float)i / (float)fadeInMsec;
                    System.Threading.Thread.Sleep(stepMsec);
                }
            }));

            // Wait
            for (Int32 i = 0; i < (int)((double)durationMsec / stepMsec); i++)
            {
                // Cancellation is checked only between wait slices; the fade-out is still posted
                // after an early exit.
                if (m_instantGameviewBackgroundWorker.CancellationPending)
                    break;
                System.Threading.Thread.Sleep(stepMsec);
            }

            // Fade out, this involves Invoke so this thread has to be a background worker
            // since Invoke would block the main thread.
            Int32 fadeOutMsec = 200;
            // Steps from 0 to 200 in 20 ms give eleven values falling from 1 to 0, after which the
            // window is hidden.
            this.BeginInvoke(new MethodInvoker(delegate()
            {
                for (Int32 i = 0; i <= fadeOutMsec; i += stepMsec)
                {
                    m_instantGameviewWindow.Opacity = (float)1 - ((float)i / (float)fadeOutMsec);
                    System.Threading.Thread.Sleep(stepMsec);
                }
                m_instantGameviewWindow.Opacity = 0;
                m_instantGameviewWindow.Hide();
            }));
        }


        /// <summary>
        /// Same cycle as ShowInstantGameviewBackgroundWorker, applied to the master copy window and
        /// timed by the same Instant Gameview duration setting.
        /// </summary>
        private void ShowMasterCopyBackgroundWorker(object sender, DoWorkEventArgs e)
        {
            if (Game.Settings == null)
                return;

            Int32 durationMsec = Game.Settings.Application_InstantGameviewDurationMs;

            // Fade in, this involves Invoke so this thread has to be a background worker
            // since Invoke would block the main thread.
            Int32 fadeInMsec = 120;
            Int32 stepMsec = 20;

            this.BeginInvoke(new MethodInvoker(delegate()
            {
                m_masterCopyWindow.Opacity = 0;
                m_masterCopyWindow.Show();
                for (Int32 i = 0; i <= fadeInMsec; i += stepMsec)
                {
                    m_masterCopyWindow.Opacity = (float)i / (float)fadeInMsec;
                    System.Threading.Thread.Sleep(stepMsec);
                }
            }));

            // Wait
            for (Int32 i = 0; i < (int)((double)durationMsec / stepMsec); i++)
            {
                if (m_masterCopyBackgroundWorker.CancellationPending)
                    break;
                System.Threading.Thread.Sleep(stepMsec);
            }

            // Fade out, this involves Invoke so this thread has to be a background worker
            // since Invoke would block the main thread.
            Int32 fadeOutMsec = 200;
            this.BeginInvoke(new MethodInvoker(delegate()
            {
                for (Int32 i = 0; i <= fadeOutMsec; i += stepMsec)
                {
                    m_masterCopyWindow.Opacity = (float)1 - ((float)i / (float)fadeOutMsec);
                    System.Threading.Thread.Sleep(stepMsec);
                }
                m_masterCopyWindow.Opacity = 0;
                m_masterCopyWindow.Hide();
            }));
        }


        /// <summary>
        /// Binds the base class's update, redraw and display-mode delegates to the capture API
        /// functions for the current Type. Nothing is bound in design mode, and any other Type
        /// value keeps the previous delegates.
        /// </summary>
        private void UpdateDelegates()
        {
            if (!this.DesignMode)
            {
                switch (Type)
                {
                    case VideoWindowType.Device:
                        // Goes through UpdatePreviewWindow because the preview update call takes
                        // an extra argument that the delegate doesn't carry.
                        this.UpdateWindowDelegate = new IntPtrDelegate(this.UpdatePreviewWindow);
                        this.RedrawWindowDelegate = new VoidDelegate(Game.VideoCaptureApi.Preview_RedrawVideoWindow);
                        this.DisplayModeChangedDelegate = new VoidDelegate(Game.VideoCaptureApi.Preview_DisplayModeChanged);
                        break;
                    case VideoWindowType.FilePlayer:
                        this.UpdateWindowDelegate = new IntPtrDelegate(Game.VideoCaptureApi.Player_UpdateVideoWindow);
                        this.RedrawWindowDelegate = new VoidDelegate(Game.VideoCaptureApi.Player_RedrawVideoWindow);
                        this.DisplayModeChangedDelegate = new VoidDelegate(Game.VideoCaptureApi.Player_DisplayModeChanged);
                        break;
                    case VideoWindowType.Webcam:
                        this.UpdateWindowDelegate = new IntPtrDelegate(Game.VideoCaptureApi.Webcam_UpdateVideoWindow);
                        this.RedrawWindowDelegate = new VoidDelegate(Game.VideoCaptureApi.Webcam_RedrawVideoWindow);
                        // Webcams get no display-mode delegate, so any earlier one is cleared.
                        this.DisplayModeChangedDelegate = null;
                        break;
                }
            }
        }


        /// <summary>
        /// Adapter matching IntPtrDelegate that passes false as the second argument of the preview
        /// update.
        /// </summary>
        private void UpdatePreviewWindow(IntPtr windowHandle)
        {
            Game.VideoCaptureApi.Preview_UpdateVideoWindow(windowHandle, false);
        }

        /// <summary>
        /// Disposes the designer container, if one exists, only on an explicit dispose, then lets
        /// the base release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Visual Studio Designer Stuff


        /// <summary>
        /// Builds the child controls: a 3×3 table with black top, bottom, left and right panels
        /// around the video panel in the centre cell, plus the info panel, the wait picture box and
        /// the statistics overlay. The top and bottom panels span all three columns. The
        /// 12.5/75/12.5 percentages are only starting values, which SetVideoPanelAspectRatio
        /// replaces. The overlay is added first, so it is frontmost in z-order above the other
        /// children.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_tableLayoutPanelPreview = new Obvoto.BaseClasses.UI.AdvancedTableLayoutPanel();
            this.m_bottomPanel = new System.Windows.Forms.Panel();
            this.m_topPanel = new System.Windows.Forms.Panel();
            this.m_videoPanel = new Obvoto.BaseClasses.UI.VideoPanel();
            this.m_leftPanel = new System.Windows.Forms.Panel();
            this.m_rightPanel = new System.Windows.Forms.Panel();
            this.m_statisticsOverlay = new StatisticsOverlay();
            this.m_infoPanel = new InfoWindow();
            this.m_waitScreenPictureBox = new System.Windows.Forms.PictureBox();
            this.m_tableLayoutPanelPreview.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_waitScreenPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // m_tableLayoutPanelPreview
            // 
            this.m_tableLayoutPanelPreview.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.m_tableLayoutPanelPreview.ColumnCount = 3;
            this.m_tableLayoutPanelPreview.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.m_tableLayoutPanelPreview.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 75F));
            this.m_tableLayoutPanelPreview.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.m_tableLayoutPanelPreview.Controls.Add(this.m_bottomPanel, 0, 2);
            this.m_tableLayoutPanelPreview.Controls.Add(this.m_topPanel, 0, 0);
            this.m_tableLayoutPanelPreview.Controls.Add(this.m_videoPanel, 1, 1);
            this.m_tableLayoutPanelPreview.Controls.Add(this.m_leftPanel, 0, 1);
            this.m_tableLayoutPanelPreview.Controls.Add(this.m_rightPanel, 2, 1);
            this.m_tableLayoutPanelPreview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelPreview.Location = new System.Drawing.Point(0, 0);
            this.m_tableLayoutPanelPreview.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.m_tableLayoutPanelPreview.Name = "m_tableLayoutPanelPreview";
            this.m_tableLayoutPanelPreview.RowCount = 3;
            this.m_tableLayoutPanelPreview.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.m_tableLayoutPanelPreview.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 75F));
            this.m_tableLayoutPanelPreview.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12.5F));
            this.m_tableLayoutPanelPreview.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 148F));
            this.m_tableLayoutPanelPreview.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 148F));
            this.m_tableLayoutPanelPreview.Size = new System.Drawing.Size(2096, 1883);
            this.m_tableLayoutPanelPreview.TabIndex = 6;
            this.m_tableLayoutPanelPreview.SizeChanged += new System.EventHandler(this.tableLayoutPanelPreview_SizeChanged);
            // 
            // m_bottomPanel
            // 
            this.m_bottomPanel.BackColor = System.Drawing.Color.Black;
            this.m_tableLayoutPanelPreview.SetColumnSpan(this.m_bottomPanel, 3);
            this.m_bottomPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_bottomPanel.Location = new System.Drawing.Point(0, 1647);
            this.m_bottomPanel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.m_bottomPanel.Name = "m_bottomPanel";
            this.m_bottomPanel.Size = new System.Drawing.Size(2096, 236);
            this.m_bottomPanel.TabIndex = 3;
            this.m_bottomPanel.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.preview_MouseDoubleClick);
            // 
            // m_topPanel
            // 
            this.m_topPanel.BackColor = System.Drawing.Color.Black;
            this.m_tableLayoutPanelPreview.SetColumnSpan(this.m_topPanel, 3);
            this.m_topPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_topPanel.Location = new System.Drawing.Point(0, 0);
            this.m_topPanel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.m_topPanel.Name = "m_topPanel";
            this.m_topPanel.Size = new System.Drawing.Size(2096, 235);
            this.m_topPanel.TabIndex = 2;
            this.m_topPanel.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.preview_MouseDoubleClick);
            // 
            // m_videoPanel
            // 
            this.m_videoPanel.BackColor = System.Drawing.Color.Black;
            this.m_videoPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_videoPanel.Font = new System.Drawing.Font("Arial", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.m_videoPanel.ForeColor = System.Drawing.Color.White;
            this.m_videoPanel.Location = new System.Drawing.Point(262, 235);
            this.m_videoPanel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.m_videoPanel.Name = "m_videoPanel";
            this.m_videoPanel.Size = new System.Drawing.Size(1572, 1412);
            this.m_videoPanel.TabIndex = 4;
            this.m_videoPanel.VideoPresent = true;
            this.m_videoPanel.Visible = false;
            this.m_videoPanel.VisibleChanged += new System.EventHandler(this.videoPanelPreview_VisibleChanged);
            this.m_videoPanel.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.preview_MouseDoubleClick);
            // 
            // m_leftPanel
            // 
            this.m_leftPanel.BackColor = System.Drawing.Color.Black;
            this.m_leftPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_leftPanel.Location = new System.Drawing.Point(0, 235);
            this.m_leftPanel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.m_leftPanel.Name = "m_leftPanel";
            this.m_leftPanel.Size = new System.Drawing.Size(262, 1412);
            this.m_leftPanel.TabIndex = 5;
            this.m_leftPanel.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.preview_MouseDoubleClick);
            // 
            // m_rightPanel
            // 
            this.m_rightPanel.BackColor = System.Drawing.Color.Black;
            this.m_rightPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_rightPanel.Location = new System.Drawing.Point(1834, 235);
            this.m_rightPanel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.m_rightPanel.Name = "m_rightPanel";
            this.m_rightPanel.Size = new System.Drawing.Size(262, 1412);
            this.m_rightPanel.TabIndex = 6;
            this.m_rightPanel.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.preview_MouseDoubleClick);
            // 
            // m_statisticsOverlay
            // 
            this.m_statisticsOverlay.AutoSize = true;
            this.m_statisticsOverlay.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_statisticsOverlay.BackColor = System.Drawing.Color.FromArgb(25, 26, 26);
            this.m_statisticsOverlay.Location = new System.Drawing.Point(5, 5);
            this.m_statisticsOverlay.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.m_statisticsOverlay.MinimumSize = new System.Drawing.Size(200, 0);
            this.m_statisticsOverlay.Name = "m_statisticsOverlay";
            this.m_statisticsOverlay.Size = new System.Drawing.Size(200, 39);
            this.m_statisticsOverlay.TabIndex = 0;
            this.m_statisticsOverlay.Visible = false;
            // 
            // m_infoPanel
            // 
            this.m_infoPanel.BackColor = System.Drawing.Color.Black;
            this.m_infoPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.m_infoPanel.Description = "desc";
            this.m_infoPanel.DeviceImage = global::GameCapture.Properties.Resources.GameCaptureIcon_info;
            this.m_infoPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_infoPanel.Font = new System.Drawing.Font("Arial", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.m_infoPanel.ForeColor = System.Drawing.Color.White;
            this.m_infoPanel.LinkArea = "test";
            this.m_infoPanel.LinkText = "test";
            this.m_infoPanel.Location = new System.Drawing.Point(0, 0);
            this.m_infoPanel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.m_infoPanel.Name = "m_infoPanel";
            this.m_infoPanel.ShowButton_Capture = false;
            this.m_infoPanel.ShowButton_DeviceSettings = false;
            this.m_infoPanel.ShowButton_GlobalSettings = false;
            this.m_infoPanel.ShowButton_ResumePreview = false;
            this.m_infoPanel.ShowLink = true;
            this.m_infoPanel.Size = new System.Drawing.Size(2096, 1883);
            this.m_infoPanel.TabIndex = 6;
            this.m_infoPanel.Title = "title";
            this.m_infoPanel.Visible = false;
            this.m_infoPanel.DoubleClickEvent += new System.Windows.Forms.MouseEventHandler(this.preview_MouseDoubleClick);
            this.m_infoPanel.CaptureClicked += new System.EventHandler(this.infoPanel_CaptureClicked);
            this.m_infoPanel.DeviceSettingsClicked += new System.EventHandler(this.infoPanel_DeviceSettingsClicked);
            this.m_infoPanel.GlobalSettingsClicked += new System.EventHandler(this.infoPanel_GlobalSettingsClicked);
            this.m_infoPanel.ResumePreviewClicked += new System.EventHandler(this.infoPanel_ResumePreviewClicked);
            this.m_infoPanel.LinkTextClicked += new System.EventHandler(this.infoPanel_LinkTextClicked);
            this.m_infoPanel.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.preview_MouseDoubleClick);
            // 
            // m_waitScreenPictureBox
            // 
            this.m_waitScreenPictureBox.BackColor = System.Drawing.Color.Black;
            this.m_waitScreenPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_waitScreenPictureBox.Location = new System.Drawing.Point(0, 0);
            this.m_waitScreenPictureBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.m_waitScreenPictureBox.Name = "m_waitScreenPictureBox";
            this.m_waitScreenPictureBox.Size = new System.Drawing.Size(2096, 1883);
            this.m_waitScreenPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.m_waitScreenPictureBox.TabIndex = 0;
            this.m_waitScreenPictureBox.TabStop = false;
            this.m_waitScreenPictureBox.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.preview_MouseDoubleClick);
            // 
            // AdvancedVideoWindow
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.m_statisticsOverlay);
            this.Controls.Add(this.m_infoPanel);
            this.Controls.Add(this.m_tableLayoutPanelPreview);
            this.Controls.Add(this.m_waitScreenPictureBox);
            this.Margin = new System.Windows.Forms.Padding(0, 0, 0, 0);
            this.Name = "AdvancedVideoWindow";
            this.Size = new System.Drawing.Size(2096, 1883);
            this.Load += new System.EventHandler(this.VideoWindow_Load);
            this.m_tableLayoutPanelPreview.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_waitScreenPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        #endregion
    }


}
