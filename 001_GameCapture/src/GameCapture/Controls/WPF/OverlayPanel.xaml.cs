/*
 * Hosts the overlay elements in a transparent WPF window that sits over a WinForms preview
 * control, sized to the part of that control the video's aspect ratio fills. Window_Loaded reads
 * the DPI factors, sets the owner and window style, and starts the message hook; AlignToControl
 * depends on those DPI factors, so before the window loads it sizes with a factor of 1.0.
 * Selection is the IsSelected flag on each OverlayWindow child of overlayCanvas. The nudge,
 * resize, depth, delete and copy actions driven by the hook's key handler apply to every selected
 * child. Preview key events and drag-and-drop of image files are passed on to the main form and
 * its control bar.
 */
using System;
using System.Linq;
using System.Threading;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Shapes;

using Obvoto.VideoCapture;
using Obvoto.BaseClasses;

using GameCapture.GameCaptureUI;

namespace GameCapture.Controls.WPF
{
    public partial class OverlayPanel : Window
    {
        /// <summary>
        /// Created once by InitMessageHook; its KeyDown event drives the keyboard manipulation of
        /// selected overlays.
        /// </summary>
        private MessageHook m_messageHook = null;

        /// <summary>
        /// Device pixels per WPF unit, read from the composition target in Window_Loaded; 1.5 at
        /// 150% scaling, and 1.0 until the window has loaded.
        /// </summary>
        private double xPixelConversion = 1.0;
        private double yPixelConversion = 1.0;
        /// <summary>
        /// When false, the main form becomes the owner window and AdjustZOrder does nothing, so
        /// stacking follows the owner.
        /// </summary>
        private bool displayOnMainWindow = false;

        /// <summary>
        /// Gives -1 when overlayCanvas does not exist yet, which callers can treat as "no limit
        /// known".
        /// </summary>
        public int MinimumVisibleOverlayPartSize { get { return overlayCanvas != null ? overlayCanvas.MinimumVisibleElementEdgeSize : -1; } }
        public double SnapToEdgeWidth { get { return overlayCanvas != null ? overlayCanvas.SnapToEdgeWidth : DragCanvas.DefaultSnapToEdgeWidth; } }

        public EGCPoint overlaySetCanvasSize = null;

        public OverlayPanel()
        {
            // The preview handlers are attached after InitializeComponent, so the window's tree
            // already exists when they are registered.
            InitializeComponent();

            // Track key down and up so we can capture keys that WinForms doesn't always catch. Ex.: Ctrl+C 
            AddHandler(Keyboard.PreviewKeyDownEvent, new KeyEventHandler(HandlePKeyDownEvent));
            AddHandler(Keyboard.PreviewKeyUpEvent, new KeyEventHandler(HandlePKeyUpEvent));
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Get the DPI scaling
            PresentationSource presentationsource = PresentationSource.FromVisual(this);
            if (presentationsource != null && presentationsource.CompositionTarget != null)
            {
                // M11 and M22 of TransformToDevice are the horizontal and vertical scale from WPF
                // units to device pixels.
                Matrix matrix = presentationsource.CompositionTarget.TransformToDevice;
                xPixelConversion = matrix.M11;
                yPixelConversion = matrix.M22;
            }

            WindowInteropHelper wndHelper = new WindowInteropHelper(this);
            // Setting Owner keeps this window above the main form and makes it minimize with it.
            if (!displayOnMainWindow)
                wndHelper.Owner = Game.UiManager.MainForm.Handle;

            #region Make window a tool window (WS_EX_TOOLWINDOW)

            // OR-ing the flag into the current extended style keeps every style bit already set on
            // the window.
            Int64 windowLongPtr = Win32.GetWindowLongPtr(wndHelper.Handle, Win32.GWL_EXSTYLE).ToInt64();
            windowLongPtr = windowLongPtr | 0x80;

            Win32.SetWindowLongPtr(wndHelper.Handle, Win32.GWL_EXSTYLE, new IntPtr(windowLongPtr));

            #endregion

            // The hook is started only after the window handle exists.
            InitMessageHook();
        }

