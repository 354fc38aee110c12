/*
 * Lays out and animates a video image with a header and sidebar to its right and a bottom bar
 * below it, as a transition between two video sizes. Callers fill the four images with the Set
 * methods, place them with SetVideoSize and can force a render with Refresh; StartAnimation then
 * tweens the video size and the bars' positions from a start size to a stop size and raises
 * AnimationCompleted at the end. All sizes pass through CalcPixels first, so both paths use the
 * same units.
 */
using Obvoto.BaseClasses.Signature;
using System;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using Obvoto.BaseClasses.UI;
using System.Windows.Forms;
using System.Windows.Media.Animation;

namespace GameCapture.Controls.WPF
{
    /// <summary>
    /// Interaktionslogik für FullscreenAnimation.xaml
    /// </summary>
    public partial class FullscreenAnimation : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Raised from the storyboard's Completed handler once the whole animation in
        /// StartAnimation has run.
        /// </summary>
        public event EventHandler AnimationCompleted = null;

        public FullscreenAnimation()
        {
            SignatureCheck sig = new SignatureCheck();
            InitializeComponent();
        }

        public void SetVideoImage(Bitmap bitmap)
        {
            // Returns without change if the named image has not been created, as before
            // InitializeComponent; a null bitmap clears the picture.
            if (imageVideo == null)
                return;

            if (bitmap != null)
                imageVideo.Source = GraphicsHelper.ToWpfBitmap(bitmap);
            else
                imageVideo.Source = null;
        }
        public void SetHeaderImage(Bitmap bitmap)
        {
            if (imageHeader == null)
                return;

            if (bitmap != null)
                imageHeader.Source = GraphicsHelper.ToWpfBitmap(bitmap);
            else
                imageHeader.Source = null;
        }
        public void SetSidebarImage(Bitmap bitmap)
        {
            if (imageSidebar == null)
                return;

            if (bitmap != null)
                imageSidebar.Source = GraphicsHelper.ToWpfBitmap(bitmap);
            else
                imageSidebar.Source = null;
        }
        public void SetBottomBarImage(Bitmap bitmap)
        {
            if (imageBottomBar == null)
                return;

            if (bitmap != null)
            {
                imageBottomBar.Source = GraphicsHelper.ToWpfBitmap(bitmap);
                // Height follows the bitmap's pixel height, used directly as WPF units; a null
                // bitmap clears the source but keeps the last height.
                imageBottomBar.Height = bitmap.Height;
            }
            else
                imageBottomBar.Source = null;
        }

        public void SetVideoSize(int videoWidth, int videoHeight)
        {
            // Header and sidebar sit at the video's right edge and the bottom bar under it with
            // the video's width, so the images tile around the video; at scale 1.5, 1920 by 1080
            // becomes 1280 by 720 and the header's left edge is 1280.
            int videoWidthPixels = CalcPixels(videoWidth, true);
            int videoHeightPixels = CalcPixels(videoHeight, false);

            imageVideo.Width = videoWidthPixels;
            imageVideo.Height = videoHeightPixels;

            Canvas.SetLeft(imageHeader, videoWidthPixels);

            // Sidebar fills the control's height below the header; StartAnimation does not animate
            // this height.
            imageSidebar.Height = Height - imageHeader.Height;
            Canvas.SetLeft(imageSidebar, videoWidthPixels);

            Canvas.SetTop(imageBottomBar, videoHeightPixels);
            imageBottomBar.Width = videoWidthPixels;
        }

        public void Refresh()
        {
            // Invoking an empty delegate at Render priority waits until the dispatcher has handled
            // queued work of that priority and higher, so layout and rendering of the new images
            // happen before Refresh returns.
            object obj = imageVideo.Dispatcher.Invoke(new MethodInvoker(EmptyDelegate), DispatcherPriority.Render);
            imageHeader.Dispatcher.Invoke(new MethodInvoker(EmptyDelegate), DispatcherPriority.Render);
            imageSidebar.Dispatcher.Invoke(new MethodInvoker(EmptyDelegate), DispatcherPriority.Render);
            imageBottomBar.Dispatcher.Invoke(new MethodInvoker(EmptyDelegate), DispatcherPriority.Render);
        }

