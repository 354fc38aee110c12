using System.Windows.Forms;
using Obvoto.BaseClasses;

namespace Obvoto.VideoCapture
{
	public partial class VideoCaptureApiEx : Obvoto.VideoCapture.Api
	{
		
		/// <summary>
		/// Called when the webcam video window is redrawn. 
		/// </summary>
		public event BoolDelegate WebcamVideoWindowRedrawn;

		/// <summary>
		/// Called when the webcam adds a device
		/// </summary>
		public event VoidDelegate WebcamDeviceAdded;
		
		/// <summary>
		/// Called when the webcam removes a device
		/// </summary>
		public event BoolDelegate WebcamDeviceRemoved;

		/// <summary>
		/// Called when the webcam brightness has been set 
		/// </summary>
		public event VideoSetResponse_Delegate WebcamBrightnessSet;

		/// <summary>
		/// Called when the webcam contrast has been set 
		/// </summary>
		public event VideoSetResponse_Delegate WebcamContrastSet;

		/// <summary>
		/// Called when the webcam hue has been set 
		/// </summary>
		public event VideoSetResponse_Delegate WebcamHueSet;

		/// <summary>
		/// Called when the webcam saturation has been set 
		/// </summary>
		public event VideoSetResponse_Delegate WebcamSaturationSet;

		/// <summary>
		/// Called when the webcam settings dialog has been opened 
		/// </summary>
		public event BoolDelegate WebcamSettingsDialogOpened;

		/// <summary>
		/// Called when the webcam format has been changed 
		/// </summary>
		public event OverlayStartedResponse_Delegate WebcamFormatChanged;

		/// <summary>
		/// Called when the webcam live preview has been enabled 
		/// </summary>
		public event BoolDelegate WebcamLivePreviewEnabled;

		/// <summary>
		/// Called when the webcam has a new preview frame 
		/// </summary>
		public event VoidDelegate WebcamNewPreviewFrame;

		/// <summary>
		/// Called when the browser overlay was started 
		/// </summary>
		public event OverlayStartedResponse_Delegate BrowserOverlayStarted;

		/// <summary>
		/// Called when the browser overlay was stopped 
		/// </summary>
		public event BrowserOverlayResponse_Delegate BrowserOverlayStopped;

		/// <summary>
		/// Called when the browser overlay was moved or resized 
		/// </summary>
		public event BrowserOverlayResponse_Delegate BrowserOverlayVideoWindowUpdated;

		/// <summary>
		/// Called when the browser overlay was redrawn 
		/// </summary>
		public event BrowserOverlayResponse_Delegate BrowserOverlayVideoWindowRedrawn;

		/// <summary>
		/// Called when the browser overlay's source size was changed 
		/// </summary>
		public event BrowserOverlayResponse_Delegate BrowserOverlaySizeChanged;
	}
}
