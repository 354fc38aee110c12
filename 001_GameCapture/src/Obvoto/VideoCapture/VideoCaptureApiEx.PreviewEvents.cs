using Obvoto.BaseClasses;
using System.Security;
#pragma warning disable 1591


namespace Obvoto.VideoCapture
{
    public partial class VideoCaptureApiEx : Api
    {
        /// <summary>
        /// Each event below keeps its handlers in the delegate field named in its accessors, so
        /// raising goes through that field rather than the event name. Adding the same handler
        /// twice makes it run twice per raise.
        /// </summary>
        public event BoolDelegate PreviewStopped
        {
            add { ic += value; }
            // Removal drops only the last matching registration; removing a handler never added
            // leaves the list unchanged. These accessors take no lock, so subscribing from several
            // threads at once needs outside synchronization.
            remove { ic -= value; }
        }

        public event BoolDelegate PreviewEnableDecoding
        {
            add { ie += value; }
            remove { ie -= value; }
        }

        public event BoolDelegate PreviewVideoWindowSet
        {
            add { ig += value; }
            remove { ig -= value; }
        }

        public event BoolDelegate PreviewVideoWindowUpdated
        {
            add { ih += value; }
            remove { ih -= value; }
        }

        public event BoolDelegate PreviewVideoWindowRedrawn
        {
            add { ii += value; }
            remove { ii -= value; }
        }

        public event BoolDelegate PreviewDisplayModeChanged
        {
            add { ij += value; }
            remove { ij -= value; }
        }

        public event BoolDelegate PreviewMuteSound
        {
            add { ik += value; }
            remove { ik -= value; }
        }

        public event BitmapDelegate PreviewGetSnapshot
        {
            add { il += value; }
            remove { il -= value; }
        }

        public event BoolDelegate PreviewStartResizing
        {
            add { im += value; }
            remove { im -= value; }
        }

        public event BoolDelegate PreviewStopResizing
        {
            add { io += value; }
            remove { io -= value; }
        }

        public event SizeDelegate PreviewAspectRatioChanged
        {
            add { ip += value; }
            remove { ip -= value; }
        }

        public event BoolDelegate PreviewSetCropping
        {
            add { iq += value; }
            remove { iq -= value; }
        }

        /// <summary>
        /// Handlers here and on PreviewAllOverlayThumbnailsCreated live in separate fields, so
        /// subscribing to one never subscribes to the other.
        /// </summary>
        public event VideoPreviewGetOVThumbnailResponse_Delegate PreviewOverlayThumbnailCreated
        {
            add { ir += value; }
            remove { ir -= value; }
        }

        public event BoolDelegate PreviewAllOverlayThumbnailsCreated
        {
            add { it += value; }
            remove { it -= value; }
        }

        public event BoolDelegate PreviewEnableFullFrameRateChanged
        {
            add { iu += value; }
            remove { iu -= value; }
        }

        public event BoolDelegate TimeshiftStart
        {
            add { iv += value; }
            remove { iv -= value; }
        }

        public event BoolDelegate TimeshiftSetDelayMsec
        {
            add { iw += value; }
            remove { iw -= value; }
        }
    }
}