        public void StartAnimation(int startVideoWidth, int startVideoHeight, int stopVideoWidth, int stopVideoHeight, int durationMs)
        {
            Storyboard storyboard = new Storyboard();
            // With FillBehavior.Stop the animated values are dropped when the storyboard ends, and
            // the elements fall back to the values last set through SetVideoSize.
            storyboard.FillBehavior = FillBehavior.Stop;
            storyboard.Completed += new EventHandler(storyboard_Completed);

            double startVideoWidthPixels = CalcPixels(startVideoWidth, true);
            double startVideoHeightPixels = CalcPixels(startVideoHeight, false);
            double stopVideoWidthPixels = CalcPixels(stopVideoWidth, true);
            double stopVideoHeightPixels = CalcPixels(stopVideoHeight, false);

            // Animate size of the various elements
            AddAnimation(ref storyboard, imageVideo, FrameworkElement.WidthProperty, startVideoWidthPixels, stopVideoWidthPixels, durationMs);
            AddAnimation(ref storyboard, imageVideo, FrameworkElement.HeightProperty, startVideoHeightPixels, stopVideoHeightPixels, durationMs);

            // Header and sidebar move with the video's width, the bottom bar with its height and
            // width, matching the layout SetVideoSize produces.
            AddAnimation(ref storyboard, imageHeader, Canvas.LeftProperty, startVideoWidthPixels, stopVideoWidthPixels, durationMs);
            AddAnimation(ref storyboard, imageSidebar, Canvas.LeftProperty, startVideoWidthPixels, stopVideoWidthPixels, durationMs);

            AddAnimation(ref storyboard, imageBottomBar, Canvas.TopProperty, startVideoHeightPixels, stopVideoHeightPixels, durationMs);
            AddAnimation(ref storyboard, imageBottomBar, FrameworkElement.WidthProperty, startVideoWidthPixels, stopVideoWidthPixels, durationMs);

            // Start animation
            storyboard.Begin();
        }

        private void storyboard_Completed(object sender, EventArgs e)
        {
            if (AnimationCompleted != null)
                AnimationCompleted(this, new EventArgs());
        }

        private DoubleAnimation AddAnimation(ref Storyboard storyboard, DependencyObject obj, DependencyProperty property, double from, double to, int durationMs, int? framerate = null)
        {
            // A null frame rate leaves WPF's default desired frame rate in place.
            DoubleAnimation animation = new DoubleAnimation(from, to, new Duration(TimeSpan.FromMilliseconds(durationMs)));
            System.Windows.Media.Animation.Timeline.SetDesiredFrameRate(animation, framerate);

            Storyboard.SetTarget(animation, obj);
            Storyboard.SetTargetProperty(animation, new PropertyPath(property));
            storyboard.Children.Add(animation);

            return animation;
        }

        /// <summary>
        /// Does nothing; Refresh queues it only to wait on the dispatcher.
        /// </summary>
        private void EmptyDelegate()
        {

        }

        public int CalcPixels(Int32 pixelsAt96Dpi, Boolean width)
        {
            // Returns the value unchanged while the control has no presentation source or device
            // transform, as before it is shown.
            PresentationSource source = PresentationSource.FromVisual(this);
            if (source == null)
                return pixelsAt96Dpi;
            if (source.CompositionTarget == null)
                return pixelsAt96Dpi;
            if (source.CompositionTarget.TransformToDevice == null)
                return pixelsAt96Dpi;

            Matrix m = source.CompositionTarget.TransformToDevice;
            // Divides by the horizontal or vertical scale and truncates: 1920 at a scale of 1.5
            // gives 1280, and 1000 at 1.5 gives 666.
            if (width)
            {
                return (Int32)(pixelsAt96Dpi / m.M11);
            }
            return (Int32)(pixelsAt96Dpi / m.M22);
        }
    }
}