        /// <summary>
        /// Places the window over the region of parentControl that a video of the given aspect
        /// ratio fills when letterboxed or pillarboxed, and does nothing while the window is
        /// hidden.
        /// </summary>
        public void AlignToControl(System.Windows.Forms.UserControl parentControl, VideoCapture_AspectRatio aspectRatio)
        {
            if (Visibility != Visibility.Visible)
                return;

            System.Windows.Forms.Screen screen = System.Windows.Forms.Screen.FromControl(parentControl);

            {
                // PointToScreen returns the control's top-left corner in device pixels, the same
                // units as the WinForms Width and Height below.
                double newLeft = Convert.ToDouble(parentControl.PointToScreen(new System.Drawing.Point(0, 0)).X);
                double newTop = Convert.ToDouble(parentControl.PointToScreen(new System.Drawing.Point(0, 0)).Y);

                double oldWidth = Convert.ToDouble(parentControl.Width);
                double oldHeight = Convert.ToDouble(parentControl.Height);

                double oldRatio = oldWidth / oldHeight;
                // An aspectRatio value of 0 selects 4:3, and every other value selects 16:9.
                double newRatio = (int)aspectRatio == 0 ? 4.0 / 3.0 : 16.0 / 9.0;

                // this is in xaml coordinates i.e. measured in 96 pixels per inch:
                double targetLeft = 0;
                double targetTop = 0;
                double targetWidth = 0;
                double targetHeight = 0;
                // A control wider than the video ratio gets side bars: 1920x800 is 2.4 against
                // 16:9's 1.78, so the width becomes 800*1.78 = 1422 and hPad = (1920-1422)/2 = 249
                // on each side.
                if (oldRatio > newRatio)
                {
                    targetWidth = parentControl.Height * newRatio;
                    targetHeight = parentControl.Height;

                    double hPad = (parentControl.Width - parentControl.Height * newRatio) / 2;
                    targetLeft = newLeft + hPad;
                    targetTop = newTop;
                }
                else
                {
                    // A control taller than the ratio, or one that matches it exactly, keeps its
                    // full width and gets bars above and below.
                    targetWidth = parentControl.Width;
                    targetHeight = parentControl.Width / newRatio;

                    double vPad = (parentControl.Height - parentControl.Width / newRatio) / 2;
                    targetLeft = newLeft;
                    targetTop = newTop + vPad - 1;
                }

                // Dividing by the DPI factor turns device pixels into WPF units: at 1.5, a width
                // of 1422 pixels becomes 948 units. A factor of zero leaves the value unconverted.
                if (xPixelConversion != 0)
                {
                    targetLeft = targetLeft / xPixelConversion;
                    targetWidth = targetWidth / xPixelConversion;
                }

                if (yPixelConversion != 0)
                {
                    targetTop = targetTop / yPixelConversion;
                    targetHeight = targetHeight / yPixelConversion;
                }

                Left = targetLeft;
                Top = targetTop;
                Width = targetWidth;
                Height = targetHeight;
            }

            // Passing IntPtr.Zero means this window goes to the top of the order and not below any
            // particular sticker.
            AdjustZOrder(IntPtr.Zero);
        }

        /// <summary>
        /// Any exception from adding the child is swallowed, so a failed add leaves the canvas
        /// unchanged without telling the caller.
        /// </summary>
        public void AddOverlay(OverlayWindow overlay)
        {
            try
            {
                overlayCanvas.Children.Add(overlay);
            }
            catch
            {
            }
        }

