/*
 * Button whose look comes from the ImageButton style in the assembly's Themes/Generic.xaml, with
 * image paths for the normal, pressed and disabled states, each split into left, middle and right
 * parts, plus an image size and a text offset. All are dependency properties registered in the
 * static constructor, so XAML can set and bind them, and each image path change runs
 * ImageSourceChanged. The first instance loads the resource dictionary into a shared static field,
 * and every instance then sets its Style from it.
 */
using Obvoto.BaseClasses.Signature;
using System;
using System.Windows;
using System.Windows.Controls;

namespace GameCapture.Controls.WPF
{
    public class ImageButton : Button
    {
        static ImageButton()
        {
            // Defaults are an image size of 30.0 and empty image paths; all these properties mark
            // render as affected, so a change redraws the button.
            ImageSizeProperty = DependencyProperty.Register("ImageSize", typeof(double), typeof(ImageButton), new FrameworkPropertyMetadata(30.0, FrameworkPropertyMetadataOptions.AffectsRender));

            NormalImageLeftProperty = DependencyProperty.Register("NormalImageLeft", typeof(string), typeof(ImageButton), new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.AffectsRender, ImageSourceChanged));
            NormalImageMiddleProperty = DependencyProperty.Register("NormalImageMiddle", typeof(string), typeof(ImageButton), new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.AffectsRender, ImageSourceChanged));
            NormalImageRightProperty = DependencyProperty.Register("NormalImageRight", typeof(string), typeof(ImageButton), new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.AffectsRender, ImageSourceChanged));

            PressedImageLeftProperty = DependencyProperty.Register("PressedImageLeft", typeof(string), typeof(ImageButton), new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.AffectsRender, ImageSourceChanged));
            PressedImageMiddleProperty = DependencyProperty.Register("PressedImageMiddle", typeof(string), typeof(ImageButton), new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.AffectsRender, ImageSourceChanged));
            PressedImageRightProperty = DependencyProperty.Register("PressedImageRight", typeof(string), typeof(ImageButton), new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.AffectsRender, ImageSourceChanged));

            DisabledImageLeftProperty = DependencyProperty.Register("DisabledImageLeft", typeof(string), typeof(ImageButton), new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.AffectsRender, ImageSourceChanged));
            DisabledImageMiddleProperty = DependencyProperty.Register("DisabledImageMiddle", typeof(string), typeof(ImageButton), new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.AffectsRender, ImageSourceChanged));
            DisabledImageRightProperty = DependencyProperty.Register("DisabledImageRight", typeof(string), typeof(ImageButton), new FrameworkPropertyMetadata("", FrameworkPropertyMetadataOptions.AffectsRender, ImageSourceChanged));

            // Registered without metadata, so TextOffset defaults to a Thickness of zero on all
            // sides and has no change callback.
            TextOffsetProperty = DependencyProperty.Register("TextOffset", typeof(Thickness), typeof(ImageButton));

            SignatureCheck sig = new SignatureCheck();
            // Keys the default style to ImageButton, so WPF's theme lookup searches for a style of
            // this type.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ImageButton), new FrameworkPropertyMetadata(typeof(ImageButton)));
        }

        /// <summary>
        /// The style comes from Themes/Generic.xaml of this assembly, read once. The assembly
        /// names no ThemeInfo (its WPF attribute would keep Mono from reading the assembly's
        /// resources), so the style is set here.
        /// </summary>
        private static ResourceDictionary theme = null;

        public ImageButton()
        {
            // Loads the dictionary only on the first construction; later instances reuse the
            // static copy, so Generic.xaml is not reread while the process runs.
            if (theme == null)
                theme = (ResourceDictionary)Application.LoadComponent(new Uri("/GameCapture;component/Themes/Generic.xaml", UriKind.Relative));
            // Sets the style locally from the dictionary entry keyed by the ImageButton type,
            // which takes precedence over the default style lookup.
            Style = (Style)theme[typeof(ImageButton)];
        }

        /// <summary>
        /// Identifiers filled by the static constructor, which the runtime runs before any use of
        /// the type.
        /// </summary>
        public static readonly DependencyProperty ImageSizeProperty;

        public static readonly DependencyProperty NormalImageLeftProperty;
        public static readonly DependencyProperty NormalImageMiddleProperty;
        public static readonly DependencyProperty NormalImageRightProperty;

        public static readonly DependencyProperty PressedImageLeftProperty;
        public static readonly DependencyProperty PressedImageMiddleProperty;
        public static readonly DependencyProperty PressedImageRightProperty;

        public static readonly DependencyProperty DisabledImageLeftProperty;
        public static readonly DependencyProperty DisabledImageMiddleProperty;
        public static readonly DependencyProperty DisabledImageRightProperty;

        public static readonly DependencyProperty TextOffsetProperty;

        public double ImageSize
        {
            get { return (double)GetValue(ImageSizeProperty); }
            set { SetValue(ImageSizeProperty, value); }
        }

        public string NormalImageLeft
        {
            get { return (string)GetValue(NormalImageLeftProperty); }
            set { SetValue(NormalImageLeftProperty, value); }
        }

        public string NormalImageMiddle
        {
            get { return (string)GetValue(NormalImageMiddleProperty); }
            set { SetValue(NormalImageMiddleProperty, value); }
        }

        public string NormalImageRight
        {
            get { return (string)GetValue(NormalImageRightProperty); }
            set { SetValue(NormalImageRightProperty, value); }
        }

        public string PressedImageLeft
        {
            get { return (string)GetValue(PressedImageLeftProperty); }
            set { SetValue(PressedImageLeftProperty, value); }
        }

        public string PressedImageMiddle
        {
            get { return (string)GetValue(PressedImageMiddleProperty); }
            set { SetValue(PressedImageMiddleProperty, value); }
        }

        public string PressedImageRight
        {
            get { return (string)GetValue(PressedImageRightProperty); }
            set { SetValue(PressedImageRightProperty, value); }
        }

        public string DisabledImageLeft
        {
            get { return (string)GetValue(DisabledImageLeftProperty); }
            set { SetValue(DisabledImageLeftProperty, value); }
        }

        public string DisabledImageMiddle
        {
            get { return (string)GetValue(DisabledImageMiddleProperty); }
            set { SetValue(DisabledImageMiddleProperty, value); }
        }

        public string DisabledImageRight
        {
            get { return (string)GetValue(DisabledImageRightProperty); }
            set { SetValue(DisabledImageRightProperty, value); }
        }

        public Thickness TextOffset
        {
            get { return (Thickness)GetValue(TextOffsetProperty); }
            set { SetValue(TextOffsetProperty, value); }
        }

        public Thickness TextOffsetPressed
        {
            // Read-only value derived on each read: TextOffset moved down by one, so a top of 2
            // becomes 3 while left, right and bottom stay; it is no dependency property and raises
            // no change notice when TextOffset changes.
            get { Thickness offset = (Thickness)GetValue(TextOffsetProperty); offset.Top += 1; return offset; }
        }

        private static void ImageSourceChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            // Opens the resource stream for the new path and discards it; any exception, such as
            // from an empty or relative path that cannot form an absolute URI, is swallowed, so
            // setting the property never fails here.
            try
            {
                Application.GetResourceStream(new Uri("" + (string)e.NewValue));
            }
            catch
            {
            }
        }
    }
}
