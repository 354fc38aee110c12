/*
 * Exposes preview and timeshift notifications as events on the capture API, each with explicit
 * accessors that combine and remove subscribers directly on a private delegate field of the class.
 * Nothing here raises an event; whatever code invokes these fields reaches every handler added
 * through these accessors. Most events carry a bool, while the snapshot, aspect-ratio and
 * overlay-thumbnail events use their own delegate types.
 */
using Obvoto.BaseClasses;
using System.Security;
#pragma warning disable 1591


namespace Obvoto.VideoCapture
{
    public partial class VideoCaptureApiEx : Api
    {
        /// <summary>
        /// Adding the first handler turns the null field into that single delegate, and removing
        /// the last one sets it back to null, so code that raises the event has to check for null
        /// first.
        /// </summary>
        public event BoolDelegate PreviewStopped
        {
            // Adding the same handler twice registers it twice, so it is called twice per raise
            // until it is removed twice.
            add { previewStoppedHandler += value; }
            // Removing a handler that was never added leaves the field unchanged and throws
            // nothing.
            remove { previewStoppedHandler -= value; }
        }

        public event BoolDelegate PreviewEnableDecoding
        {
            add { previewEnableDecodingHandler += value; }
            remove { previewEnableDecodingHandler -= value; }
        }

        public event BoolDelegate PreviewVideoWindowSet
        {
            add { previewVideoWindowSetHandler += value; }
            remove { previewVideoWindowSetHandler -= value; }
        }

        public event BoolDelegate PreviewVideoWindowUpdated
        {
            add { previewVideoWindowUpdatedHandler += value; }
            remove { previewVideoWindowUpdatedHandler -= value; }
        }

        public event BoolDelegate PreviewVideoWindowRedrawn
        {
            add { previewVideoWindowRedrawnHandler += value; }
            remove { previewVideoWindowRedrawnHandler -= value; }
        }

        public event BoolDelegate PreviewDisplayModeChanged
        {
            add { previewDisplayModeChangedHandler += value; }
            remove { previewDisplayModeChangedHandler -= value; }
        }

        public event BoolDelegate PreviewMuteSound
        {
            add { previewMuteSoundHandler += value; }
            remove { previewMuteSoundHandler -= value; }
        }

        /// <summary>
        /// Subscribers get a bitmap through BitmapDelegate instead of the bool that the
        /// neighbouring events pass.
        /// </summary>
        public event BitmapDelegate PreviewGetSnapshot
        {
            add { previewGetSnapshotHandler += value; }
            remove { previewGetSnapshotHandler -= value; }
        }

        public event BoolDelegate PreviewStartResizing
        {
            add { previewStartResizingHandler += value; }
            remove { previewStartResizingHandler -= value; }
        }

        public event BoolDelegate PreviewStopResizing
        {
            add { previewStopResizingHandler += value; }
            remove { previewStopResizingHandler -= value; }
        }

        /// <summary>
        /// Uses SizeDelegate, so handlers receive a size value for the new aspect ratio rather than
        /// a success flag.
        /// </summary>
        public event SizeDelegate PreviewAspectRatioChanged
        {
            add { previewAspectRatioChangedHandler += value; }
            remove { previewAspectRatioChangedHandler -= value; }
        }

        public event BoolDelegate PreviewSetCropping
        {
            add { previewSetCroppingHandler += value; }
            remove { previewSetCroppingHandler -= value; }
        }

        /// <summary>
        /// Its backing field is overlayThumbnailHandler, which does not follow the preview…Handler
        /// naming of the other fields here.
        /// </summary>
        public event VideoPreviewGetOVThumbnailResponse_Delegate PreviewOverlayThumbnailCreated
        {
            add { overlayThumbnailHandler += value; }
            remove { overlayThumbnailHandler -= value; }
        }

        public event BoolDelegate PreviewAllOverlayThumbnailsCreated
        {
            add { previewAllOverlayThumbnailsCreatedHandler += value; }
            remove { previewAllOverlayThumbnailsCreatedHandler -= value; }
        }

        public event BoolDelegate PreviewEnableFullFrameRateChanged
        {
            add { previewEnableFullFrameRateChangedHandler += value; }
            remove { previewEnableFullFrameRateChangedHandler -= value; }
        }

        /// <summary>
        /// The timeshift events keep the same accessor pattern, each on its own timeshift…Handler
        /// field.
        /// </summary>
        public event BoolDelegate TimeshiftStart
        {
            add { timeshiftStartHandler += value; }
            remove { timeshiftStartHandler -= value; }
        }

        public event BoolDelegate TimeshiftSetDelayMsec
        {
            add { timeshiftSetDelayMsecHandler += value; }
            remove { timeshiftSetDelayMsecHandler -= value; }
        }
    }
}
