/*
 * Shows a user element in a borderless popover whose arrow points at a WinForms or WPF parent
 * control or at a screen point. The constructor hosts and measures the element and sizes the
 * background geometry, the snapshot image and the window. A Show overload stores the anchor. The
 * Loaded handler then converts device pixels through the DPI matrix, places the window above or
 * below the anchor, keeps it on screen, moves the arrow, snapshots the content and runs a
 * grow-then-shrink animation. Deactivation or Escape fades the window out, raises the close
 * callback and closes it, unless the override flags block this.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms.Integration;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using BaseClasses.UI;

namespace GameCapture.Controls.WPF
{
    public partial class PopoverWindow : Window, IPopOverWithOverrides
    {
        /// <summary>
        /// Total opening animation length in ms; Show overwrites it, and its default there is 50.
        /// </summary>
        int animationDuration = 200;
        /// <summary>
        /// Used as a percentage: the overshoot of the opening animation, and the extra window and
        /// vertical allowance kept for the arrow.
        /// </summary>
        int arrowHeight = 15;
        /// <summary>
        /// Snapshot image size captured in Loaded before the animation starts; the shrink phase
        /// animates back to these values.
        /// </summary>
        double imageWidthOriginal = 0;
        double imageHeightOriginal = 0;
        /// <summary>
        /// Fractions of animationDuration: 0.6 for growing past full size, then 0.4 for shrinking
        /// back. With 200 ms that is 120 ms, then 80 ms starting at 120 ms.
        /// </summary>
        double animationFirstOutgrowPart = 0.6;
        double animationSecondOphinPart = 0.4;

        /// <summary>
        /// Arrow base width and tip height in device-independent units, as used by
        /// SetArrowPosition.
        /// </summary>
        int arrowWidthAbsolute = 30;
        int arrowHeightAbsolut = 10;
        int paddingTop = 5;
        /// <summary>
        /// Corner allowance for the arrow gradient; UpdateGradient divides it by the background
        /// height.
        /// </summary>
        int round = 15;

        /// <summary>
        /// Only one anchor kind is in effect: parent or parentWPF for control anchoring, or point
        /// and convertedPoint for screen-point anchoring. Both points start at (-1, -1), which the
        /// placement code treats as unset.
        /// </summary>
        System.Windows.Forms.Control parent = null;
        System.Windows.Controls.ContentControl parentWPF = null;
        System.Windows.Forms.Screen screen = null;
        System.Drawing.Point point = new System.Drawing.Point(-1, -1);
        System.Drawing.Point convertedPoint = new System.Drawing.Point(-1, -1);
        bool openDownward = false;

        System.Windows.UIElement popoverUserElement = null;
        /// <summary>
        /// When set, Show keeps the previous anchor state and Loaded parks the window offscreen.
        /// The window then closes itself once the opening animation finishes.
        /// </summary>
        public bool InitMode { get; set; }

        /// <summary>
        /// overrideClose blocks every fade-out while it is set. overrideNextClosing swallows
        /// exactly one deactivation and then resets.
        /// </summary>
        public bool overrideClose = false;
        public bool overrideNextClosing = false;
        EventHandler closeEvent = null;

        public PopoverWindow(System.Windows.UIElement userControl, EventHandler popoverClosed)
        {
            new Obvoto.BaseClasses.Signature.SignatureCheck();
            InitializeComponent();
            Deactivated += new EventHandler(PopoverWindow_Deactivated);
            // Lets a WPF window opened from WinForms code receive keyboard input, which the Escape
            // handler needs.
            ElementHost.EnableModelessKeyboardInterop(this);
            closeEvent = popoverClosed;

            Loaded += PopoverWindow_Loaded;

            popoverUserElement = userControl;

            if (userControl != null)
            {
                gridUserControl.Children.Add(userControl);
                // Measuring with infinite space yields the element's natural size. The layout
                // below is sized from DesiredSize.
                gridUserControl.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));
                gridUserControl.Arrange(new Rect(0, 0, gridUserControl.DesiredSize.Width, gridUserControl.DesiredSize.Height));

                backgroundPathGeometry.Rect = new Rect(new Size(userControl.DesiredSize.Width, userControl.DesiredSize.Height));
                // Insets the rounded rectangle by its own X/Y on both sides, e.g. X=Y=2 on a
                // 200x100 element gives 196x96.
                roundedRectangleGeometry.Rect = new Rect(roundedRectangleGeometry.Rect.X, roundedRectangleGeometry.Rect.Y, userControl.DesiredSize.Width - 2 * roundedRectangleGeometry.Rect.X, userControl.DesiredSize.Height - 2 * roundedRectangleGeometry.Rect.Y);
                
                // The snapshot image gets 5 units of padding, plus the 10-unit arrow height
                // vertically.
                image.Width = userControl.DesiredSize.Width + paddingTop;
                image.Height = userControl.DesiredSize.Height + arrowHeightAbsolut + paddingTop;
                // Example for a 200x100 element: Width = 200 + min(100, 60) + 5 + 5 = 270. Height
                // = 100 + min(50, 15) + 10 + 5 + 5 = 135. The extra room absorbs the 115%
                // overshoot of the animation.
                Width = userControl.DesiredSize.Width + Math.Min(100, userControl.DesiredSize.Width * (arrowHeight * 2) / 100) + paddingTop + 5; // 5px more to make sure that we have nothing cutted out
                Height = userControl.DesiredSize.Height + Math.Min(50, userControl.DesiredSize.Height * arrowHeight / 100) + arrowHeightAbsolut + paddingTop + 5; // 5px more to make sure that we have nothing cutted out
            }
        }

        public void Show(System.Drawing.Point startingPoint, System.Drawing.Point invertedStartingPoint, bool keepArrow = false, bool openDownward = false, System.Windows.Forms.Screen screen = null, int animationDuration = 50, double backgroundOpacity = 1.0)
        {
            // Outside InitMode, point anchoring replaces any control anchor so that Loaded takes
            // the point branch.
            if (!InitMode)
            {
                parent = null;
                parentWPF = null;
                point = startingPoint;
                convertedPoint = invertedStartingPoint;

                // A null arrow figure makes SetArrowPosition do nothing. The animation then also
                // starts without a horizontal offset.
                if (!keepArrow)
                    path = null;

                this.animationDuration = animationDuration;
                backgroundPath.Opacity = backgroundOpacity;
                this.openDownward = openDownward;
                this.screen = screen;
            }

            try
            {
                Show();
            }
            catch (Exception ex)
            {
                // Failures of Show are traced and swallowed, so callers get no exception.
                Game.VideoCaptureApi.TraceLine(System.Diagnostics.TraceLevel.Error, "Popover could not be shown: " + ex.Message);
            }
        }

        public void Show(System.Windows.Forms.Control parentControl,
                         ContentControl parentWPFControl = null)
        {
            if (!InitMode)
            {
                // Returns without showing when neither control is given, or when none of the given
                // controls has a parent.
                if (parentControl == null &&
                    parentWPFControl == null) return;
                if ((parentControl == null ||
                     parentControl.Parent == null) &&
                    (parentWPFControl == null || parentWPFControl.Parent == null))
                    return;

                // A WinForms control is kept only when it has a Parent, because Loaded reads its
                // bounds through parent.Parent.RectangleToScreen.
                parent = (parentControl != null && parentControl.Parent != null) ? parentControl : null;
                parentWPF = parentWPFControl;
            }

            try
            {
                Show();
            }
            catch (Exception ex)
            {
                Game.VideoCaptureApi.TraceLine(System.Diagnostics.TraceLevel.Error, "Popover could not be shown: " + ex.Message);
            }
        }

        /// <summary>
        /// Runs once the window is loaded. Placement must happen here, because the
        /// PresentationSource and its DPI matrix exist only then.
        /// </summary>
        private void PopoverWindow_Loaded(object sender, RoutedEventArgs e)
        {
            double invertedTop = -1;
            if (!InitMode)
            {
                System.Windows.PresentationSource source = System.Windows.PresentationSource.FromVisual(this);
                if (source == null)
                    return;
                // M11/M22 are the device-pixel-per-unit scale factors. Screen pixel values are
                // divided by them to get WPF units.
                System.Windows.Media.Matrix m = source.CompositionTarget.TransformToDevice;
                // The placeholder bounds (-1, -1, 0x0) fail the test below, so the point branches
                // apply when no control is anchored.
                System.Drawing.Rectangle parentBounds = new System.Drawing.Rectangle(new System.Drawing.Point(-1, -1), new System.Drawing.Size(0, 0));
                if (parent != null)
                    parentBounds = parent.Parent.RectangleToScreen(parent.Bounds);
                else if (parentWPF != null)
                {
                    System.Windows.Point topLeft = parentWPF.PointToScreen(new System.Windows.Point(0, 0));
                    System.Windows.Point bottomRight = parentWPF.PointToScreen(new System.Windows.Point(parentWPF.ActualWidth, parentWPF.ActualHeight));
                    System.Drawing.Size size = new System.Drawing.Size((int)(bottomRight.X - topLeft.X), (int)(bottomRight.Y - topLeft.Y));
                    System.Drawing.Point point = new System.Drawing.Point((int)topLeft.X, (int)topLeft.Y);

                    parentBounds = new System.Drawing.Rectangle(point, size);
                    // Control-anchored WPF popovers drop the arrow figure.
                    path = null;
                }
                if (parentBounds.X >= 0 && parentBounds.Y >= 0 && parentBounds.Width > 0 && parentBounds.Height > 0)
                {
                    // Centers the window over the parent. Example at M11=1: parent X=400,
                    // Width=100, window 270 wide gives Left = 450 - 135 = 315. Top puts the window
                    // above the parent, overlapping it by 7 units.
                    Left = (parentBounds.X + parentBounds.Width / 2.0) / m.M11 - (Width / 2);
                    Top = (parentBounds.Y) / m.M22 - Height + 7;

                    // The fallback position below the parent, raised by the same arrow allowance
                    // as the window height, min(50, Height*15%).
                    invertedTop = (parentBounds.Y + parentBounds.Height) / m.M22 - Math.Min(50, (Height * (arrowHeight) / 100)) + 7;
                }
                else if (openDownward)
                {
                    Left = point.X / m.M11 - (Width / 2);
                    Top = (point.Y) / m.M22 + 7;

                    // For point anchoring, convertedPoint gives the alternative vertical position
                    // used when the popover has to flip.
                    invertedTop = convertedPoint.Y / m.M22 - Height - 7;
                }
                else if (point.X >= 0 && point.Y >= 0)
                {
                    Left = point.X / m.M11 - (Width / 2);
                    Top = (point.Y) / m.M22 - Height - 7;

                    invertedTop = convertedPoint.Y / m.M22 + 7;
                }

                // The transparent margin on each side of the content, e.g. (270 - 200) / 2 = 35.
                // Screen clamping uses the content edges, not the window edges.
                int horizontalPadding = (int)((Width - gridUserControl.ActualWidth) / 2);
                System.Windows.Forms.Screen screen = null;
                if (parent != null)
                {
                    screen = System.Windows.Forms.Screen.FromControl(parent);
                }
                else if (parentWPF != null)
                {
                    screen = System.Windows.Forms.Screen.FromRectangle(parentBounds);
                }
                // The screen is chosen from the anchor control first, then from the screen passed
                // to Show, then from the anchor point. Without any screen, no clamping or arrow
                // placement happens.
                if (screen == null)
                    screen = this.screen;
                if (screen == null && point.X >= 0 && point.Y >= 0)
                    screen = System.Windows.Forms.Screen.FromPoint(point);
                if (screen != null)
                {
                    // horizontal fixing
                    if (Left + horizontalPadding < screen.Bounds.X / m.M11)
                        Left = screen.Bounds.X / m.M11 - horizontalPadding;
                    // After this clamping, only the transparent margin may hang off the screen
                    // edge.
                    if (Left + Width - horizontalPadding > screen.Bounds.Right / m.M11)
                        Left = screen.Bounds.Right / m.M11 - Width + horizontalPadding;

                    // vertical fixing
                    if (Top + Height > screen.Bounds.Bottom / m.M22 && openDownward)
                    {
                        openDownward = false;
                        Top = invertedTop;
                    }
                    else if (Top + Math.Min(50, (Height * (arrowHeight) / 100)) < screen.Bounds.Top / m.M22 && !openDownward && invertedTop + Height + 14 < screen.Bounds.Bottom / m.M22 + Math.Min(50, (Height * (arrowHeight) / 100)))
                    {
                        openDownward = true;
                        Top = invertedTop;
                    }

                    int xPos = 0;
                    // Arrow x relative to the background geometry, aimed at the anchor center.
                    // Example: parent left 400, width 100, Left 315, padding 35 gives 400 - 315 -
                    // 35 + 50 - 15 = 85, so the 30-wide arrow centers at 100 on a 200-wide card.
                    // For point anchors the parent width is 0, so the arrow aims at the point
                    // itself.
                    if (parentBounds.Left > 0)
                    {
                        xPos = (int)((parentBounds.Left / m.M11) - Left - horizontalPadding) + (int)(parentBounds.Width / (2.0 * m.M11)) - arrowWidthAbsolute / 2;
                    }
                    else if (point.X > 0)
                    {
                        xPos = (int)(point.X / m.M11 - Left - horizontalPadding) + parentBounds.Width / 2 - arrowWidthAbsolute / 2;
                    }

                    // Keeps the arrow off the rounded corners, between RadiusX and Width - 30 -
                    // RadiusX - 3.
                    if (xPos < backgroundPathGeometry.RadiusX)
                        xPos = (int)backgroundPathGeometry.RadiusX;
                    if (xPos > (backgroundPathGeometry.Rect.Width - arrowWidthAbsolute - backgroundPathGeometry.RadiusX - 3))
                        xPos = (int)(backgroundPathGeometry.Rect.Width - arrowWidthAbsolute - backgroundPathGeometry.RadiusX - 3);

                    // The arrow sits on the top edge (y = 0) when the popover opens downward,
                    // otherwise on the bottom edge.
                    SetArrowPosition(new System.Windows.Point(xPos, (openDownward ? 0 : backgroundPathGeometry.Rect.Height)));
                }
            }
            else
            {
                // InitMode renders the popover offscreen.
                Left = -5000;
                Top = -5000;
            }

            UpdateGradient();
            // The live content is replaced by a bitmap snapshot for the animation.
            // storyboard_Completed swaps it back.
            image.Source = ElementToBitmap(gridUserControl);

            // These must be read before StartAnimation, which animates toward them.
            imageWidthOriginal = image.Width;
            imageHeightOriginal = image.Height;

            gridUserControl.Visibility = Visibility.Hidden;
            StartAnimation();
        }

        /// <summary>
        /// Because of FillBehavior.Stop, the image falls back to its base size here, and the live
        /// grid is then shown in its place.
        /// </summary>
        void storyboard_Completed(object sender, EventArgs e)
        {
            gridUserControl.Visibility = Visibility.Visible;
            image.Visibility = Visibility.Hidden;
            if (InitMode)
                Close();
        }

        public void PopoverWindow_Deactivated(object sender, EventArgs e)
        {
            // Escape goes through this handler too, so both flags also block closing by keyboard.
            if (overrideClose)
            {
                return;
            }
            if (overrideNextClosing)
            {
                overrideNextClosing = false;
                return;
            }
            Storyboard storyboard = new Storyboard();
            storyboard.FillBehavior = FillBehavior.Stop;

            // Fades from the current opacity to 0 over animationDuration. The window closes when
            // the fade completes.
            AddAnimation(ref storyboard, this, Window.OpacityProperty, "", Opacity, 0, animationDuration, 0, framerate);
            storyboard.Completed += storyboard_CloseCompleted;
            storyboard.Begin();
        }

        void storyboard_CloseCompleted(object sender, EventArgs e)
        {
            if (closeEvent != null)
            {
                // The callback receives the hosted user element as the sender.
                closeEvent(popoverUserElement, new EventArgs());
            }
            Close();
        }

        private void Window_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == Key.Escape)
            {
                PopoverWindow_Deactivated(this, new EventArgs());
            }
        }
        
        #region Animations
        private int framerate = 100;

        private void StartAnimation()
        {
            if (image == null)
                return;
            Storyboard storyboard = new Storyboard();
            storyboard.FillBehavior = FillBehavior.Stop;

            // Gives the X animation a TranslateTransform to act on.
            image.RenderTransform = new TranslateTransform(); // Voraussetzung für TranslateTransform

            double xStartOutgrowth = 0;
            if (path != null)
                xStartOutgrowth = path.StartPoint.X - (backgroundPathGeometry.Rect.Width - arrowWidthAbsolute) / 2;

            AddAnimation(ref storyboard, image, TranslateTransform.XProperty, "X", xStartOutgrowth, 0, (int)(animationDuration * animationFirstOutgrowPart), 0, framerate);
            // Phase one: width and height grow from 0 to 115% over 60% of the duration. The window
            // fades from 0.5 to 1 over the full duration.
            AddAnimation(ref storyboard, image, Image.WidthProperty, "", 0, image.Width * (100 + arrowHeight) / 100, (int)(animationDuration * animationFirstOutgrowPart), 0, framerate);
            AddAnimation(ref storyboard, image, Image.HeightProperty, "", 0, image.Height * (100 + arrowHeight) / 100, (int)(animationDuration * animationFirstOutgrowPart), 0, framerate);
            AddAnimation(ref storyboard, this, Window.OpacityProperty, "", 0.5, 1, animationDuration, 0, framerate);
            
            // Phase two starts at the 60% mark and shrinks back to the stored original size.
            AddAnimation(ref storyboard, image, Image.WidthProperty, "", image.Width * (100 + arrowHeight) / 100, imageWidthOriginal, (int)(animationDuration * animationSecondOphinPart), (int)(animationDuration * animationFirstOutgrowPart), framerate);
            AddAnimation(ref storyboard, image, Image.HeightProperty, "", image.Height * (100 + arrowHeight) / 100, imageHeightOriginal, (int)(animationDuration * animationSecondOphinPart), (int)(animationDuration * animationFirstOutgrowPart), framerate);

            storyboard.Completed += storyboard_Completed;
            storyboard.Begin();
        }


        private BitmapSource ElementToBitmap(FrameworkElement element)
        {
            if (element == null)
                return null;

            // Re-arranging at the actual size makes RenderSize match the laid-out size. The bitmap
            // is rendered at 96 DPI with truncated integer dimensions.
            Size base_size = new Size(element.ActualWidth, element.ActualHeight);
            element.Arrange(new Rect(base_size));
            Size size = element.RenderSize;

            RenderTargetBitmap bitmap = new RenderTargetBitmap((int)size.Width, (int)size.Height, 96, 96, PixelFormats.Pbgra32);
            bitmap.Render(element);
            return bitmap;
        }

        private void AddAnimation(ref Storyboard storyboard, DependencyObject obj, System.Windows.DependencyProperty property, string propertyAsString, double from, double to, int durationMs, int beginTime, int? framerate)
        {
            DoubleAnimation animation;
            // A non-empty propertyAsString is used as a string property path; otherwise the
            // dependency property itself is the target. beginTime delays the animation within the
            // storyboard.
            animation = new DoubleAnimation(from, to, new Duration(TimeSpan.FromMilliseconds(durationMs)));
            animation.BeginTime = TimeSpan.FromMilliseconds(beginTime);
            System.Windows.Media.Animation.Timeline.SetDesiredFrameRate(animation, framerate);
            Storyboard.SetTarget(animation, obj);
            if (propertyAsString.Length > 0)
                Storyboard.SetTargetProperty(animation, new PropertyPath(propertyAsString));
            else
                Storyboard.SetTargetProperty(animation, new PropertyPath(property));
            storyboard.Children.Add(animation);
        }

        #endregion

        // Pfeil setzen
        private void SetArrowPosition(System.Windows.Point pos)
        {
            // Both figures must exist and have at least three segments. Otherwise the arrow stays
            // where it is.
            if (path == null)
                return;

            if (path.Segments == null)
                return;
            if (path.Segments.Count < 3)
                return;

            if (pathLine == null)
                return;
            if (pathLine.Segments == null)
                return;
            if (pathLine.Segments.Count < 3)
                return;

            // The tip points up (-1) when the popover opens downward, and down (+1) when it opens
            // upward.
            int dir = (this.openDownward ? -1 : 1);

            path.StartPoint = new System.Windows.Point(pos.X, pos.Y);

            LineSegment mainSegment1 = path.Segments[0] as LineSegment;
            mainSegment1.Point = path.StartPoint;

            LineSegment mainSegment2 = (path.Segments[1] as LineSegment);
            // Triangle: base start at pos, tip at x+15 and y ± 10, base end at x+30.
            mainSegment2.Point = new System.Windows.Point(mainSegment1.Point.X + arrowWidthAbsolute / 2, mainSegment1.Point.Y + arrowHeightAbsolut * dir);

            LineSegment mainSegment3 = path.Segments[2] as LineSegment;
            mainSegment3.Point = new System.Windows.Point(mainSegment1.Point.X + arrowWidthAbsolute, mainSegment1.Point.Y);



            // The outline figure repeats the arrow shifted up by the rounded rectangle's Y inset.
            pathLine.StartPoint = new System.Windows.Point(path.StartPoint.X, path.StartPoint.Y - roundedRectangleGeometry.Rect.Y);

            LineSegment lineSegment1 = pathLine.Segments[0] as LineSegment;
            lineSegment1.Point = pathLine.StartPoint;

            LineSegment lineSegment2 = pathLine.Segments[1] as LineSegment;
            lineSegment2.Point = new System.Windows.Point(mainSegment2.Point.X, mainSegment2.Point.Y - roundedRectangleGeometry.Rect.Y);

            LineSegment lineSegment3 = pathLine.Segments[2] as LineSegment;
            lineSegment3.Point = new System.Windows.Point(mainSegment3.Point.X, mainSegment3.Point.Y - roundedRectangleGeometry.Rect.Y);
        }

        // Farbverlauf des Pfeils anpassen
        private void UpdateGradient()
        {
            if (gradientStop2 == null)
                return;
            if (gradientStop2.GradientStops == null)
                return;
            if (gradientStop2.GradientStops.Count < 3)
                return;
            if (backgroundPathGeometry == null)
                return;
            // Example: 15 / 100 gives an offset of 0.15 for a 100-tall background. The division is
            // done in double because Rect.Height is double.
            gradientStop2.GradientStops[1].Offset = round / backgroundPathGeometry.Rect.Height;
        }

        public void StopPopoverFromClosing()
        {
            // Blocks every closing by deactivation or Escape until AllowPopoverClosing is called.
            overrideClose = true;
        }
        public void AllowPopoverClosing()
        {
            overrideClose = false;
        }

        /// <summary>
        /// Applies a fixed set of bitmap resources, colors, font, offsets and padding to an image
        /// combo box.
        /// </summary>
        public static void SetStandardsIImageComboBox(ref wpfImageComboBox combobox)
        {
            combobox.ImageLeftActive = GameCapture.Properties.Resources.popupmenu_big_left_active;
            combobox.ImageLeftDisabled = GameCapture.Properties.Resources.popupmenu_big_left_disabled;
            combobox.ImageLeftMousedown = GameCapture.Properties.Resources.popupmenu_big_left_mousedown;
            combobox.ImageMiddleActive = GameCapture.Properties.Resources.popupmenu_big_middle_active;
            combobox.ImageMiddleDisabled = GameCapture.Properties.Resources.popupmenu_big_middle_disabled;
            combobox.ImageMiddleMousedown = GameCapture.Properties.Resources.popupmenu_big_middle_mousedown;
            combobox.ImageRightActive = GameCapture.Properties.Resources.popupmenu_big_right_active;
            combobox.ImageRightDisabled = GameCapture.Properties.Resources.popupmenu_big_right_disabled;
            combobox.ImageRightMousedown = GameCapture.Properties.Resources.popupmenu_big_right_mousedown;
            combobox.ImageArrowActive = GameCapture.Properties.Resources.popupmenu_big_arrow_active;
            combobox.ImageArrowDisabled = GameCapture.Properties.Resources.popupmenu_big_arrow_disabled;
            combobox.ImageArrowMousedown = GameCapture.Properties.Resources.popupmenu_big_arrow_mousedown;

            combobox.ImageSelectionLeft = GameCapture.Properties.Resources.selection_big_left;
            combobox.ImageSelectionMiddle = GameCapture.Properties.Resources.selection_big_center;

            combobox.PrimaryBackColor = System.Drawing.Color.FromArgb(36, 36, 36);
            combobox.SecondaryBackColor = System.Drawing.Color.FromArgb(36, 36, 36);
            combobox.BorderColor = System.Drawing.Color.FromArgb(60, 60, 60);
            combobox.TextColor = System.Drawing.Color.FromArgb(234, 234, 239);
            combobox.SelectedTextColor = System.Drawing.Color.FromArgb(234, 234, 239);
            combobox.DisabledTextColor = System.Drawing.Color.DimGray;

            combobox.ComboBoxFont = new System.Drawing.Font("Arial", 13, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);

            combobox.ArrowOffset = 4;

            combobox.TextOffsetLeft = 4;
            combobox.TextOffsetRight = 15;
            combobox.TextOffsetTop = -5;

            combobox.VerticalContentAlignment = System.Windows.VerticalAlignment.Center;
            combobox.Padding = new Thickness(8, 3, 8, 3);
        }
    }
}
