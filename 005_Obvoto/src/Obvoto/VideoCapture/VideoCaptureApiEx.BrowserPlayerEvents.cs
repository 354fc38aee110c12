/*
 * Exposes browser-overlay and player notifications as public events. Their add and remove
 * accessors attach or detach handlers on private delegate fields instead of compiler-generated
 * event storage. Raising one of these events therefore means invoking the matching field. A field
 * with no subscribers is null, so that invocation needs a null check.
 */
using Obvoto.BaseClasses;

namespace Obvoto.VideoCapture
{
    public partial class VideoCaptureApiEx : Api
	{
		/// <summary>
		/// Adding a handler to a null field stores that handler alone. Removing a handler that was
		/// never added leaves the field unchanged.
		/// </summary>
		public event BrowserOverlayResponse_Delegate BrowserOverlayRefreshed {
			add { browserOverlayRefreshedHandler += value; }
			remove { browserOverlayRefreshedHandler -= value; }
		}
		public event BrowserOverlayResponse_Delegate BrowserOverlayLivePreviewEnabled {
			add { browserOverlayLivePreviewEnabledHandler += value; }
			remove { browserOverlayLivePreviewEnabledHandler -= value; }
		}
		public event BrowserOverlayResponse_Delegate BrowserOverlayReloaded {
			add { browserOverlayReloadedHandler += value; }
			remove { browserOverlayReloadedHandler -= value; }
		}
		public event BrowserOverlayResponse_Delegate BrowserOverlayNewPreviewFrame {
			add { browserOverlayNewPreviewFrameHandler += value; }
			remove { browserOverlayNewPreviewFrameHandler -= value; }
		}
		/// <summary>
		/// PlayerOpened stores its handlers in playerOpenHandler, which lacks the -ed ending that
		/// the other events' fields keep.
		/// </summary>
		public event PlayerOpenResponse_Delegate PlayerOpened {
			add { playerOpenHandler += value; }
			remove { playerOpenHandler -= value; }
		}
		/// <summary>
		/// Each BoolDelegate event keeps its own field, so subscribing to one does not subscribe to
		/// the others.
		/// </summary>
		public event BoolDelegate PlayerClosed {
			add { playerClosedHandler += value; }
			remove { playerClosedHandler -= value; }
		}
		public event BoolDelegate PlayerPositionSet {
			add { playerPositionSetHandler += value; }
			remove { playerPositionSetHandler -= value; }
		}
		public event BoolDelegate PlayerVideoWindowSet {
			add { playerVideoWindowSetHandler += value; }
			remove { playerVideoWindowSetHandler -= value; }
		}
		public event BoolDelegate PlayerVideoWindowUpdated {
			add { playerVideoWindowUpdatedHandler += value; }
			remove { playerVideoWindowUpdatedHandler -= value; }
		}
		public event BoolDelegate PlayerVideoWindowRedrawn {
			add { playerVideoWindowRedrawnHandler += value; }
			remove { playerVideoWindowRedrawnHandler -= value; }
		}
		public event BoolDelegate PlayerDisplayModeChanged {
			add { playerDisplayModeChangedHandler += value; }
			remove { playerDisplayModeChangedHandler -= value; }
		}
		/// <summary>
		/// Removing the last remaining subscriber sets the field back to null.
		/// </summary>
		public event BitmapDelegate PlayerGetSnapshot {
			add { playerGetSnapshotHandler += value; }
			remove { playerGetSnapshotHandler -= value; }
		}
		public event PlayerMuteSoundResponse_Delegate PlayerMuteSound {
			add { playerMuteSoundHandler += value; }
			remove { playerMuteSoundHandler -= value; }
		}
		public event SizeDelegate PlayerAspectRatioChanged {
			add { playerAspectRatioChangedHandler += value; }
			remove { playerAspectRatioChangedHandler -= value; }
		}
		public event PlayerGetThumbnailResponse_Delegate PlayerGetThumbnail {
			add { playerGetThumbnailHandler += value; }
			remove { playerGetThumbnailHandler -= value; }
		}
		/// <summary>
		/// Each combination builds a new invocation list. A caller that copies a field before
		/// invoking it keeps the subscribers present at the moment of the copy.
		/// </summary>
		public event PropertyItem_Delegate PlayerClipExported {
			add { playerClipExportedHandler += value; }
			remove { playerClipExportedHandler -= value; }
		}
    }
}