        public void RemoveOverlay(OverlayWindow overlay)
        {
            try
            {
                overlayCanvas.Children.Remove(overlay);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Deletes every selected overlay by calling its own RemoveOverlay, which is how the Delete
        /// key takes effect.
        /// </summary>
        private void RemoveAllSelectedOverlays()
        {
            try
            {
                // Cast throws when any child is not an OverlayWindow; the catch then swallows it,
                // so nothing is removed.
                List<OverlayWindow> overlayList = overlayCanvas.Children.Cast<OverlayWindow>().ToList();
                List<OverlayWindow> iterationList = new List<OverlayWindow>();

                foreach (OverlayWindow overlayWindow in overlayList)
                {
                    iterationList.Add(overlayWindow);
                }

                // Walking a separate list means that whatever RemoveOverlay does to the canvas's
                // children does not disturb this loop.
                foreach (OverlayWindow overlayWindow in iterationList)
                {
                    if (overlayWindow.IsSelected)
                        overlayWindow.RemoveOverlay();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Linear search of the canvas children that returns the first overlay with a matching id,
        /// or null when none matches or the search throws.
        /// </summary>
        public OverlayWindow GetOverlayForId(uint overlayID)
        {
            try
            {
                foreach (object j in overlayCanvas.Children)
                {
                    OverlayWindow overlay = (j as OverlayWindow);

                    if (overlay != null && overlay.OverlayId == overlayID)
                        return overlay;
                }
            }
            catch
            {
            }

            return null;
        }

        public void Clear()
        {
            try
            {
                // Need to select all overlays to remove any effect of any cropping tool that might still be visible
                SelectOverlay(null, true, false);
                // Deselection runs first, while the overlays are still children the loop can
                // reach.
                overlayCanvas.Children.Clear();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Replaces the canvas contents with the given list in its order and then selects the first
        /// child. An empty list leaves nothing selected.
        /// </summary>
        public void UpdateOverlays(List<OverlayWindow> overlays)
        {
            Clear();
            foreach (OverlayWindow overlay in overlays)
            {
                AddOverlay(overlay);
            }

            if (overlayCanvas.Children.Count > 0)
            {
                SelectOverlay(overlayCanvas.Children[0] as OverlayWindow, true);
            }
        }

        /// <summary>
        /// With deselectAllOthers true, every child other than overlayWindow is deselected and
        /// overlayWindow is selected, so passing null deselects all of them. With false, only the
        /// match is selected and the others keep their state.
        /// </summary>
        public void SelectOverlay(OverlayWindow overlayWindow, bool deselectAllOthers = true, bool removeCroppingFromAllOthers = false)
        {
            foreach (object j in overlayCanvas.Children)
            {
                OverlayWindow overlay = (j as OverlayWindow);
                // Children that are not OverlayWindow fail the null checks in both branches and
                // are skipped.
                if (deselectAllOthers && overlay != null && overlay != overlayWindow)
                    overlay.IsSelected = false;
                else if (overlayWindow != null && overlay == overlayWindow)
                    overlayWindow.IsSelected = true;
            }
        }

        /// <summary>
        /// Passes null, so every overlay on the canvas is deselected.
        /// </summary>
        public void RemoveNonDefaultStateFromOverlays()
        {
            SelectOverlay(null, true, true);
        }

        // Method to adjust the order of our stickers in windows' representation (z order) - it's the tricky part:
        public void AdjustZOrder(IntPtr hwdTop)
        {
            // With an owner window, Windows already keeps this window above the main form.
            if (!displayOnMainWindow)
                return; // in this case we're handling the z order in accordance with our Owner window.

            if (Game.UiManager == null)
                return;

            if (Game.UiManager?.MainForm == null)
                return;

            // Timer so the Z order adjustment takes effect wil the windows are actually created:
            var timer = new System.Threading.Timer(
                (state) =>
                {
                    // The timer callback is not on the UI thread, so the window's handle is read
                    // and repositioned through the dispatcher.
                    Dispatcher.BeginInvoke(new Obvoto.BaseClasses.VoidDelegate(delegate
                        {
                            var sticker = PresentationSource.FromVisual(this) as HwndSource;

                            if (sticker != null)
                            {
                                // While the main form is in front, this window always goes to the
                                // top, whatever hwdTop says.
                                if (Game.UiManager.MainForm.Handle == Obvoto.BaseClasses.Win32.GetForegroundWindow())
                                {
                                    // the first shown sticker on top of main window:
                                    Win32.SetWindowPos(sticker.Handle, Win32.HWND_TOP, 0, 0, 0, 0, Win32.SWP_NOSIZE | Win32.SWP_NOACTIVATE | Win32.SWP_NOMOVE);
                                }
                                else
                                {
                                    if (IntPtr.Zero == hwdTop)
                                    {
                                        // the first shown sticker on top of main window:
                                        Win32.SetWindowPos(sticker.Handle, Win32.HWND_TOP, 0, 0, 0, 0, Win32.SWP_NOSIZE | Win32.SWP_NOACTIVATE | Win32.SWP_NOMOVE);
                                    }
                                    else
                                    {
                                        // any other sticker to be displayed on top of next (hwdTop) sticker:
                                        Win32.SetWindowPos(sticker.Handle, hwdTop, 0, 0, 0, 0, Win32.SWP_NOSIZE | Win32.SWP_NOACTIVATE | Win32.SWP_NOMOVE);
                                    }
                                }
                            }
                        })
                    );
                },
                null, 2, 0);
        }

        /// <summary>
        /// Each overlay recomputes its layout from the new canvas size. The foreach cast assumes
        /// every child is an OverlayWindow and throws if one is not.
        /// </summary>
        private void overlayCanvas_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            foreach (OverlayWindow overlay in overlayCanvas.Children)
            {
                overlay.UpdateSizeAndPosition();
            }
        }

        /// <summary>
        /// The preview event tunnels before the overlays' own handlers, so the main form is brought
        /// forward before an overlay handles the click.
        /// </summary>
        private void overlayCanvas_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Compares the main form's handle with the foreground window to see whether a click
            // here would leave the main form inactive.
            bool mainWindowNeedsActivation = Game.UiManager.MainForm.Handle != Obvoto.BaseClasses.Win32.GetForegroundWindow();

            if (mainWindowNeedsActivation)
            {
                // Activate the main window
                Game.UiManager.MainForm.BringToFront();

                // After the main window is activated, we need to focus back on ourselves so we can track hotkey actions
                Focus();
            }
        }
        /// <summary>
        /// Forwards every key press to the main form as a WinForms virtual-key code.
        /// </summary>
        private void HandlePKeyDownEvent(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                // Alt combinations and F10 arrive as Key.System with the real key in SystemKey, so
                // that key is sent instead.
                case System.Windows.Input.Key.System:
                    Game.UiManager.MainForm.SetKeys((System.Windows.Forms.Keys)KeyInterop.VirtualKeyFromKey(e.SystemKey));
                    break;
                default:
                    Game.UiManager.MainForm.SetKeys((System.Windows.Forms.Keys)KeyInterop.VirtualKeyFromKey(e.Key));
                    break;
            }
        }

        /// <summary>
        /// Forwards key releases in the same way as key presses, and sends Escape explicitly as the
        /// WinForms Escape value.
        /// </summary>
        private void HandlePKeyUpEvent(object sender, KeyEventArgs e)
        {
            switch (e.Key)
            {
                case System.Windows.Input.Key.System:
                    Game.UiManager.MainForm.SetKeys((System.Windows.Forms.Keys)KeyInterop.VirtualKeyFromKey(e.SystemKey));
                    break;
                case System.Windows.Input.Key.Escape:
                    Game.UiManager.MainForm.SetKeys(System.Windows.Forms.Keys.Escape);
                    break;
                default:
                    Game.UiManager.MainForm.SetKeys((System.Windows.Forms.Keys)KeyInterop.VirtualKeyFromKey(e.Key));
                    break;
            }
        }

        /// <summary>
        /// Reached only when the press is not handled by an overlay, so a click on empty canvas
        /// deselects everything.
        /// </summary>
        private void overlayCanvas_MouseDown(object sender, MouseButtonEventArgs e)
        {
            SelectOverlay(null);
        }

        /// <summary>
        /// For each dropped file with an image extension, asks the control bar to create an image
        /// overlay centred on the drop point, in coordinates normalised to the window size.
        /// </summary>
        private void Window_Drop(object sender, DragEventArgs e)
        {
            // Gets dropped files
            string[] dropped = e.Data.GetData(DataFormats.FileDrop, true) as string[];

            if (dropped != null)
            {
                Point pos = e.GetPosition(this);

                // We're just checking in case the drops involve some additional files
                for (int i = 0; i < dropped.Length; i++)
                {
                    // Empty entries are skipped, so one bad entry does not stop the rest of the
                    // drop.
                    if (string.IsNullOrEmpty(dropped[i]))
                        continue;

                    // Check the drop's file extension
                    if (GameCaptureControlBar.ImageFileExtensions.Contains(System.IO.Path.GetExtension(dropped[i])))
                    {
                        // Attempt to get the images dimensions
                        double width = 0;
                        double height = 0;
                        // If the image cannot be opened, width and height stay 0 and the drop
                        // point itself becomes the top-left corner.
                        try
                        {
                            // Create a new image
                            using (System.Drawing.Image image = System.Drawing.Image.FromFile(dropped[i]))
                            {
                                width = image.Width;
                                height = image.Height;
                            }
                        }
                        catch (Exception) { }

                        // Centres the image on the cursor and divides by the window size: a drop
                        // at x=400 in an 800-wide window with a 200-wide image gives (400-100)/800
                        // = 0.375. A result below 0 is clamped to 0, and positions past the right
                        // or bottom edge are not clamped.
                        double posX = Math.Max((pos.X - width / 2) / this.Width, 0);
                        double posY = Math.Max((pos.Y - height / 2) / this.Height, 0);

                        // Save the normalized position
                        EGCPoint newPos = new EGCPoint(posX, posY);

                        // Create a new GCImageOverlay
                        Game.UiManager.MainForm.ControlBar.NewImageOverlay(dropped[i], newPos);
                    }
                }
            }
        }

        #region Keyboard Manipulation Functions

        /// <summary>
        /// Guarded so that a second load of the window does not attach a second hook and double
        /// every key.
        /// </summary>
        private void InitMessageHook()
        {
            if (m_messageHook != null)
                return;

            m_messageHook = new MessageHook();
            m_messageHook.Init(null);
            m_messageHook.KeyDown += new KeyEventHandlerEx(messageHook_KeyDown);
        }

        /// <summary>
        /// Returns true when the key was used here, so that it is not processed further. False
        /// leaves the key to other windows.
        /// </summary>
        private bool messageHook_KeyDown(Object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // A hidden panel ignores every key.
            if (Visibility != Visibility.Visible)
                return false;

            EGCPoint movementDelta = new EGCPoint();
            bool handled = false;

            #region Main Window User Interactions

            // First deal with the keys that relate to the main window rather than the overlay window interactions
            if (!HasEffectiveKeyboardFocus && Game.UiManager.ControlBar.ContainsFocus)
                return Game.UiManager.ControlBar.HandleKey(e.KeyData);

            // Leave this event to the main form (return false) if it has focus as it's handling ADD/REMOVE overlays etc already
            if (!HasEffectiveKeyboardFocus && Game.UiManager.MainForm.ContainsFocus)
                return false;

            // Return false here so other windows can process their key events. For example, main window will deal with events when this window has focus.
            if (Game.UiManager.FocusOnDialog)
                return false;

            #endregion

            switch (e.KeyData)
            {
                case System.Windows.Forms.Keys.Up:
                    movementDelta.y = -1.0;
                    handled = true;
                    break;
                // The OR-ed flags add up to the Up arrow code, so this case is Shift+Up and moves
                // ten units. The Left, Down and Right cases below use the same pattern, and the
                // Control variants of Up and Down change depth instead.
                case System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.MButton | System.Windows.Forms.Keys.Space | System.Windows.Forms.Keys.Shift:
                    movementDelta.y = -10.0;
                    handled = true;
                    break;
                case System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.MButton | System.Windows.Forms.Keys.Space | System.Windows.Forms.Keys.Control:
                    MoveSelectedOverlaysInDepth(true);
                    return true;
                case System.Windows.Forms.Keys.Left:
                    movementDelta.x = -1.0;
                    handled = true;
                    break;
                case System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.MButton | System.Windows.Forms.Keys.Space | System.Windows.Forms.Keys.Shift:
                    movementDelta.x = -10.0;
                    handled = true;
                    break;
                case System.Windows.Forms.Keys.Down:
                    movementDelta.y = +1.0;
                    handled = true;
                    break;
                case System.Windows.Forms.Keys.Back | System.Windows.Forms.Keys.Space | System.Windows.Forms.Keys.Shift:
                    movementDelta.y = +10.0;
                    handled = true;
                    break;
                case System.Windows.Forms.Keys.Back | System.Windows.Forms.Keys.Space | System.Windows.Forms.Keys.Control:
                    MoveSelectedOverlaysInDepth(false);
                    return true;
                case System.Windows.Forms.Keys.Right:
                    movementDelta.x = +1.0;
                    handled = true;
                    break;
                case System.Windows.Forms.Keys.LButton | System.Windows.Forms.Keys.RButton | System.Windows.Forms.Keys.MButton | System.Windows.Forms.Keys.Space | System.Windows.Forms.Keys.Shift:
                    movementDelta.x = +10.0;
                    handled = true;
                    break;
                // Plus and minus on the numeric keypad resize the selection by 1, or by 10 with
                // Shift.
                case System.Windows.Forms.Keys.Add:
                    ChangeSelectedOverlaysSize(1.0);
                    return true;
                case System.Windows.Forms.Keys.Subtract:
                    ChangeSelectedOverlaysSize(-1.0);
                    return true;
                case System.Windows.Forms.Keys.Add | System.Windows.Forms.Keys.Shift:
                    ChangeSelectedOverlaysSize(10.0);
                    return true;
                case System.Windows.Forms.Keys.Subtract | System.Windows.Forms.Keys.Shift:
                    ChangeSelectedOverlaysSize(-10.0);
                    return true;
                case System.Windows.Forms.Keys.Delete:
                    RemoveAllSelectedOverlays();
                    return true;
                // Ctrl+C copies through the control bar, and Ctrl+V asks the control bar to paste.
                case System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control:
                    CopySelectedOverlay();
                    return true;
                case System.Windows.Forms.Keys.V | System.Windows.Forms.Keys.Control:
                    Game.UiManager.ControlBar.PasteSingleOverlay();
                    return true;
                default:
                    // Every other key goes to the control bar, but the handler still returns
                    // false.
                    Game.UiManager.ControlBar.HandleKey(e.KeyData);
                    break;
            }

            if (handled)
            {
                // Every arrow case only fills movementDelta, so all of them share this one move
                // call.
                MoveSelectedOverlays(movementDelta);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Converts delta from video pixels to window units, scales it so every selected overlay
        /// can make the move, and then moves each selected overlay by it.
        /// </summary>
        protected void MoveSelectedOverlays(EGCPoint delta)
        {
            // The overlays are positioned on canvas of the main window's size, so we need to adjust the delta accordingly.
            double xScale = (double)(Width / Game.UiManager.SidebarCapture.OutputFormat.videoWidth);
            double yScale = (double)(Height / Game.UiManager.SidebarCapture.OutputFormat.videoHeight);
            // The caller's point object is modified in place.
            delta.x *= xScale;
            delta.y *= yScale;

            // We also need to make sure we take into account min 40% visibility while clamping the positions,
            // so we need to perform the test for changes based on that.
            EGCPoint scalingForMovementByDelta = new EGCPoint(1.0, 1.0); // Dummy init
            bool canMove = true;
            // When multi-select is off, the scaling stays 1 and no CanMoveByDelta check is made.
            if (OverlayWindow.allowMultiSelect)
            {
                foreach (object child in overlayCanvas.Children)
                {
                    OverlayWindow overlay = child as OverlayWindow;
                    if (overlay != null && overlay.IsSelected)
                    {
                        EGCPoint scaling = overlay.GetScalingForMovementByDelta(delta);
                        // If any selected overlay cannot move, none of them move, so the group
                        // keeps its shape.
                        canMove = canMove && overlay.CanMoveByDelta(delta);
                        if (!canMove)
                            break;
                        // The smallest factor per axis is used, so the most limited overlay sets
                        // the step for the whole group.
                        scalingForMovementByDelta.x = Math.Min(scalingForMovementByDelta.x, scaling.x);
                        scalingForMovementByDelta.y = Math.Min(scalingForMovementByDelta.y, scaling.y);
                    }
                }
            }
            if (!canMove)
                return;
            delta.x *= scalingForMovementByDelta.x;
            delta.y *= scalingForMovementByDelta.y;

            foreach (object child in overlayCanvas.Children)
            {
                OverlayWindow overlay = child as OverlayWindow;
                if (overlay != null && overlay.IsSelected)
                {
                    overlay.MoveByDelta(delta);
                }
            }
        }

        /// <summary>
        /// Each selected overlay is stepped forward or back once, in the order the canvas holds
        /// them.
        /// </summary>
        protected void MoveSelectedOverlaysInDepth(bool forward)
        {
            foreach (object child in overlayCanvas.Children)
            {
                OverlayWindow overlay = child as OverlayWindow;
                if (overlay != null && overlay.IsSelected)
                {
                    if (forward)
                        overlay.SendForward();
                    else
                        overlay.SendBackward();
                }
            }
        }

        /// <summary>
        /// Passes the same size step to every selected overlay; how the step is applied is up to
        /// each overlay.
        /// </summary>
        protected void ChangeSelectedOverlaysSize(double delta)
        {
            foreach (object child in overlayCanvas.Children)
            {
                OverlayWindow overlay = child as OverlayWindow;
                if (overlay != null && overlay.IsSelected)
                {
                    overlay.ChangeWindowSize(delta);
                }
            }
        }

        /// <summary>
        /// Calls CopySingleOverlay once for each selected overlay in canvas order, so with several
        /// selected the last call is the one made last.
        /// </summary>
        protected void CopySelectedOverlay()
        {
            foreach (object child in overlayCanvas.Children)
            {
                OverlayWindow overlay = child as OverlayWindow;
                if (overlay != null && overlay.IsSelected)
                {
                    Game.UiManager.ControlBar.CopySingleOverlay(overlay.OverlayId);
                }
            }
        }

        #endregion

        #region Public Interface
        /// <summary>
        /// Lets other windows check focus here, just as messageHook_KeyDown does before taking a
        /// key.
        /// </summary>
        public bool HasKeyboardFocus { get { return HasEffectiveKeyboardFocus; } }
        #endregion
    }
}
