/*
 * Declares nested enums and a delegate on the partial control bar, plus a family of parameter
 * classes describing browser-based overlays and a holder for an overlay source. Each parameter
 * subclass constructor fixes the overlay type, which the base class exposes read-only, and fills
 * the resource path. Video and text overlays point at bundled HTML pages, with customSourcePath
 * carrying the video or text file. BrowserOverlaySourceInfo pairs a source ID with one of two
 * presenter kinds, leaving the other null.
 */
using Obvoto.BaseClasses;
using Obvoto.BaseClasses.COM;
using Obvoto.VideoCapture;
using GameCapture.Controls;
using System;
using System.Windows.Forms;

namespace GameCapture.GameCaptureUI
{
    public partial class GameCaptureControlBar : UserControl, IDrawableControl
    {
        #region Public Types

        /// <summary>
        /// Uninitialized is the first member, so default(PreviewDecoding) and an unassigned field
        /// of this type read as Uninitialized rather than Off.
        /// </summary>
        public enum PreviewDecoding
        {
            Uninitialized,
            Off,
            EnabledForTimeshift,
            EnabledForLivePreview
        };

        /// <summary>
        /// None is the first member and therefore the default value, meaning no warning.
        /// </summary>
        public enum StreamingWarning
        {
            None,
            EncoderBadPerformance,
            EncoderCriticalPerformance,
            StreamingLowBandwidth,
            StreamingCriticalBandwidth
        }

        #endregion


        #region Public Fields

        public delegate void OverlayWindowDelegate(GameCapture.Controls.WPF.OverlayWindow overlayWindow);

        #endregion
    }




    public class BrowserOverlayParameters_Base
    {
        public string resourcePath = "";
        public string customSourcePath = "";
        /// <summary>
        /// Protected so only subclass constructors choose the type; it stays None unless one
        /// assigns it, and the public property below offers no setter.
        /// </summary>
        protected Obvoto.VideoCapture.VideoOverlayType videoOverlayType = VideoOverlayType.None;
        public Obvoto.VideoCapture.VideoOverlayType VideoOverlayType
        {
            get
            {
                return videoOverlayType;
            }
        }
    }
    public class BrowserOverlayParameters : BrowserOverlayParameters_Base
    {
        public BrowserOverlayParameters(string resourcePath)
        {
            videoOverlayType = VideoOverlayType.HTMLPage;
            this.resourcePath = resourcePath;
        }
    }

    public class BrowserVideoOverlayParameters : BrowserOverlayParameters_Base
    {
        public bool loopVideo = false;

        public BrowserVideoOverlayParameters(string videoPath, bool loop = false)
        {
            videoOverlayType = VideoOverlayType.Video;
            // Every video overlay shares one bundled page; the specific video travels in
            // customSourcePath.
            resourcePath = "HTML/video.htm";
            customSourcePath = videoPath;

            loopVideo = loop;
        }
    }

    public class BrowserStaticTextOverlayParameters : BrowserOverlayParameters_Base
    {
        public string textFormat = "{0}";
        public bool autoScaling = true;

        public BrowserStaticTextOverlayParameters(string textFormat, bool autoScaling = true)
        {
            videoOverlayType = VideoOverlayType.StaticText;
            this.textFormat = textFormat;
            resourcePath = "HTML/text.htm";
            this.autoScaling = autoScaling;
        }
    }

    public class BrowserDynamicTextOverlayParameters : BrowserOverlayParameters_Base
    {
        public string textFormat = "{0}";
        public bool autoScaling = true;

        /// <summary>
        /// Unlike the static variant, this one also records a text file path in customSourcePath.
        /// </summary>
        public BrowserDynamicTextOverlayParameters(string textFormat, string textFilePath, bool autoScaling = true)
        {
            videoOverlayType = VideoOverlayType.DynamicText;
            this.textFormat = textFormat;
            resourcePath = "HTML/text.htm";
            customSourcePath = textFilePath;
            this.autoScaling = autoScaling;
        }
    }

    public class BrowserCustomOverlayParameters : BrowserOverlayParameters_Base
    {
        public string customDataJson = "";

        public BrowserCustomOverlayParameters(string htmlFileName, string customDataJson)
        {
            videoOverlayType = VideoOverlayType.CustomHTML;
            // The caller's HTML file name replaces the bundled page, and customSourcePath stays
            // empty.
            resourcePath = htmlFileName;
            this.customDataJson = customDataJson;
        }
    }

    public class BrowserOverlaySourceInfo
    {
        public string sourceID = "";
        /// <summary>
        /// Neither constructor sets this, so it remains IntPtr.Zero until assigned elsewhere.
        /// </summary>
        public IntPtr handle = IntPtr.Zero;
        public OverlayPresenter oPresenter = null;
        public ObvotoCustomPresenter customPresenter = null;

        /// <summary>
        /// Only customPresenter is set here and oPresenter stays null, so a null check tells which
        /// presenter kind the source uses.
        /// </summary>
        public BrowserOverlaySourceInfo(string sourceID, ObvotoCustomPresenter customPresenter)
        {
            this.sourceID = sourceID;
            this.customPresenter = customPresenter;
        }

        public BrowserOverlaySourceInfo(string sourceID, OverlayPresenter oPresenter)
        {
            this.sourceID = sourceID;
            this.oPresenter = oPresenter;
        }
    }
}
