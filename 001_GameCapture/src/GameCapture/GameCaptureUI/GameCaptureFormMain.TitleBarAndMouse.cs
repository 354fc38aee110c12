/*
 * Handles the borderless main window's chrome and input: streaming and recording toggles exposed
 * as properties, arrow-key routing to the capture sidebar or the editor, title-bar buttons, and
 * moving and resizing the window by hand from message-hook mouse events. MouseDown stores the
 * client grab point in mLastMousePoint and sets mbMouseDragging. MouseMove either hit-tests the
 * window edges to pick mSizingType and mbResizeMode, or, while dragging, applies the movement
 * since the last event to Bounds. MouseUp ends the drag. ToggleMaximize swaps between screen
 * bounds and the saved mSmallFormRectWhileNonFSAnim, flips mbFullscreen and turns on the
 * mouse-move timer that auto-hides the sidebar and cursor. Timer callbacks run one-time update and
 * reboot checks, and a received link reaches the capture sidebar once the device is initialized.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Obvoto.BaseClasses;
using Obvoto.BaseClasses.UI;
using GameCapture.Controls;
using GameCapture.Controls.WPF;
using GameCapture.Properties;

namespace GameCapture.GameCaptureUI
{
    public partial class GameCaptureFormMain : Form
    {
        /// <summary>
        /// True while the capture state holds Streaming, StreamingPending or
        /// StreamingTransitioning. A request that is still starting or stopping therefore already
        /// counts as streaming.
        /// </summary>
        public bool IsStreaming
        {
            get
            {
                // With no capture sidebar the getter reports false, whatever the capture state
                // says.
                if (captureSidebar1 != null)
                {
                    if (Game.CaptureStateManager.HasState(StateCapture.Streaming) || Game.CaptureStateManager.HasState(StateCapture.StreamingPending) || Game.CaptureStateManager.HasState(StateCapture.StreamingTransitioning))
                    {
                        return true;
                    }
                }
                return false;
            }
            set
            {
                // Comparison is against mbStreaming, not the state read by the getter. The toggle is
                // posted with BeginInvoke so the setter can be called from any thread.
                if (value == mbStreaming || bottomBarControlBar == null || !captureSidebar1.CanStream)
                {
                    return;
                }
                BeginInvoke((MethodInvoker)delegate { bottomBarControlBar.ToggleStreaming(false); });
            }
        }

        /// <summary>
        /// Reads Capturing directly from the state manager. Unlike IsStreaming, no pending or
        /// transitioning state counts.
        /// </summary>
        public bool IsRecording
        {
            get
            {
                return captureSidebar1 != null && Game.CaptureStateManager.HasState(StateCapture.Capturing);
            }
            set
            {
                // A null bottomBarControlBar counts as unable to capture. The toggle happens only when the
                // requested value differs from the current capture state.
                if (!bottomBarControlBar?.CanCapture ?? true) return;
                if (value == Game.CaptureStateManager.HasState(StateCapture.Capturing)) return;
                BeginInvoke((MethodInvoker)delegate { bottomBarControlBar.ToggleRecording(false); });
            }
        }

        /// <summary>
        /// Only arrow-key combinations that include Keys.Left or Keys.Right are intercepted, and
        /// only when CanHandleKey allows it. Any key that is not consumed, or any call made while
        /// keys are blocked, goes to the base implementation.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // If we are not transitioning, then freely process camera-capture & video editor keys
            if (CanHandleKey())
            {
                switch (keyData)
                {
                    case Keys.Left:
                    case Keys.Right:
                    case Keys.Control | Keys.Alt | Keys.Space | Keys.MButton | Keys.Left:
                    case Keys.Control | Keys.Alt | Keys.Space | Keys.MButton | Keys.RButton | Keys.Left:
                    case Keys.Control | Keys.Alt | Keys.Shift | Keys.Space | Keys.MButton | Keys.Left:
                    case Keys.Control | Keys.Alt | Keys.Shift | Keys.Space | Keys.MButton | Keys.RButton | Keys.Left:
                        // The key goes to whichever pane activeSidebar selects. With the edit
                        // sidebar active but no editor created, the key falls through to the base
                        // handler.
                        if (activeSidebar == captureSidebar1)
                        {
                            if (captureSidebar1.HandleKey(keyData))
                            {
                                // A key that was consumed clears mPressedModifiers, so a pending key is not
                                // replayed after it.
                                mPressedModifiers = Keys.None;
                                return true;
                            }
                        }
                        else if (activeSidebar == editSidebar1 && gameCaptureEditor1 != null)
                        {
                            if (gameCaptureEditor1.HandleKey(keyData))
                            {
                                mPressedModifiers = Keys.None;
                                return true;
                            }
                        }
                        break;
                }
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Decides whether this form may take navigation keys. It needs either this form to be
        /// active, or no active form while the WPF overlay panel is visible. The key must also not
        /// go to a control that uses arrow keys itself.
        /// </summary>
        private bool CanHandleKey()
        {
            // Only intercept keys if our main form is active, or if no form is active while the overlay is visible
            bool ignoreKeys;
            // Example: with a dialog owned by this app in front, Form.ActiveForm is that dialog,
            // so ignoreKeys is true and the arrow keys reach the dialog unchanged.
            if (object.ReferenceEquals(this, Form.ActiveForm))
                ignoreKeys = false;
            else if (Form.ActiveForm != null)
                ignoreKeys = true;
            else
                ignoreKeys = mOverlayPanel.Visibility != System.Windows.Visibility.Visible;

            if (ignoreKeys)
                return false;

            // Don't intercept keys if focused window is a text box
            IntPtr focusControlPtr = Win32.GetFocus();
            if (IntPtr.Zero != focusControlPtr)
            {
                // Control.FromHandle returns null for a window that no WinForms control wraps. In
                // that case the focus check is skipped and the keys are intercepted.
                Control control = Control.FromHandle(focusControlPtr);
                if (control != null)
                {
                    if (control is TextBoxBase ||
                        control is ImageComboBox ||
                        control is AdvancedVScrollBar ||
                        control is AdvancedTreeView)
                        return false;

                    // Only a vertical ScrollablePanel is excluded, so arrow keys in a horizontal
                    // one still step the video.
                    if (control is ScrollablePanel scrollablePanel && scrollablePanel.Orientation == Orientation.Vertical)
                        return false;
                }
            }

            // OK, so far so good
            return true;
        }



        #region SELVEVEX_URL_Listener
        /// <summary>
        /// With no capture device the link is ignored. Otherwise the capture sidebar is made active
        /// and the window is brought forward through the message queue, and then the calling thread
        /// blocks until the device reports DeviceInitialized.
        /// </summary>
        public void SELVEVEX_URL_Listener_OnUrlReceived(string Link)
        {
            if (Game.VideoCaptureApi.Device_GetCount() <= 0)
            {
                return;
            }

            Game.UiManager.MainForm.CaptureSidebarActive = true;

            this.BeginInvoke((MethodInvoker)(() =>
            {
                Activate();
            }));

            //Check if Device is initialized
            int i = 0;
            // Polls every 10 ms and gives up after 1001 sleeps, so the wait lasts at least about
            // ten seconds before the warning is traced and the link is dropped.
            while (Game.CaptureStateManager.HasState(StateCapture.DeviceInitialized) == false)
            {
                Thread.Sleep(10);
                i++;

                if (i > 1000)
                {
                    Game.VideoCaptureApi.TraceLine(TraceLevel.Warning, "SELVEVEX_URL_Listener.OnUrlReceived(..): Device initialization timeout");
                    return;
                }
            }

            // The link is handled on the sidebar's UI thread. PreviousProfileShare is set only for
            // the length of HandleReceiveLink and then cleared to an empty string.
            SidebarCapture.BeginInvoke((MethodInvoker)delegate
            {
                // The device settings dialog that the link opens imports it from latestLink.
                PreviousProfileShare = Link;
                SidebarCapture.HandleReceiveLink(Link);
                PreviousProfileShare = "";
            });
        }
        #endregion

        /// <summary>
        /// Like the other title-bar buttons, only a left click acts. Other buttons return without
        /// effect.
        /// </summary>
        private void buttonMinimize_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;


            WindowState = FormWindowState.Minimized;
        }

        /// <summary>
        /// Maximize is the same fullscreen toggle that a title-bar double-click triggers.
        /// </summary>
        private void buttonMaximize_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;


            ToggleMaximize();
        }

        private void buttonClose_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;


            Close();
        }

        /// <summary>
        /// A left click opens the global settings.
        /// </summary>
        private void buttonSettings_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            OpenGlobalSettings();
        }

        private void buttonAbout_MouseClick(object sender, MouseEventArgs e)
        {
            // Dialog state is saved before the button check, and the early return for a non-left
            // click makes the matching restore call.
            PreserveDialogState(true, base.Handle);
            if (e.Button != MouseButtons.Left)
            {
                PreserveDialogState(false, base.Handle);
                return;
            }
            // With no context menu created, the click only saves and restores the dialog state.
            if (mContextMenu != null)
            {
                Rectangle rectangle = buttonAbout.RectangleToScreen(buttonAbout.ClientRectangle);
                // The menu opens under the buttonAbout control, at its bottom-left corner in screen
                // coordinates.
                mContextMenu.Show(rectangle.Left, rectangle.Bottom);
            }
            PreserveDialogState(false, base.Handle);
        }

        /// <summary>
        /// Switches the main area to the capture page.
        /// </summary>
        private void buttonCapture_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;


            SetSidebarEx(GameCapturePage.Capture);
        }

        /// <summary>
        /// Switches the main area to the edit page.
        /// </summary>
        private void buttonEdit_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;


            SetSidebarEx(GameCapturePage.Edit);
        }

        private void buttonBetaLogo_MouseClick(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Every path returns false. While mbMessageHookEnabled is set the handler does nothing at
        /// all. In fullscreen it only keeps the cursor visible and restarts or opens the auto-hide
        /// sidebar. In a normal window it either picks a resize cursor or moves or resizes the
        /// window.
        /// </summary>
        private bool MessageHook_MouseMove(object sender, MouseEventArgs e)
        {
            if (mbMessageHookEnabled)
            {
                return false;
            }
            ShowCursor = true;
            if (mbFullscreen)
            {
                if (mbSidebarShown)
                {
                    // Stop followed by Start restarts the auto-hide countdown, so the sidebar
                    // stays open as long as the mouse keeps moving.
                    if (mTimerMouseMove != null && mbAutoHideSidebar)
                    {
                        mTimerMouseMove.Stop();
                        mTimerMouseMove.Start();
                    }
                }
                else if (Game.Settings.Application_AutoHideSidebar)
                {
                    ShowSidebar(true);
                }
                return false;
            }
            Point point = base.PointToClient(System.Windows.Forms.Cursor.Position);
            // Hover phase: the cursor position sets mSizingType. Corners take precedence over
            // edges. Example: a point within FORM_SIZING_AREA of both the left and the top border
            // gives SizeNWSE and TopLeft.
            if (!mbMouseDragging)
            {
                // With a button already held the hit test is skipped, so dragging across an edge
                // does not change the resize mode part way through.
                if (Control.MouseButtons != 0)
                {
                    return false;
                }
                System.Windows.Forms.Cursor cursor = base.Cursor;
                if (point.X <= GameCaptureGlobals.FORM_SIZING_AREA)
                {
                    if (point.Y <= GameCaptureGlobals.FORM_SIZING_AREA)
                    {
                        cursor = Cursors.SizeNWSE;
                        mSizingType = SizingType.TopLeft;
                    }
                    else if (point.Y >= base.Height - GameCaptureGlobals.FORM_SIZING_AREA)
                    {
                        cursor = Cursors.SizeNESW;
                        mSizingType = SizingType.BottomLeft;
                    }
                    else
                    {
                        cursor = Cursors.SizeWE;
                        mSizingType = SizingType.Left;
                    }
                }
                else if (point.X >= base.Width - GameCaptureGlobals.FORM_SIZING_AREA)
                {
                    if (point.Y <= GameCaptureGlobals.FORM_SIZING_AREA)
                    {
                        cursor = Cursors.SizeNESW;
                        mSizingType = SizingType.TopRight;
                    }
                    else if (point.Y >= base.Height - GameCaptureGlobals.FORM_SIZING_AREA)
                    {
                        cursor = Cursors.SizeNWSE;
                        mSizingType = SizingType.BottomRight;
                    }
                    else
                    {
                        cursor = Cursors.SizeWE;
                        mSizingType = SizingType.Right;
                    }
                }
                else if (point.Y <= GameCaptureGlobals.FORM_SIZING_AREA)
                {
                    cursor = Cursors.SizeNS;
                    mSizingType = SizingType.Top;
                }
                else if (point.Y >= base.Height - GameCaptureGlobals.FORM_SIZING_AREA)
                {
                    cursor = Cursors.SizeNS;
                    mSizingType = SizingType.Bottom;
                }
                else
                {
                    cursor = Cursors.Arrow;
                    mSizingType = SizingType.None;
                }
                // An unchanged cursor means the sizing type found is the same as before, so
                // nothing else needs updating.
                if (cursor == base.Cursor)
                {
                    return false;
                }
                // When ShowSizingCursor refuses, the cursor, resize mode and sizing type are all
                // reset, and a later drag moves the window instead of resizing it.
                if (ShowSizingCursor(this))
                {
                    base.Cursor = cursor;
                    if (Cursors.Arrow == base.Cursor)
                    {
                        mbResizeMode = false;
                    }
                    else
                    {
                        mbResizeMode = true;
                    }
                }
                else
                {
                    base.Cursor = Cursors.Arrow;
                    mbResizeMode = false;
                    mSizingType = SizingType.None;
                }
            }
            else
            {
                // Dragging or resizing: mLastMousePoint is the client point of the previous event, so
                // deltaX/deltaY are the movement since then, positive when the mouse moved left or
                // up.
                Rectangle rectangle = base.Bounds;
                int deltaX = mLastMousePoint.X - point.X;
                int deltaY = mLastMousePoint.Y - point.Y;
                // Example for Left: last X 100, current X 90 gives deltaX 10. X moves 10 left and
                // Width grows 10, so the right edge stays in place. For Right, the same delta
                // shrinks Width by 10.
                if (mbResizeMode)
                {
                    switch (mSizingType)
                    {
                        case SizingType.Left:
                            rectangle.X -= deltaX;
                            rectangle.Width += deltaX;
                            break;
                        case SizingType.Right:
                            rectangle.Width -= deltaX;
                            break;
                        case SizingType.Top:
                            rectangle.Y -= deltaY;
                            rectangle.Height += deltaY;
                            break;
                        case SizingType.Bottom:
                            rectangle.Height -= deltaY;
                            break;
                        case SizingType.TopLeft:
                            rectangle.X -= deltaX;
                            rectangle.Width += deltaX;
                            rectangle.Y -= deltaY;
                            rectangle.Height += deltaY;
                            break;
                        case SizingType.BottomLeft:
                            rectangle.X -= deltaX;
                            rectangle.Width += deltaX;
                            rectangle.Height -= deltaY;
                            break;
                        case SizingType.TopRight:
                            rectangle.Width -= deltaX;
                            rectangle.Y -= deltaY;
                            rectangle.Height += deltaY;
                            break;
                        case SizingType.BottomRight:
                            rectangle.Width -= deltaX;
                            rectangle.Height -= deltaY;
                            break;
                    }
                    // Clamp to MinimumSize. The point is shifted by the shortfall and deltaX is
                    // worked out again, so the stored mouse point tracks the clamped edge and not
                    // the cursor. For an edge that moves the origin, X is pulled back by the
                    // shortfall so the opposite edge does not move.
                    if (rectangle.Width < base.MinimumSize.Width)
                    {
                        if (mSizingType == SizingType.Right || mSizingType == SizingType.BottomRight || mSizingType == SizingType.TopRight)
                        {
                            point.X += base.MinimumSize.Width - rectangle.Width;
                        }
                        else
                        {
                            point.X -= base.MinimumSize.Width - rectangle.Width;
                        }
                        deltaX = mLastMousePoint.X - point.X;
                        if (rectangle.X != base.Bounds.X)
                        {
                            // Example: the Left edge is dragged 10 px right while the width is
                            // already at the minimum of 400. X gains 10 and Width becomes 390. The
                            // shortfall of 10 is taken off X again, restoring the original X, and
                            // Width is set back to 400.
                            rectangle.X -= base.MinimumSize.Width - rectangle.Width;
                        }
                        rectangle.Width = base.MinimumSize.Width;
                    }
                    // Same clamp vertically. The Top edge kinds shift the point one way and the
                    // Bottom kinds the other, mirroring the horizontal case.
                    if (rectangle.Height < base.MinimumSize.Height)
                    {
                        if (mSizingType == SizingType.Top || mSizingType == SizingType.TopLeft || mSizingType == SizingType.TopRight)
                        {
                            point.Y -= base.MinimumSize.Height - rectangle.Height;
                        }
                        else
                        {
                            point.Y += base.MinimumSize.Height - rectangle.Height;
                        }
                        deltaY = mLastMousePoint.Y - point.Y;
                        if (rectangle.Y != base.Bounds.Y)
                        {
                            rectangle.Y -= base.MinimumSize.Height - rectangle.Height;
                        }
                        rectangle.Height = base.MinimumSize.Height;
                    }
                }
                else
                {
                    // A plain move shifts both coordinates by the delta and leaves the size
                    // unchanged.
                    rectangle.X -= deltaX;
                    rectangle.Y -= deltaY;
                }
                // When the bounds have not changed, mLastMousePoint is not updated either, so
                // small movements build up until they change the bounds.
                if (!(base.Bounds != rectangle))
                {
                    return false;
                }
                // When the window origin moves, the cursor's client coordinates move with it, so
                // the delta is added back to keep mLastMousePoint relative to the original grab point. Without
                // this the window would drift away from the cursor.
                if (rectangle.X != base.Bounds.X)
                {
                    point.X += deltaX;
                }
                if (rectangle.Y != base.Bounds.Y)
                {
                    point.Y += deltaY;
                }
                mLastMousePoint = point;
                // A move that only changes position stops here. A size change also resets a paused
                // video window and posts a Refresh, so the repaint runs after the new Bounds are
                // processed.
                bool sizeChanged = base.Bounds.Size != rectangle.Size;
                base.Bounds = rectangle;
                if (!sizeChanged)
                {
                    return false;
                }
                ResetVideoWindowIfPaused();
                BeginInvoke((MethodInvoker)base.Refresh);
            }
            return false;
        }

        /// <summary>
        /// Begins a drag or resize on left-button presses that HandleMouse accepts. Keyboard focus
        /// goes to the active video pane first, so arrow keys reach it afterwards.
        /// </summary>
        private bool MessageHook_MouseDown(object sender, MouseEventArgs e)
        {
            if (mbMessageHookEnabled)
            {
                return false;
            }
            if (MouseButtons.Left != e.Button)
            {
                return false;
            }
            if (!HandleMouse(this))
            {
                return false;
            }
            if (activeSidebar == captureSidebar1)
            {
                if (activeSidebar.VideoWindow != null)
                {
                    activeSidebar.VideoWindow.Focus();
                }
            }
            else if (activeSidebar == editSidebar1 && gameCaptureEditor1 != null)
            {
                gameCaptureEditor1.Focus();
            }
            // The grab point is taken in client coordinates, the same space MouseMove uses for its
            // deltas.
            Point point = base.PointToClient(System.Windows.Forms.Cursor.Position);
            mLastMousePoint = point;
            mbMouseDragging = true;
            // mbResizeMode was set by the last hover hit test. Both sidebars are notified, not
            // only the active one.
            if (mbResizeMode)
            {
                if (captureSidebar1 != null)
                {
                    captureSidebar1.OnBeginResizing();
                }
                if (editSidebar1 != null)
                {
                    editSidebar1.OnBeginResizing();
                }
            }
            return false;
        }

        /// <summary>
        /// No button check here: any release ends the drag. mbResizeMode is not cleared, so the
        /// next hover hit test decides it again.
        /// </summary>
        private bool MessageHook_MouseUp(object sender, MouseEventArgs e)
        {
            if (mbMessageHookEnabled)
            {
                return false;
            }
            // mSizingType is whatever the last hover hit test set, so the thumbnail clip is
            // refreshed after any release near an edge, not only after a real resize.
            if (SizingType.None != mSizingType)
            {
                if (activeSidebar != null && activeSidebar.VideoWindow != null)
                {
                    UpdateThumbnailClip(activeSidebar.VideoWindow.VisiblePanel);
                }
            }
            mbMouseDragging = false;
            if (mbResizeMode)
            {
                if (captureSidebar1 != null)
                {
                    captureSidebar1.OnEndResizing();
                }
                if (editSidebar1 != null)
                {
                    editSidebar1.OnEndResizing();
                }
            }
            return false;
        }

        /// <summary>
        /// Auto-hide countdown, enabled only in fullscreen. When the sidebar is shown, the sidebar
        /// is kept while the cursor is inside the form but not over the video window. Otherwise the
        /// sidebar may be hidden and the timer turned off.
        /// </summary>
        private void timerMouseMove_Tick(object sender, EventArgs e)
        {
            // While mbSidebarShown is false, the timer only hides the cursor in fullscreen when neither the
            // mContextMenu menu nor mbContextMenuOpen is open.
            if (!mbSidebarShown)
            {
                if (mbFullscreen && !mContextMenu.Visible && !mbContextMenuOpen)
                {
                    ShowCursor = false;
                }
                return;
            }
            try
            {
                if (activeSidebar != null && activeSidebar.VideoWindow != null)
                {
                    Point point = System.Windows.Forms.Cursor.Position;
                    bool overVideoWindow = false;
                    bool outsideForm = false;
                    try
                    {
                        VideoWindow videoWindow = activeSidebar.VideoWindow;
                        overVideoWindow = videoWindow.ClientRectangle.Contains(videoWindow.PointToClient(point));
                        outsideForm = !base.Bounds.Contains(point);
                    }
                    catch (Exception exception)
                    {
                        Game.DumpException(exception, false, true);
                    }
                    // If the inner check threw, both flags stay false and the sidebar is kept. An
                    // exception in the outer block, or a missing sidebar or video window, reaches
                    // the hide step instead.
                    if (!overVideoWindow && !outsideForm)
                    {
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                Game.VideoCaptureApi.TraceLine(TraceLevel.Error, "WndMain.timerMouseMove_Tick(obj, e): " + ex.Message);
            }
            // The timer is disabled even when the setting keeps the sidebar open, so the tick runs
            // only once per countdown.
            if (Game.Settings.Application_AutoHideSidebar)
            {
                ShowSidebar(false);
            }
            mTimerMouseMove.Enabled = false;
        }

        /// <summary>
        /// Runs once: the timer is disposed and cleared before any other work. Closing and showing
        /// the popover are posted with BeginInvoke so that they run on the form's thread.
        /// </summary>
        private void timerDelayedInitialization_Tick(object state)
        {
            mTimerDelayedInitialization.Dispose();
            mTimerDelayedInitialization = null;
            bool restartRequired = false;
            try
            {
                // An exception from the update check is traced and counts as no restart needed, so
                // the startup popover is still shown.
                restartRequired = CheckForUpdates(Game.Settings.CheckForBetaVersions, false, Game.Settings.Application_CheckForUpdates, false);
            }
            catch (Exception ex)
            {
                Game.VideoCaptureApi.TraceLine(TraceLevel.Error, ex.Message);
            }
            if (restartRequired)
            {
                // When an update needs a restart, the form closes and the tag popover is skipped.
                this.BeginInvoke((MethodInvoker)delegate
                {
                    Close();
                });
                return;
            }
            this.BeginInvoke((MethodInvoker)delegate
            {
                PopoverTags popoverTags = new PopoverTags();
                PopoverWindow popoverWindow = new PopoverWindow(popoverTags, null);
                popoverWindow.InitMode = true;
                popoverWindow.Show(null, null);
            });
        }

        /// <summary>
        /// The timer disables itself first, so the reboot check runs once. A positive result
        /// requests a device system reboot and then closes the form.
        /// </summary>
        private void timerRebootCheck_Tick(object sender, EventArgs e)
        {
            mTimerRebootCheck.Enabled = false;
            bool rebootRequired = CheckForReboot();
            if (rebootRequired)
            {
                Game.VideoCaptureApi.Device_SystemReboot();
                Close();
            }
        }

        /// <summary>
        /// A double-click anywhere on the title bar panel toggles fullscreen, whatever the button.
        /// </summary>
        private void tableLayoutPanelTitleBar_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            ToggleMaximize();
        }

        /// <summary>
        /// Supplies a 10-pixel-wide strip along the left edge of the capture sidebar, from below
        /// the title bar to the bottom of the form. If the capture sidebar, UI manager or main form
        /// is missing, Rectangle.Empty is returned.
        /// </summary>
        private void previewShadowWnd_GetRectDelegate(out Rectangle rect)
        {
            rect = Rectangle.Empty;
            if (SidebarCapture == null)
            {
                return;
            }
            if (Game.UiManager == null)
            {
                return;
            }
            if (Game.UiManager.MainForm == null)
            {
                return;
            }
            // Example with Top 100, both title bar heights 30, Height 700, Right 1300 and a
            // sidebar width of 300: the rect is (1000, 130, 10, 670). In fullscreen the strip
            // starts one pixel higher and is one pixel taller: (1000, 129, 10, 671).
            int top = base.Top + TitleBarHeight;
            int height = base.Height - Game.UiManager.MainForm.TitleBarHeight;
            if (mbFullscreen)
            {
                top--;
                height++;
            }
            rect.Location = new Point(base.Right - SidebarCapture.Width, top);
            rect.Size = new Size(10, height);
        }

        /// <summary>
        /// Toggles between filling the current screen and the saved windowed rectangle. A minimized
        /// window is left alone. mbFullscreen flips only if the target bounds differ from the
        /// current ones.
        /// </summary>
        public void ToggleMaximize()
        {
            Game.VideoCaptureApi.TraceIn(base.Name, "ToggleMaximize(..)");
            if (WindowState == FormWindowState.Minimized)
            {
                return;
            }
            // The auto-hide timer is stopped during the switch and enabled again only if the
            // result is fullscreen.
            mTimerMouseMove.Enabled = false;
            Rectangle bounds = base.Bounds;
            if (!mbFullscreen)
            {
                Game.VideoCaptureApi.TraceLine(TraceLevel.Info, "ToggleMaximize(..): Maximizing Window");
                Screen screen = Screen.FromHandle(base.Handle);
                if (screen != null)
                {
                    bounds = screen.Bounds;
                }
                // The windowed rectangle is saved only when the window is not docked to a screen
                // side, so restoring does not return to a docked layout.
                if (base.Bounds != GetBoundsDockedToSide(true, screen) && base.Bounds != GetBoundsDockedToSide(false, screen))
                {
                    mSmallFormRectWhileNonFSAnim = base.Bounds;
                }
                Cursor = Cursors.Default;
                buttonMaximize.ImagePushed = Resources.win_restore_mousedown;
                buttonMaximize.ImageRegular = Resources.win_restore_active;
                // With auto-hide off, the sidebar and editor are hidden when entering fullscreen.
                if (!Game.Settings.Application_AutoHideSidebar)
                {
                    ShowSidebarAndEditor(false);
                }
            }
            else
            {
                Game.VideoCaptureApi.TraceLine(TraceLevel.Info, "ToggleMaximize(..): Restoring Window");
                WindowState = FormWindowState.Normal;
                // Restores to mSmallFormRectWhileNonFSAnim as last saved while entering
                // fullscreen.
                bounds = mSmallFormRectWhileNonFSAnim;
                ShowCursor = true;
                buttonMaximize.ImagePushed = Resources.win_maximize_mousedown;
                buttonMaximize.ImageRegular = Resources.win_maximize_active;
            }
            Game.VideoCaptureApi.TraceLine(TraceLevel.Info, "ToggleMaximize(..): New bounds -> " + bounds.ToString());
            ForceRepaintForRedstone();
            // With identical bounds nothing is toggled and mbFullscreen stays unchanged.
            if (base.Bounds == bounds)
            {
                Game.VideoCaptureApi.TraceLine(TraceLevel.Info, "ToggleMaximize(..): New bounds equals old bounds.");
                Game.VideoCaptureApi.TraceOut(base.Name, "ToggleMaximize(..)");
                return;
            }
            // When leaving fullscreen with the sidebar hidden, the sidebar and editor are shown
            // again, because the windowed layout has no auto-hide.
            if (mbFullscreen && !mbSidebarShown)
            {
                ShowSidebarAndEditor(true);
            }
            // ShowTitleBar receives the old mbFullscreen value, so the title bar is shown when leaving
            // fullscreen and hidden when entering it. The flag flips only after the new Bounds are
            // applied.
            ShowTitleBar(mbFullscreen, true);
            base.Bounds = bounds;
            mbFullscreen = !mbFullscreen;
            mTimerMouseMove.Enabled = mbFullscreen;
            if (gameCaptureEditor1 != null && gameCaptureEditor1.Visible)
            {
                gameCaptureEditor1.UpdateEditorControls();
            }
            // The preview shadow and the editor controls depend on the new bounds, so they are
            // updated after Bounds is set.
            if (mPreviewShadow != null)
            {
                mPreviewShadow.UpdateBounds();
            }
            // Overlay indicators follow the fullscreen state only when the display mode setting is
            // fullscreen.
            if (Game.Settings.FullscreenStateOverlayDisplayMode == GameCapture.Controls.OverlayDisplayMode.fullscreen)
            {
                ShowOverlayIndicators(mbFullscreen);
            }
            UpdateFullscreenSidebarContextItems();
            ResetVideoWindowIfPaused();
            Game.VideoCaptureApi.TraceOut(base.Name, "ToggleMaximize(..)");
        }

        /// <summary>
        /// Sends the reset to the control bar or the editor, depending on which sidebar is active.
        /// If neither sidebar is active, or the needed target is null, nothing happens.
        /// </summary>
        private void ResetVideoWindowIfPaused()
        {
            if (activeSidebar == captureSidebar1)
            {
                if (Game.UiManager.ControlBar != null)
                {
                    Game.UiManager.ControlBar.ResetVideoWindowIfPaused();
                }
            }
            else if (activeSidebar == editSidebar1 && Game.UiManager.Editor != null)
            {
                Game.UiManager.Editor.ResetVideoWindowIfPaused();
            }
        }

        /// <summary>
        /// Changes the row heights of the outer table, so the layout is skipped when that table is
        /// missing or has no rows. The preview shadow bounds are updated in every case.
        /// </summary>
        private void ShowTitleBar(bool show, bool justRemoveLeftPart = true)
        {
            if (tableLayoutPanelOuterWrapper != null && tableLayoutPanelOuterWrapper.RowCount > 0)
            {
                // When hiding, row 0 collapses. With justRemoveLeftPart, row 1 takes the sizeTitleBarHeight
                // height and tableLayoutPanelWindowControls spans both rows, so part of the bar stays visible.
                if (!show)
                {
                    tableLayoutPanelOuterWrapper.RowStyles[0].Height = 0f;
                    // When justRemoveLeftPart is false, only row 0 collapses and row 1 keeps its
                    // current height.
                    if (justRemoveLeftPart)
                    {
                        tableLayoutPanelOuterWrapper.RowStyles[1].Height = sizeTitleBarHeight;
                        tableLayoutPanelOuterWrapper.SetRowSpan(tableLayoutPanelWindowControls, 2);
                    }
                }
                else
                {
                    // Showing restores the normal layout: a title-bar-height first row, an empty
                    // second row and the window controls back in a single row.
                    tableLayoutPanelOuterWrapper.RowStyles[0].Height = sizeTitleBarHeight;
                    tableLayoutPanelOuterWrapper.RowStyles[1].Height = 0f;
                    tableLayoutPanelOuterWrapper.SetRowSpan(tableLayoutPanelWindowControls, 1);
                }
                tableLayoutPanelTitleBar.Visible = show;
            }
            if (mPreviewShadow != null)
            {
                mPreviewShadow.UpdateBounds();
            }
        }
    }
}
