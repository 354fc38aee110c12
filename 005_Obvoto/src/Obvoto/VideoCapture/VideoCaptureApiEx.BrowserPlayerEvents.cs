using Obvoto.BaseClasses;

namespace Obvoto.VideoCapture
{
    public partial class VideoCaptureApiEx : Api
	{
		/// <summary>
		/// Each event forwards add and remove to a backing delegate field, so subscriptions live in
		/// that field, and whatever raises the event reads the field, not the event.
		/// </summary>
		public event BrowserOverlayResponse_Delegate BrowserOverlayRefreshed {
			// Subscribing the same handler twice adds it twice, so it runs twice per notification;
			// removing it takes off one copy.
			add { browserOverlayHandler5 += value; }
			// Removing a handler that was never added leaves the field unchanged, and removing the
			// last one sets it to null.
			remove { browserOverlayHandler5 -= value; }
		}
		public event BrowserOverlayResponse_Delegate BrowserOverlayLivePreviewEnabled {
			add { browserOverlayHandler6 += value; }
			remove { browserOverlayHandler6 -= value; }
		}
		public event BrowserOverlayResponse_Delegate BrowserOverlayReloaded {
			add { browserOverlayHandler7 += value; }
			remove { browserOverlayHandler7 -= value; }
		}
		public event BrowserOverlayResponse_Delegate BrowserOverlayNewPreviewFrame {
			add { browserOverlayHandler8 += value; }
			remove { browserOverlayHandler8 -= value; }
		}
		public event PlayerOpenResponse_Delegate PlayerOpened {
			add { playerOpenHandler += value; }
			remove { playerOpenHandler -= value; }
		}
		/// <summary>
		/// The four browser overlay events share one delegate type but use separate fields, so
		/// handlers on one never fire for another.
		/// </summary>
		public event BoolDelegate PlayerClosed {
			add { boolHandler29 += value; }
			remove { boolHandler29 -= value; }
		}
		public event BoolDelegate PlayerPositionSet {
			add { boolHandler30 += value; }
			remove { boolHandler30 -= value; }
		}
		public event BoolDelegate PlayerVideoWindowSet {
			add { boolHandler31 += value; }
			remove { boolHandler31 -= value; }
		}
		public event BoolDelegate PlayerVideoWindowUpdated {
			add { boolHandler32 += value; }
			remove { boolHandler32 -= value; }
		}
		public event BoolDelegate PlayerVideoWindowRedrawn {
			add { boolHandler33 += value; }
			remove { boolHandler33 -= value; }
		}
		public event BoolDelegate PlayerDisplayModeChanged {
			add { boolHandler34 += value; }
			remove { boolHandler34 -= value; }
		}
		public event BitmapDelegate PlayerGetSnapshot {
			add { bitmapHandler2 += value; }
			remove { bitmapHandler2 -= value; }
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
		public event PropertyItem_Delegate PlayerClipExported {
			add { playerClipExportedHandler += value; }
			remove { playerClipExportedHandler -= value; }
		}
    }
}
