/*
 * Exposes this API's player and multiplexer notifications as public events. Each event's add and
 * remove accessors attach or detach subscriber delegates on a backing delegate field of the class,
 * so whatever code invokes those fields decides when each event fires.
 */
using Obvoto.BaseClasses;
using Obvoto.ErrorReporting;
using Microsoft.ApplicationInsights.DataContracts;

namespace Obvoto.VideoCapture
{
    public partial class VideoCaptureApiEx : Api
    {
        /// <summary>
        /// Explicit accessors keep each list of handlers in a field the class can invoke directly.
        /// += appends value to the field's list of handlers. -= removes the last matching
        /// occurrence, or leaves the list unchanged if the handler was never added.
        /// </summary>
        public event PlayerOpenResponse_Delegate PlayerOpened
        {
            add { playerOpenHandler += value; }
            remove { playerOpenHandler -= value; }
        }

        /// <summary>
        /// Several player events share BoolDelegate, so one handler method can subscribe to many of
        /// them but cannot tell from its arguments which event fired.
        /// </summary>
        public event BoolDelegate PlayerClosed
        {
            add { playerClosedHandler += value; }
            remove { playerClosedHandler -= value; }
        }

        public event BoolDelegate PlayerPositionSet
        {
            add { playerPositionSetHandler += value; }
            remove { playerPositionSetHandler -= value; }
        }

        public event BoolDelegate PlayerVideoWindowSet
        {
            add { playerVideoWindowSetHandler += value; }
            remove { playerVideoWindowSetHandler -= value; }
        }

        public event BoolDelegate PlayerVideoWindowUpdated
        {
            add { playerVideoWindowUpdatedHandler += value; }
            remove { playerVideoWindowUpdatedHandler -= value; }
        }

        public event BoolDelegate PlayerVideoWindowRedrawn
        {
            add { playerVideoWindowRedrawnHandler += value; }
            remove { playerVideoWindowRedrawnHandler -= value; }
        }

        public event BoolDelegate PlayerDisplayModeChanged
        {
            add { playerDisplayModeChangedHandler += value; }
            remove { playerDisplayModeChangedHandler -= value; }
        }

        /// <summary>
        /// Despite the Get name, this is a notification: subscribers receive a bitmap through
        /// BitmapDelegate and do not request one.
        /// </summary>
        public event BitmapDelegate PlayerGetSnapshot
        {
            add { playerGetSnapshotHandler += value; }
            remove { playerGetSnapshotHandler -= value; }
        }

        public event PlayerMuteSoundResponse_Delegate PlayerMuteSound
        {
            add { playerMuteSoundHandler += value; }
            remove { playerMuteSoundHandler -= value; }
        }

        public event SizeDelegate PlayerAspectRatioChanged
        {
            add { playerAspectRatioChangedHandler += value; }
            remove { playerAspectRatioChangedHandler -= value; }
        }

        public event PlayerGetThumbnailResponse_Delegate PlayerGetThumbnail
        {
            add { playerGetThumbnailHandler += value; }
            remove { playerGetThumbnailHandler -= value; }
        }

        public event PropertyItem_Delegate PlayerClipExported
        {
            add { playerClipExportedHandler += value; }
            remove { playerClipExportedHandler -= value; }
        }

        public event IntPtrDelegate MultiplexerStarted
        {
            add { multiplexerStartedHandler += value; }
            remove { multiplexerStartedHandler -= value; }
        }

        /// <summary>
        /// Subscriptions are stored in intPtrBoolRefHandler rather than a field named after this
        /// event, so trace that field to find where queueing is signalled.
        /// </summary>
        public event IntPtrBoolRefDelegate MultiplexerQueued
        {
            add { intPtrBoolRefHandler += value; }
            remove { intPtrBoolRefHandler -= value; }
        }

        /// <summary>
        /// Progress handlers receive MuxProgressResponse_Delegate arguments, unlike the start and
        /// stop events, which use IntPtrDelegate.
        /// </summary>
        public event MuxProgressResponse_Delegate MultiplexerProgressUpdate
        {
            add { multiplexerProgressHandler += value; }
            remove { multiplexerProgressHandler -= value; }
        }

        public event IntPtrDelegate MultiplexerStoppedSuccess
        {
            add { multiplexerStoppedSuccessHandler += value; }
            remove { multiplexerStoppedSuccessHandler -= value; }
        }
    }
}
