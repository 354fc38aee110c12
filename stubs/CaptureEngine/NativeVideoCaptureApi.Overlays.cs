// Part of the capture-engine stand-in: live commentary (dubbing) tracks, the webcam, browser
// overlays and the off-screen browser. The audio endpoints (two microphones and the sound capture's
// virtual device) and the webcam are simulated like the capture device; no HTML renderer is
// rebuilt: a browser shows its address as its picture.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace Obvoto.VideoCapture
{
	public static partial class NativeVideoCaptureApi
	{
		// the machine's audio inputs, under the ids the virtual audio driver's stand-in (stubs/SoldaToApi) gives them, so an input the sound capture app publishes is one of these
		static readonly VIDEO_CAPTURE_AUDIO_ENDPOINT simulatedMicrophone = new VIDEO_CAPTURE_AUDIO_ENDPOINT { Id = "{0.0.1.00000000}.{microphone}", DeviceName = "Microphone", InputName = "Microphone", Description = "Simulated microphone (tone)", Type = 0 };
		static readonly VIDEO_CAPTURE_AUDIO_ENDPOINT simulatedHeadsetMicrophone = new VIDEO_CAPTURE_AUDIO_ENDPOINT { Id = "{0.0.1.00000000}.{headset-mic}", DeviceName = "Headset Microphone", InputName = "Headset Microphone", Description = "Simulated headset microphone (tone)", Type = 0 };
		// the sound capture's virtual audio device, under the name the program looks for it by (GameCaptureGlobals.EVAD_NAME)
		static readonly VIDEO_CAPTURE_AUDIO_ENDPOINT simulatedVirtualAudio = new VIDEO_CAPTURE_AUDIO_ENDPOINT { Id = "{0.0.1.00000000}.{evad-capture}", DeviceName = "Overlays", InputName = "Virtual Audio Input", Description = "Simulated virtual audio device (tone)", Type = 0 };
		static readonly VIDEO_CAPTURE_AUDIO_ENDPOINT[] audioEndpoints = { simulatedMicrophone, simulatedHeadsetMicrophone, simulatedVirtualAudio };
		static readonly VIDEO_CAPTURE_WEBCAM simulatedWebcam = new VIDEO_CAPTURE_WEBCAM { Id = "simulated-webcam", DeviceName = "Webcam (simulated)" };
		static readonly Dictionary<Api.VIDEO_CAPTURE_MIXER_TRACK, VIDEO_CAPTURE_AUDIOTRACK_SETTINGS> audioTracks = new Dictionary<Api.VIDEO_CAPTURE_MIXER_TRACK, VIDEO_CAPTURE_AUDIOTRACK_SETTINGS>();
		static VIDEO_CAPTURE_WEBCAM_SETTINGS? webcam;
		static bool webcamTrackEnabled, webcamLivePreview;
		static int webcamBrightness = 128, webcamContrast = 128, webcamHue, webcamSaturation = 128;
		static uint webcamMaxHeight = 720;
		static Bitmap previewSurface;
		static readonly Dictionary<IntPtr, VIDEO_CAPTURE_BROWSER_OVERLAY_SETTINGS> browserOverlays = new Dictionary<IntPtr, VIDEO_CAPTURE_BROWSER_OVERLAY_SETTINGS>();
		static long nextOverlayHandle = 0x1000;
		static readonly Dictionary<int, VIDEO_CAPTURE_CEF_BROWSER_SETTINGS> browsers = new Dictionary<int, VIDEO_CAPTURE_CEF_BROWSER_SETTINGS>();
		static readonly Dictionary<int, string> browserTexts = new Dictionary<int, string>();
		static int nextBrowserId;

		#region Dubbing

		public static void Dubbing_GetDevices()
		{
			PostArray(VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_DUBBING_GET_DEVICES, audioEndpoints, (count, array) => new VIDEO_CAPTURE_AUDIO_ENDPOINT_ARRAY { NumItems = count, pcItems = array });
		}

		public static bool Dubbing_GetAudioAdapterNameForAudioEndpoint(string endpointId, StringBuilder name, int capacity)
		{
			VIDEO_CAPTURE_AUDIO_ENDPOINT endpoint = audioEndpoints.FirstOrDefault(e => e.Id == endpointId);
			return endpoint.Id != null && CopyTo(endpoint.Description, name, capacity);
		}

		/// <summary>Starts the track on one of the endpoints, or gives the running track its new settings.</summary>
		public static void Dubbing_Start(ref VIDEO_CAPTURE_AUDIOTRACK_SETTINGS settings, bool force)
		{
			string endpointId = settings.EndpointId;
			bool ok = audioEndpoints.Any(e => e.Id == endpointId);
			if (ok)
				lock (audioTracks)
					audioTracks[settings.TrackId] = settings;
			Post(VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_AUDIOTRACK_START, new VIDEO_CAPTURE_DUBBING_RESPONSE { Success = ok, TrackId = settings.TrackId });
		}

		public static void Dubbing_Stop(int track)
		{
			bool ok;
			lock (audioTracks)
				ok = audioTracks.Remove((Api.VIDEO_CAPTURE_MIXER_TRACK)track);
			Post(VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_AUDIOTRACK_STOP, new VIDEO_CAPTURE_DUBBING_RESPONSE { Success = ok, TrackId = (Api.VIDEO_CAPTURE_MIXER_TRACK)track });
		}

		#endregion

		#region Webcam

		public static void Webcam_GetDevices(bool enableSoftwareDevices)
		{
			PostArray(VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_WEBCAM_GET_DEVICES, new[] { simulatedWebcam }, (count, array) => new VIDEO_CAPTURE_WEBCAM_ARRAY { NumItems = count, pcItems = array });
		}

		static VideoCapture_Format WebcamFormat()
		{
			int height = (int)Math.Min(webcamMaxHeight, 720u);
			return new VideoCapture_Format { videoWidth = height * 16 / 9, videoHeight = height, aspectRatio = VideoCapture_AspectRatio.Format_16_9, frameRate = 30, nBits = 32 };
		}

		public static void Webcam_Start(ref VIDEO_CAPTURE_WEBCAM_SETTINGS settings)
		{
			bool ok = settings.webcamId == simulatedWebcam.Id;
			webcam = ok ? settings : (VIDEO_CAPTURE_WEBCAM_SETTINGS?)null;
			Post(VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_WEBCAM_START, new VIDEO_CAPTURE_OVERLAY_FORMAT_RESPONSE { success = ok, format = WebcamFormat(), uniqueId = settings.overlaySettings.uniqueId });
		}

		public static void Webcam_GetFormat(string webcamId)
		{
			Post(VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_WEBCAM_FORMAT_CHANGED, new VIDEO_CAPTURE_OVERLAY_FORMAT_RESPONSE { success = webcamId == simulatedWebcam.Id, format = WebcamFormat(), uniqueId = webcamId });
		}

		public static void Webcam_Stop()
		{
			bool was = webcam != null;
			webcam = null;
			PostBool(VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_WEBCAM_STOP, was);
		}

		public static void Webcam_TrackEnable(bool enable)
		{
			webcamTrackEnabled = enable;
			PostBool(VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_WEBCAM_TRACK_ENABLED, enable);
		}

		public static void Webcam_UpdateVideoWindow(IntPtr window)
		{
			PostBool(VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_WEBCAM_VIDEO_WINDOW_UPDATED, webcam != null);
		}

		public static void Webcam_RedrawVideoWindow()
		{
			PostBool(VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_WEBCAM_VIDEO_WINDOW_REDRAWN, webcam != null);
		}

		public static void Webcam_SetBrightness(int value)
		{
			SetPicture(VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_WEBCAM_BRIGHTNESS_SET, webcam != null, ref webcamBrightness, value);
		}

		public static void Webcam_SetContrast(int value)
		{
			SetPicture(VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_WEBCAM_CONTRAST_SET, webcam != null, ref webcamContrast, value);
		}

		public static void Webcam_SetHue(int value)
		{
			SetPicture(VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_WEBCAM_HUE_SET, webcam != null, ref webcamHue, value);
		}

		public static void Webcam_SetSaturation(int value)
		{
			SetPicture(VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_WEBCAM_SATURATION_SET, webcam != null, ref webcamSaturation, value);
		}

		public static void Webcam_OpenSettingsDialog()
		{
			// The simulated webcam has no driver settings dialog.
			PostBool(VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_WEBCAM_SETTINGS_DIALOG_OPENED, false);
		}

		public static void Webcam_EnableLivePreview(bool enable)
		{
			webcamLivePreview = enable && webcam != null;
			PostBool(VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_WEBCAM_LIVE_PREVIEW_ENABLED, webcamLivePreview);
			if (webcamLivePreview)
				Dispatch(() => Deliver(VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_WEBCAM_NEW_PREVIEW_FRAME, IntPtr.Zero, 0));
		}

		public static void Webcam_SetMaxVideoHeight(uint maxHeight)
		{
			webcamMaxHeight = maxHeight;
		}

		/// <summary>The surface is a bitmap handle of the cropped frame.</summary>
		public static bool Webcam_GetPreviewFrame(out IntPtr surface, ref VideoCapture_NormalizedRect croppingRect, bool useEffects, ref VideoCapture_OverlayEffects effects)
		{
			surface = IntPtr.Zero;
			if (webcam == null)
				return false;
			VideoCapture_Format format = WebcamFormat();
			using (Bitmap frame = RenderFrame(frameNumber))
				surface = Cropped(frame, croppingRect, format.videoWidth, format.videoHeight);
			return true;
		}

		static IntPtr Cropped(Bitmap frame, VideoCapture_NormalizedRect crop, int width, int height)
		{
			RectangleF source = crop.right > crop.left && crop.bottom > crop.top ? new RectangleF(crop.left * frame.Width, crop.top * frame.Height, (crop.right - crop.left) * frame.Width, (crop.bottom - crop.top) * frame.Height) : new RectangleF(0, 0, frame.Width, frame.Height);
			lock (sync)
			{
				previewSurface?.Dispose();
				previewSurface = new Bitmap(width, height);
				using (Graphics g = Graphics.FromImage(previewSurface))
					g.DrawImage(frame, new RectangleF(0, 0, width, height), source, GraphicsUnit.Pixel);
				return previewSurface.GetHbitmap();
			}
		}

		public static bool Webcam_ReleasePreviewFrame()
		{
			lock (sync)
			{
				bool had = previewSurface != null;
				previewSurface?.Dispose();
				previewSurface = null;
				return had;
			}
		}

		#endregion

		#region Browser overlays

		static Bitmap RenderPage(string url, int width, int height)
		{
			Bitmap page = new Bitmap(Math.Max(1, width), Math.Max(1, height));
			using (Graphics g = Graphics.FromImage(page))
			using (Font font = new Font(FontFamily.GenericSansSerif, Math.Max(6, Math.Min(24, height / 10))))
			{
				g.Clear(Color.White);
				g.DrawString(url ?? "", font, Brushes.Black, new RectangleF(0, 0, width, height));
			}
			return page;
		}

		public static void BrowserOverlay_Start(ref VIDEO_CAPTURE_BROWSER_OVERLAY_SETTINGS settings)
		{
			IntPtr handle = new IntPtr(System.Threading.Interlocked.Increment(ref nextOverlayHandle));
			lock (browserOverlays)
				browserOverlays[handle] = settings;
			Post(VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_BROWSER_OVERLAY_STARTED, new VIDEO_CAPTURE_OVERLAY_FORMAT_RESPONSE { success = true, overlay = handle, format = new VideoCapture_Format { videoWidth = (int)settings.width, videoHeight = (int)settings.height, frameRate = 30, nBits = 32 }, uniqueId = settings.overlaySettings.uniqueId });
		}

		static bool BrowserOverlayExists(IntPtr overlay)
		{
			lock (browserOverlays)
				return browserOverlays.ContainsKey(overlay);
		}

		static void PostOverlayResponse(VideoCapture_Message message, IntPtr overlay, bool success)
		{
			Post(message, new VIDEO_CAPTURE_BROWSER_OVERLAY_RESPONSE { overlay = overlay, success = success });
		}

		public static void BrowserOverlay_Stop(IntPtr overlay)
		{
			bool ok;
			lock (browserOverlays)
				ok = browserOverlays.Remove(overlay);
			PostOverlayResponse(VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_BROWSER_OVERLAY_STOPPED, overlay, ok);
		}

		public static void BrowserOverlay_UpdateVideoWindow(IntPtr overlay, IntPtr window)
		{
			PostOverlayResponse(VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_BROWSER_OVERLAY_VIDEO_WINDOW_UPDATED, overlay, BrowserOverlayExists(overlay));
		}

		public static void BrowserOverlay_RedrawVideoWindow(IntPtr overlay)
		{
			PostOverlayResponse(VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_BROWSER_OVERLAY_VIDEO_WINDOW_REDRAWN, overlay, BrowserOverlayExists(overlay));
		}

		public static void BrowserOverlay_ChangeSettings(IntPtr overlay, ref VIDEO_CAPTURE_BROWSER_OVERLAY_SETTINGS settings)
		{
			bool ok = BrowserOverlayExists(overlay);
			if (ok)
				lock (browserOverlays)
					browserOverlays[overlay] = settings;
			PostOverlayResponse(VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_BROWSER_OVERLAY_SIZE_CHANGED, overlay, ok);
		}

		public static void BrowserOverlay_Refresh(IntPtr overlay)
		{
			PostOverlayResponse(VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_BROWSER_OVERLAY_REFRESHED, overlay, BrowserOverlayExists(overlay));
		}

		public static void BrowserOverlay_Reload(IntPtr overlay)
		{
			PostOverlayResponse(VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_BROWSER_OVERLAY_RELOADED, overlay, BrowserOverlayExists(overlay));
		}

		public static void BrowserOverlay_EnableLivePreview(IntPtr overlay, bool enable)
		{
			bool ok = BrowserOverlayExists(overlay);
			PostOverlayResponse(VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_BROWSER_OVERLAY_LIVE_PREVIEW_ENABLED, overlay, ok && enable);
			if (ok && enable)
				PostOverlayResponse(VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_BROWSER_OVERLAY_NEW_PREVIEW_FRAME, overlay, true);
		}

		public static void BrowserOverlay_SetSizeBoundaries(uint maxSizeX, uint maxSizeY, uint minSizeX, uint minSizeY)
		{
		}

		public static bool BrowserOverlay_GetPreviewFrame(IntPtr overlay, out IntPtr surface, ref VideoCapture_NormalizedRect croppingRect, bool useEffects, ref VideoCapture_OverlayEffects effects)
		{
			surface = IntPtr.Zero;
			VIDEO_CAPTURE_BROWSER_OVERLAY_SETTINGS settings;
			lock (browserOverlays)
				if (!browserOverlays.TryGetValue(overlay, out settings))
					return false;
			using (Bitmap page = RenderPage(settings.url, (int)settings.width, (int)settings.height))
				surface = Cropped(page, croppingRect, page.Width, page.Height);
			return true;
		}

		public static bool BrowserOverlay_ReleasePreviewFrame(IntPtr overlay)
		{
			return Webcam_ReleasePreviewFrame();
		}

		#endregion

		#region Off-screen browser

		/// <summary>Starts a browser and hands its first picture (32-bit pixels) to the buffer callback.</summary>
		public static int Browser_Start(ref VIDEO_CAPTURE_CEF_BROWSER_SETTINGS settings)
		{
			int id;
			lock (browsers)
			{
				id = nextBrowserId++;
				browsers[id] = settings;
				browserTexts[id] = "";
			}
			settings.urlCallback?.Invoke(settings.url);
			Paint(id);
			return id;
		}

		static void Paint(int id)
		{
			VIDEO_CAPTURE_CEF_BROWSER_SETTINGS settings;
			lock (browsers)
				if (!browsers.TryGetValue(id, out settings))
					return;
			if (settings.bufferCallback == null)
				return;
			using (Bitmap page = RenderPage(settings.url, (int)settings.width, (int)settings.height))
			{
				BitmapData bits = page.LockBits(new Rectangle(0, 0, page.Width, page.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
				try
				{
					settings.bufferCallback(bits.Scan0, bits.Stride * bits.Height);
				}
				finally
				{
					page.UnlockBits(bits);
				}
			}
		}

		static bool BrowserExists(int id)
		{
			lock (browsers)
				return browsers.ContainsKey(id);
		}

		public static void Browser_Stop(int browserId)
		{
			lock (browsers)
			{
				browsers.Remove(browserId);
				browserTexts.Remove(browserId);
			}
		}

		public static void Browser_GetUrl(int browserId, StringBuilder url, int capacity)
		{
			lock (browsers)
				CopyTo(browsers.TryGetValue(browserId, out var settings) ? settings.url : "", url, capacity);
		}

		public static void Browser_SetRenderSize(int browserId, int width, int height)
		{
			lock (browsers)
			{
				if (!browsers.TryGetValue(browserId, out var settings))
					return;
				settings.width = (uint)Math.Max(1, width);
				settings.height = (uint)Math.Max(1, height);
				browsers[browserId] = settings;
			}
			Paint(browserId);
		}

		public static void Browser_ExecuteJavaScript(int browserId, string javaScriptCode)
		{
		}

		public static void Browser_TinyMce_GetHtmlText(int browserId, StringBuilder html, int capacity, bool decode, bool forceUpdate)
		{
			lock (browsers)
				CopyTo(browserTexts.TryGetValue(browserId, out string text) ? text : "", html, capacity);
		}

		public static int Browser_TinyMce_GetHtmlTextWidth(int browserId)
		{
			lock (browsers)
				return browsers.TryGetValue(browserId, out var settings) ? (int)settings.width : 0;
		}

		public static int Browser_TinyMce_GetHtmlTextHeight(int browserId)
		{
			lock (browsers)
				return browsers.TryGetValue(browserId, out var settings) ? (int)settings.height : 0;
		}

		public static void Browser_TinyMce_GetConvertedString(string input, int length, StringBuilder output)
		{
			CopyTo(System.Net.WebUtility.HtmlEncode(input ?? ""), output, Math.Max(length, output?.Capacity ?? 0));
		}

		public static void Browser_CustomOverlays_GetSettings(int browserId, StringBuilder settings, int capacity, bool decode)
		{
			lock (browsers)
				CopyTo(browserTexts.TryGetValue(browserId, out string text) ? text : "", settings, capacity);
		}

		public static bool Browser_EventMouseDown(int browserId, int mouseButton, int x, int y, bool doubleClick) => BrowserExists(browserId);

		public static bool Browser_EventMouseUp(int browserId, int mouseButton, int x, int y) => BrowserExists(browserId);

		// The answer is the cursor the page asks for; a page shown as its address has no links or
		// text fields, so it is the pointer (0).
		public static int Browser_EventMouseMove(int browserId, int x, int y) => 0;

		public static bool Browser_EventMouseScrollUp(int browserId, int x, int y) => BrowserExists(browserId);

		public static bool Browser_EventMouseScrollDown(int browserId, int x, int y) => BrowserExists(browserId);

		public static bool Browser_EventMouseScrollLeft(int browserId, int x, int y) => BrowserExists(browserId);

		public static bool Browser_EventMouseScrollRight(int browserId, int x, int y) => BrowserExists(browserId);

		public static bool Browser_EventKeyDown(int browserId, bool isSystemKey, int keyCode) => BrowserExists(browserId);

		public static bool Browser_EventKeyUp(int browserId, int keyCode) => BrowserExists(browserId);

		public static bool Browser_EventKey(int browserId, int message, IntPtr wParam, IntPtr lParam) => BrowserExists(browserId);

		#endregion
	}
}
