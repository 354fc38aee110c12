/*
 * Shows the streaming providers as clickable icons inside a popover. The constructor sets
 * tooltips, collapses the icons that the caller's flags exclude, and tries to replace the custom
 * RTMP icon with a logo file. A click maps the clicked image's name to a provider, stores it for
 * StreamingProvider, and then closes the popover through its deactivation handler, so a caller can
 * read the choice once the popover is gone.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using Obvoto.BaseClasses.Localization;
using GameCapture.GameCaptureUI;

namespace GameCapture.Controls.WPF
{
    /// <summary>
    /// A popup content to display possible streaming accounts to stream to.
    /// </summary>
    public partial class PopoverStreamingAccount : UserControl
    {
        #region Public members
        /// <summary>
        /// Show the selected streaming provider.
        /// </summary>
        public GameCapture_StreamingProvider StreamingProvider { get { return selectedStreamingProvider; } }
        #endregion
        #region Private members
        /// <summary>
        /// Stays Invalid until an icon is clicked. A click on an image whose name has no mapping
        /// also sets it back to Invalid.
        /// </summary>
        private GameCapture_StreamingProvider selectedStreamingProvider = GameCapture_StreamingProvider.Invalid;
        #endregion
        #region Construction etc.
        public PopoverStreamingAccount(bool showCustomRtmp, bool showUstream, bool showDailymotion, bool showFacebook, bool showRestreamIo, bool showBeam)
        {
            showBeam = false; // Beam is no longer going to be a provider, so always disable this here!
            Obvoto.BaseClasses.Signature.SignatureCheck sgchk = new Obvoto.BaseClasses.Signature.SignatureCheck();
            // Right-to-left languages mirror the layout of the whole control.
            if (Loc.IsRightToLeftText)
                FlowDirection = System.Windows.FlowDirection.RightToLeft;
            InitializeComponent();
            if ((Game.UserStatistics)!=null)
                Unloaded += new RoutedEventHandler(Game.UserStatistics.PopUp_Unload);
            // Setup tooltips
            imageTwitch.ToolTip = GameCaptureSidebarCapture.SERVICE_NAME_TWITCH_TV;
            imageYouTube.ToolTip = GameCaptureSidebarCapture.SERVICE_NAME_YOUTUBE;
            imageFacebook.ToolTip = GameCaptureSidebarCapture.SERVICE_NAME_FACEBOOK;
            imageBeam.ToolTip = GameCaptureSidebarCapture.SERVICE_NAME_BEAM;
            imageRestream.ToolTip = GameCaptureSidebarCapture.SERVICE_NAME_RESTREAM_IO;
            imageUstream.ToolTip = GameCaptureSidebarCapture.SERVICE_NAME_USTREAM;
            imageDailymotion.ToolTip = GameCaptureSidebarCapture.SERVICE_NAME_DAILYMOTION;
            imageCustomRtmp.ToolTip = Loc.GetString(61124);
            // Hide providers that are not supported by hardware
            if (!showUstream) imageUstream.Visibility = Visibility.Collapsed;
            // Twitch and YouTube have no flag, so this constructor never collapses those two
            // icons.
            if (!showDailymotion) imageDailymotion.Visibility = Visibility.Collapsed;
            if (!showFacebook) imageFacebook.Visibility = Visibility.Collapsed;
            if (!showCustomRtmp) imageCustomRtmp.Visibility = Visibility.Collapsed;
            if (!showRestreamIo) imageRestream.Visibility = Visibility.Collapsed;
            if (!showBeam) imageBeam.Visibility = Visibility.Collapsed;
            // Load custom logo
            string sRTMPPath = "";
            // The relative file name is first resolved against the process's current directory. If
            // it is not found there, the file is looked for in the directory that
            // Path.GetDirectoryName returns for the settings folder.
            if (File.Exists(GameCaptureGlobals.STREAMING_LOGO_RTMP_FILENAME))
            {
                sRTMPPath = GameCaptureGlobals.STREAMING_LOGO_RTMP_FILENAME;
            }
            else
            {
                string sRTMPConfigFolder, sRTMPConfigFile;
                Game.Settings.GetSettingsPath(out sRTMPConfigFolder, out sRTMPConfigFile);
                string sAltRTMPPath = Path.Combine(Path.GetDirectoryName(sRTMPConfigFolder), GameCaptureGlobals.STREAMING_LOGO_RTMP_FILENAME);
                if (File.Exists(sAltRTMPPath))
                    sRTMPPath = sAltRTMPPath;
            }
            // If no logo file is found, the constructor ends here and the custom RTMP icon keeps
            // its XAML image. All the tooltip and visibility setup above has already run.
            if (string.IsNullOrEmpty(sRTMPPath) || File.Exists(sRTMPPath) == false)
                return;
            BitmapImage bmpRTMPCustomImage = new BitmapImage();
            try
            {
                using (var fs = File.OpenRead(sRTMPPath))
                {
                    bmpRTMPCustomImage.BeginInit();
                    // OnLoad decodes the whole image during EndInit, so the bitmap stays usable
                    // after the using block disposes the file stream.
                    bmpRTMPCustomImage.CacheOption = BitmapCacheOption.OnLoad;
                    bmpRTMPCustomImage.StreamSource = fs;
                    bmpRTMPCustomImage.EndInit();
                    fs.Close();
                }
            }
            catch { bmpRTMPCustomImage = null; }
            // Any failure to open or decode the file leaves the default icon in place.
            if (bmpRTMPCustomImage==null)
                return;
            imageCustomRtmp.Source = bmpRTMPCustomImage;
        }
        #endregion
        #region Callbacks
        /// <summary>
        /// Handle click event on streaming provider icon and close popup.
        /// </summary>
        private void imageProvider_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Image imageProvider = (Image)sender;
            if (imageProvider != null)
            {
                // Matching is done on the XAML element names. Renaming an image without updating
                // these strings makes its clicks produce Invalid, and imageBeam has no case here.
                switch (imageProvider.Name)
                {
                    case "imageTwitch": selectedStreamingProvider = GameCapture_StreamingProvider.TwitchTV; break;
                    case "imageYouTube": selectedStreamingProvider = GameCapture_StreamingProvider.YouTube; break;
                    case "imageUstream": selectedStreamingProvider = GameCapture_StreamingProvider.Ustream; break;
                    case "imageDailymotion": selectedStreamingProvider = GameCapture_StreamingProvider.Dailymotion; break;
                    case "imageFacebook": selectedStreamingProvider = GameCapture_StreamingProvider.Facebook; break;
                    case "imageCustomRtmp": selectedStreamingProvider = GameCapture_StreamingProvider.CustomRtmp; break;
                    case "imageRestream": selectedStreamingProvider = GameCapture_StreamingProvider.RestreamIo; break;
                    default: selectedStreamingProvider = GameCapture_StreamingProvider.Invalid; break;
                }
            }
            // The popover closes on every click, whether or not a provider was matched.
            Close();
        }

        /// <summary>
        /// Close this control.
        /// </summary>
        private void Close()
        {
            // Nothing is closed while the control is not in a tree. It also does nothing when the
            // hosting window is not a PopoverWindow.
            if (Parent!=null)
            {
                PopoverWindow pw = Window.GetWindow(this) as PopoverWindow;
                if (pw!=null)
                    pw.PopoverWindow_Deactivated(this, new EventArgs());
            }
        }
        #endregion

    }
}
