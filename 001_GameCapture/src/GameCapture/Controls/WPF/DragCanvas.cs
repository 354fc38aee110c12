using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Obvoto.VideoCapture;

namespace GameCapture.Controls.WPF
{
    /// <summary>
    /// Canvas of the overlay panel: the overlay a left press starts on follows the mouse until the
    /// button is released. Its edges snap to the canvas edges within SnapToEdgeWidth; with
    /// MinimumVisibleElementEdgeSize at -1 the overlay stays inside the canvas, else that many
    /// pixels of it stay visible.
    /// </summary>
    public class DragCanvas : Canvas
    {
        public static double DefaultSnapToEdgeWidth = 10.0;

        public int MinimumVisibleElementEdgeSize { get; set; } = -1;

        public double SnapToEdgeWidth { get; set; } = DefaultSnapToEdgeWidth;

        private OverlayWindow dragElement = null;
        private Vector grabOffset;

        public void MouseLeftDown(MouseButtonEventArgs e)
        {
            DependencyObject element = e.OriginalSource as DependencyObject;
            while (element != null && !(element is OverlayWindow && VisualTreeHelper.GetParent(element) == this))
                element = VisualTreeHelper.GetParent(element);

            dragElement = element as OverlayWindow;
            if (dragElement == null)
                return;

            grabOffset = e.GetPosition(this) - new Point(Canvas.GetLeft(dragElement), Canvas.GetTop(dragElement));
            CaptureMouse();
        }

        protected override void OnPreviewMouseMove(MouseEventArgs e)
        {
            base.OnPreviewMouseMove(e);

            if (dragElement == null || e.LeftButton != MouseButtonState.Pressed)
                return;

            Point position = e.GetPosition(this) - grabOffset;
            double left = position.X;
            double top = position.Y;

            if (Math.Abs(left) < SnapToEdgeWidth)
                left = 0;
            else if (Math.Abs(ActualWidth - left - dragElement.Width) < SnapToEdgeWidth)
                left = ActualWidth - dragElement.Width;
            if (Math.Abs(top) < SnapToEdgeWidth)
                top = 0;
            else if (Math.Abs(ActualHeight - top - dragElement.Height) < SnapToEdgeWidth)
                top = ActualHeight - dragElement.Height;

            // MoveByDelta keeps the overlay within the limits and marks it changed.
            dragElement.MoveByDelta(new EGCPoint(left - Canvas.GetLeft(dragElement), top - Canvas.GetTop(dragElement)));
        }

        protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonUp(e);
            ReleaseMouseCapture();
        }

        protected override void OnLostMouseCapture(MouseEventArgs e)
        {
            base.OnLostMouseCapture(e);
            dragElement = null;
        }
    }
}
