// Stand-in for the capture device behind the engine: one simulated device whose signal is a
// generated picture (moving bars, running clock, frame counter) and a generated tone.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using Obvoto.BaseClasses;

namespace Obvoto.VideoCapture
{
	public static partial class NativeVideoCaptureApi
	{
		internal sealed class Device
		{
			public int Index;
			public string Name;
			public string Id;
			public ushort Vid;
			public ushort Pid;
			public VideoCapture_DeviceType Type;
			public string DriverVersion;
			public string FirmwareVersion;
			public byte[] Edid;
		}

		internal static readonly List<Device> devices = new List<Device>
		{
			new Device { Index = 0, Name = "Game Capture HD60 S", Id = "USB\\VID_0FD9&PID_004E\\0001", Vid = 0x0FD9, Pid = 0x004E, Type = VideoCapture_DeviceType.GameCaptureHd60S, DriverVersion = "1.0.0", FirmwareVersion = "1.0.0" },
		};

		// device state
		static Device current;
		static VideoCapture_DeviceInitSettings initSettings;
		static VideoCapture_Format inputFormat = new VideoCapture_Format { videoWidth = 1280, videoHeight = 720, aspectRatio = VideoCapture_AspectRatio.Format_16_9, frameRate = 30, videoBitrateKbps = 16000, audioBitrateKbps = 256, nBits = 32 };
		static VideoCapture_VideoSignalState signalState = VideoCapture_VideoSignalState.Lost;
		static int brightness = 128, contrast = 128, hue = 0, saturation = 128;
		static int latchPhase, latchDelay;
		static VideoCapture_UsbPipeMode usbPipeMode;
		static bool interlacedVideo;
		static int audioFrameBufferSize;
		static bool audioMode;
		static double analogGain, digitalGain;
		static string audioOutput;
		static ES_VIDEO_DECODER_MODE excludedDecoders;
		static VIDEO_CAPTURE_VID_ENC_MODE excludedEncoders;
		static EGCAPILiteServerData apiLiteState;

		// preview state
		static Timer frameClock;
		static long frameNumber;
		static Bitmap currentFrame;
		static IntPtr previewWindow;
		static bool previewRunning, previewMuted, showOverlays = true, decoding = true, fullFrameRate;
		static double croppingH, croppingV;
		static int framesReceived, framesInInterval;
		static readonly Stopwatch clock = Stopwatch.StartNew();
		static long lastStatusMs, lastDroppedMs, lastLevelMs;

		static Device DeviceAt(int index)
		{
			return index >= 0 && index < devices.Count ? devices[index] : null;
		}

		#region Device

		public static int Device_GetCount()
		{
			return devices.Count;
		}

		public static bool Device_GetName(int index, StringBuilder name, int capacity)
		{
			return CopyTo(DeviceAt(index)?.Name, name, capacity);
		}

		public static bool Device_GetId(int index, out ushort vid, out ushort pid, StringBuilder id, int capacity)
		{
			Device device = DeviceAt(index);
			vid = device?.Vid ?? 0;
			pid = device?.Pid ?? 0;
			return CopyTo(device?.Id, id, capacity);
		}

		public static VideoCapture_DeviceType Device_GetType(int index)
		{
			return DeviceAt(index)?.Type ?? VideoCapture_DeviceType.Invalid;
		}

		public static bool Device_GetDriverVersion(int index, StringBuilder driver, int driverCapacity, StringBuilder package, int packageCapacity)
		{
			Device device = DeviceAt(index);
			return CopyTo(device?.DriverVersion, driver, driverCapacity) & CopyTo(device?.DriverVersion, package, packageCapacity);
		}

		public static bool Device_GetFirmwareVersion(int index, StringBuilder version, int capacity)
		{
			return CopyTo(DeviceAt(index)?.FirmwareVersion, version, capacity);
		}

		public static bool Device_GetAvailableVideoInputs(int index, out int inputs)
		{
			inputs = DeviceAt(index) == null ? 0 : (int)VideoCapture_VideoInput.HDMI;
			return inputs != 0;
		}

		public static bool Device_GetAvailableAudioInputs(int index, out int inputs)
		{
			inputs = DeviceAt(index) == null ? 0 : (int)(VideoCapture_AudioInput.Embedded_HDMI | VideoCapture_AudioInput.SoundCard);
			return inputs != 0;
		}

		/// <summary>The codec values or-ed, as the program reads them (MPEG-2 1, H.264 2).</summary>
		public static bool Device_GetAvailableVideoEncoderTypes(int index, out int types)
		{
			types = DeviceAt(index) == null ? 0 : (int)ES_VIDEO_CODEC_TYPE.ES_VIDEO_CODEC_H264;
			return types != 0;
		}

		public static bool Device_GetAvailableVideoEncoderProfiles(int index, out int profiles)
		{
			profiles = DeviceAt(index) == null ? 0 : (int)(VideoCapture_VidEncProfile.Profile_360 | VideoCapture_VidEncProfile.Profile_480 | VideoCapture_VidEncProfile.Profile_720 | VideoCapture_VidEncProfile.Profile_1080);
			return profiles != 0;
		}

		public static bool Device_GetAvailableDeviceSettings(int index, out int settings)
		{
			settings = DeviceAt(index) == null ? 0 : (int)(VideoCapture_DeviceSetting.FirmwareUpdate | VideoCapture_DeviceSetting.ColorRange | VideoCapture_DeviceSetting.UsbPipeMode | VideoCapture_DeviceSetting.AudioFrameBufferSize);
			return DeviceAt(index) != null;
		}

		public static bool Device_HasHardwareEncoder(int index)
		{
			return false;
		}

		public static bool Device_HasRawAudioVideoOutput(int index)
		{
			return DeviceAt(index) != null;
		}

		public static int Device_GetDelayMs(int index, bool forCompressedData)
		{
			return DeviceAt(index) == null ? 0 : (int)(1000 / inputFormat.frameRate) * (forCompressedData ? 3 : 1);
		}

		public static double Device_GetMaxBitRateFactor(int index)
		{
			return DeviceAt(index) == null ? 0 : 2.0;
		}

		public static int Device_GetFirmwareUpdateDuration(int index, bool full)
		{
			return DeviceAt(index) == null ? 0 : (full ? 60 : 30);
		}

		public static bool Device_GetRebootRequired(int index)
		{
			return false;
		}

		/// <summary>A device is held while it is the opened one.</summary>
		public static bool Device_IsLocked(int index)
		{
			return current != null && current.Index == index;
		}

		public static bool Device_CanConnectToDifferentPort()
		{
			return false;
		}

		public static void Device_GetDefaultLatchPhaseSettings(int index, out int phase, out int delay)
		{
			phase = 0;
			delay = 0;
		}

		/// <summary>
		/// Opens the device, starts the preview into the given video window and reports the signal.
		/// </summary>
		public static void Device_Init(ref VideoCapture_DeviceInitSettings settings)
		{
			Device device = DeviceAt(settings.deviceIdx);
			if (device == null)
			{
				Post(VideoCapture_Message.DeviceInitialized, new VideoCapture_DeviceResponse { success = false, deviceIndex = settings.deviceIdx });
				return;
			}
			StopDevice();
			lock (sync)
			{
				current = device;
				initSettings = settings;
				interlacedVideo = settings.enableInterlacedVideo;
				usbPipeMode = settings.usbPipeMode;
				audioFrameBufferSize = settings.audioFrameBufferSize;
				fullFrameRate = settings.previewEnableFullFrameRate;
				encoderSettings = settings.encoderSettings;
				signalState = VideoCapture_VideoSignalState.Present;
			}
			TraceLine(TraceLevel.Info, "Device_Init " + device.Name);
			Post(VideoCapture_Message.DeviceInitialized, new VideoCapture_DeviceResponse { success = true, deviceIndex = device.Index });
			StartPreview();
			PostValue(VideoCapture_Message.VideoSignalState, (int)signalState);
		}

		public static void Device_Release()
		{
			int index = current?.Index ?? -1;
			StopDevice();
			Post(VideoCapture_Message.DeviceReleased, new VideoCapture_DeviceResponse { success = index >= 0, deviceIndex = index });
		}

		static void StopDevice()
		{
			Capture_Stop(false);
			if (streaming)
				Streaming_Stop();
			lock (sync)
			{
				frameClock?.Dispose();
				frameClock = null;
				previewRunning = false;
				current = null;
				timeshift?.Dispose();
				timeshift = null;
				timeshiftRunning = false;
				signalState = VideoCapture_VideoSignalState.Lost;
			}
		}

		/// <summary>Writes the device's EDID (256 bytes, two blocks with valid checksums) to the file.</summary>
		public static void Device_ReadEDID(string path)
		{
			bool ok = false;
			if (current != null)
			{
				try
				{
					File.WriteAllBytes(path, current.Edid ?? DefaultEdid());
					ok = true;
				}
				catch (Exception e)
				{
					TraceLine(TraceLevel.Error, "Device_ReadEDID: " + e.Message);
				}
			}
			PostBool(VideoCapture_Message.DeviceReadEDID, ok);
		}

		/// <summary>Takes the EDID from the file if it is 128 or 256 bytes with valid block checksums.</summary>
		public static void Device_WriteEDID(string path)
		{
			bool ok = false;
			try
			{
				byte[] edid = File.ReadAllBytes(path);
				ok = current != null && (edid.Length == 128 || edid.Length == 256) && Enumerable.Range(0, edid.Length / 128).All(b => edid.Skip(b * 128).Take(128).Sum(x => x) % 256 == 0);
				if (ok)
					current.Edid = edid;
			}
			catch (Exception e)
			{
				TraceLine(TraceLevel.Error, "Device_WriteEDID: " + e.Message);
			}
			PostBool(VideoCapture_Message.DeviceWriteEDID, ok);
		}

		static byte[] DefaultEdid()
		{
			byte[] edid = new byte[256];
			byte[] header = { 0x00, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0x00 };
			header.CopyTo(edid, 0);
			edid[18] = 1;
			edid[19] = 3;
			edid[126] = 1;
			edid[128] = 0x02;
			edid[129] = 0x03;
			for (int block = 0; block < 2; block++)
				edid[block * 128 + 127] = (byte)(256 - edid.Skip(block * 128).Take(127).Sum(x => x) % 256);
			return edid;
		}

		public static void Device_NewerFirmwareAvailable()
		{
			// No firmware update service is reachable here: the installed firmware is the newest known.
			PostBool(VideoCapture_Message.DeviceNewerFirmwareAvailable, false);
		}

		public static void Device_WriteFirmware(bool force)
		{
			PostBool(VideoCapture_Message.DeviceWriteFirmware, current != null && force);
		}

		public static void Device_SetLatchPhaseSettings(int phase, int delay)
		{
			latchPhase = phase;
			latchDelay = delay;
			PostBool(VideoCapture_Message.DeviceSetLatchPhase, current != null);
		}

		public static void Device_SetColorRangeSettings(VideoCapture_ColorRange hdmiIn, VideoCapture_ColorRange hdmiOut, VideoCapture_ColorRange analogIn, VideoCapture_ColorRange analogOut)
		{
			PostBool(VideoCapture_Message.DeviceSetColorRange, current != null);
		}

		public static void Device_SetUsbPipeMode(VideoCapture_UsbPipeMode mode)
		{
			usbPipeMode = mode;
			PostBool(VideoCapture_Message.DeviceSetUsbPipeMode, current != null);
		}

		public static void Device_EnableInterlacedVideo(bool enable)
		{
			interlacedVideo = enable;
			PostBool(VideoCapture_Message.DeviceEnableInterlacedVideo, current != null);
		}

		public static void Device_SetAudioFrameBuffersize(int size)
		{
			audioFrameBufferSize = size;
		}

		public static void Device_SystemReboot()
		{
			TraceLine(TraceLevel.Info, "Device_SystemReboot");
		}

		/// <summary>Frame rate and bit rate measured on the running pipeline.</summary>
		public static void Device_GetStatistics()
		{
			double seconds = Math.Max(1, clock.ElapsedMilliseconds - lastStatusMs) / 1000.0;
			var values = new List<VideoCapture_StatisticsValue>
			{
				new VideoCapture_StatisticsValue { name = "Preview", frameRateFps = previewRunning ? inputFormat.frameRate : 0, bitRateKbps = 0 },
				new VideoCapture_StatisticsValue { name = "Recording", frameRateFps = recorder != null ? inputFormat.frameRate : 0, bitRateKbps = recorder != null ? recorder.BytesWritten * 8 / 1000.0 / Math.Max(0.001, recordingClock.Elapsed.TotalSeconds) : 0 },
			};
			PostArray(VideoCapture_Message.DeviceGetStatistics, values, (count, array) => new VideoCapture_Statistics { count = count, values = array });
		}

		/// <summary>Posts a struct that points to a contiguous array of elements.</summary>
		static void PostArray<TItem, T>(VideoCapture_Message message, IList<TItem> items, Func<int, IntPtr, T> makeHeader) where T : struct where TItem : struct
		{
			Dispatch(() =>
			{
				int itemSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(TItem));
				IntPtr array = System.Runtime.InteropServices.Marshal.AllocHGlobal(Math.Max(1, itemSize * items.Count));
				int size = System.Runtime.InteropServices.Marshal.SizeOf(typeof(T));
				IntPtr block = System.Runtime.InteropServices.Marshal.AllocHGlobal(size);
				try
				{
					for (int i = 0; i < items.Count; i++)
						System.Runtime.InteropServices.Marshal.StructureToPtr(items[i], new IntPtr(array.ToInt64() + i * itemSize), false);
					System.Runtime.InteropServices.Marshal.StructureToPtr(makeHeader(items.Count, array), block, false);
					Deliver(message, block, size);
				}
				finally
				{
					System.Runtime.InteropServices.Marshal.FreeHGlobal(block);
					System.Runtime.InteropServices.Marshal.FreeHGlobal(array);
				}
			});
		}

		#endregion

		#region Preview and signal

		static void StartPreview()
		{
			lock (sync)
			{
				frameClock?.Dispose();
				previewRunning = true;
				lastDroppedMs = clock.ElapsedMilliseconds;
				framesInInterval = 0;
				frameClock = new Timer(_ => NextFrame(), null, 0, (int)(1000 / inputFormat.frameRate));
			}
			Post(VideoCapture_Message.PreviewStarted, new VideoCapture_PreviewStartedResponse { success = true, aspectRatio = inputFormat.aspectRatio });
		}

		/// <summary>One tick of the signal: the next frame goes to the preview window, the recorder and the status messages.</summary>
		static void NextFrame()
		{
			Bitmap frame;
			lock (sync)
			{
				if (!previewRunning)
					return;
				frame = RenderFrame(frameNumber++);
				Bitmap old = currentFrame;
				currentFrame = frame;
				old?.Dispose();
				framesReceived++;
				framesInInterval++;
				if (recorder != null || timeshift != null || streamWriter != null)
				{
					byte[] jpeg = AviWriter.Jpeg(frame, recorder?.quality ?? 80);
					recorder?.AddJpeg(jpeg);
					streamWriter?.AddJpeg(jpeg);
					timeshift?.Add(jpeg);
				}
				if (timeshift != null)
					timeshiftDelayMs = Math.Max(0, Math.Min((long)(timeshift.Count * 1000 / inputFormat.frameRate), timeshiftDelayMs + (long)(1000 / inputFormat.frameRate) * (10 - timeshiftSpeed) / 10));
				PaintPreview(frame);
			}
			long now = clock.ElapsedMilliseconds;
			if (now - lastLevelMs >= 100)
			{
				lastLevelMs = now;
				PostAudioLevel();
			}
			if (now - lastStatusMs >= 500)
			{
				lastStatusMs = now;
				PostRecordingState(recorder, VideoCapture_Message.CaptureState);
				if (streamingSettings.StreamingRecording)
					PostRecordingState(streamWriter, VideoCapture_Message.StreamingCaptureState);
			}
			if (now - lastDroppedMs >= 1000)
			{
				int received = framesInInterval;
				framesInInterval = 0;
				long interval = now - lastDroppedMs;
				int expected = (int)Math.Round(inputFormat.frameRate * interval / 1000.0);
				int dropped = Math.Max(0, expected - received);
				Post(VideoCapture_Message.DeviceDroppedFramesInfo, new VideoCapture_DroppedFramesInfo { intervalMs = (int)interval, numFramesReceived = received, numFramesDropped = dropped, percentFramesDropped = expected == 0 ? 0 : 100.0 * dropped / expected });
				if (streaming)
					Post(VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_STREAMING_FRAME_RATE_DATA_SENT, new VideoCapture_StreamingFrameRate { expectedFrameRate = inputFormat.frameRate, actualFrameRate = received * 1000.0 / interval });
				lastDroppedMs = now;
			}
		}

		/// <summary>Shows the frame in the preview window (a WinForms control of this process), on its UI thread.</summary>
		static void PaintPreview(Bitmap frame)
		{
			System.Windows.Forms.Control window = previewWindow == IntPtr.Zero ? null : System.Windows.Forms.Control.FromHandle(previewWindow);
			if (window == null || !window.IsHandleCreated || !decoding)
				return;
			Bitmap copy = new Bitmap(frame);
			try
			{
				window.BeginInvoke((System.Windows.Forms.MethodInvoker)delegate
				{
					using (copy)
						if (!window.IsDisposed)
							using (Graphics g = window.CreateGraphics())
								g.DrawImage(copy, window.ClientRectangle);
				});
			}
			catch (InvalidOperationException)
			{
				copy.Dispose();
			}
		}

		/// <summary>The generated picture: colour bars that move one step a frame, with the frame number and time, under the picture settings.</summary>
		internal static Bitmap RenderFrame(long number)
		{
			int width = inputFormat.videoWidth, height = inputFormat.videoHeight;
			Bitmap bitmap = new Bitmap(width, height);
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				Color[] bars = { Color.White, Color.Yellow, Color.Cyan, Color.Lime, Color.Magenta, Color.Red, Color.Blue, Color.Black };
				int barWidth = width / bars.Length;
				int shift = (int)(number * 8 % width);
				for (int i = 0; i < bars.Length; i++)
					using (Brush brush = new SolidBrush(Adjust(bars[i])))
					{
						g.FillRectangle(brush, (i * barWidth + shift) % width, 0, barWidth, height);
						g.FillRectangle(brush, (i * barWidth + shift) % width - width, 0, barWidth, height);
					}
				using (Font font = new Font(FontFamily.GenericSansSerif, height / 18f))
				{
					string text = "#" + number + "  " + TimeSpan.FromSeconds(number / inputFormat.frameRate).ToString(@"hh\:mm\:ss\.ff");
					g.FillRectangle(Brushes.Black, 0, height - height / 8, width, height / 8);
					g.DrawString(text, font, Brushes.White, 10, height - height / 8);
				}
			}
			return bitmap;
		}

		static Color Adjust(Color c)
		{
			Func<int, int> apply = v => Math.Max(0, Math.Min(255, (int)((v - 128) * (contrast / 128.0) + 128 + (brightness - 128))));
			double gray = (c.R + c.G + c.B) / 3.0, s = saturation / 128.0;
			return Color.FromArgb(apply((int)(gray + (c.R - gray) * s)), apply((int)(gray + (c.G - gray) * s)), apply((int)(gray + (c.B - gray) * s)));
		}

		/// <summary>The tone of the simulated signal (1 kHz), attenuated by the gains; levels in dB full scale.</summary>
		static void PostAudioLevel()
		{
			const int rate = 48000, samples = 4800;
			double amplitude = 0.5 * Math.Pow(10, (analogGain + digitalGain) / 20.0) * (previewMuted ? 0 : 1);
			double peak = 0, sum = 0;
			for (int i = 0; i < samples; i++)
			{
				double v = Math.Min(1, Math.Abs(amplitude * Math.Sin(2 * Math.PI * 1000 * (audioSamples + i) / rate)));
				peak = Math.Max(peak, v);
				sum += v * v;
			}
			audioSamples += samples;
			float peakDb = (float)(20 * Math.Log10(Math.Max(peak, 1e-5)));
			float rmsDb = (float)(20 * Math.Log10(Math.Max(Math.Sqrt(sum / samples), 1e-5)));
			VIDEO_CAPTURE_AUDIO_LEVEL level = new VIDEO_CAPTURE_AUDIO_LEVEL
			{
				peakLeft = peakDb,
				peakRight = peakDb,
				dubbingAudioPeakDb_left = Enumerable.Repeat(-100f, 7).ToArray(),
				dubbingAudioPeakDb_right = Enumerable.Repeat(-100f, 7).ToArray(),
				dubbingAudioRmsDb_left = Enumerable.Repeat(-100f, 7).ToArray(),
				dubbingAudioRmsDb_right = Enumerable.Repeat(-100f, 7).ToArray(),
			};
			level.dubbingAudioPeakDb_left[0] = level.dubbingAudioPeakDb_right[0] = peakDb;
			level.dubbingAudioRmsDb_left[0] = level.dubbingAudioRmsDb_right[0] = rmsDb;
			Post(VideoCapture_Message.AudioLevel, level);
			lock (audioTracks)
			{
				if (audioTracks.Count == 0)
					return;
				// The simulated endpoints' tone (half the amplitude of the signal's), after each track's input gain.
				foreach (VIDEO_CAPTURE_AUDIOTRACK_SETTINGS track in audioTracks.Values)
				{
					int t = (int)track.TrackId;
					level.dubbingAudioPeakDb_left[t] = level.dubbingAudioPeakDb_right[t] = peakDb - 6 + track.InputGainDb;
					level.dubbingAudioRmsDb_left[t] = level.dubbingAudioRmsDb_right[t] = rmsDb - 6 + track.InputGainDb;
				}
			}
			Post(VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_DUBBING_LEVEL, level);
		}

		static long audioSamples;

		internal static Bitmap CurrentFrame()
		{
			lock (sync)
				return currentFrame == null ? null : new Bitmap(currentFrame);
		}

		public static void Preview_Start(IntPtr window, bool muted)
		{
			previewWindow = window;
			previewMuted = muted;
			if (current != null)
				StartPreview();
			else
				Post(VideoCapture_Message.PreviewStarted, new VideoCapture_PreviewStartedResponse { success = false, aspectRatio = VideoCapture_AspectRatio.Invalid });
		}

		public static void Preview_Stop()
		{
			lock (sync)
			{
				frameClock?.Dispose();
				frameClock = null;
				previewRunning = false;
			}
			PostBool(VideoCapture_Message.PreviewStopped, true);
		}

		public static void Preview_SetVideoWindow(IntPtr window)
		{
			previewWindow = window;
			PostBool(VideoCapture_Message.PreviewVideoWindowSet, true);
		}

		public static void Preview_UpdateVideoWindow(IntPtr window, bool inside)
		{
			previewWindow = window;
			PostBool(VideoCapture_Message.PreviewVideoWindowUpdated, inside);
		}

		public static void Preview_UpdateVideoWindowRect(ref Win32.RECT rect)
		{
		}

		public static void Preview_RedrawVideoWindow()
		{
			PostBool(VideoCapture_Message.PreviewVideoWindowRedrawn, previewRunning);
		}

		public static void Preview_StartResizing()
		{
			PostBool(VideoCapture_Message.PreviewStartResizing, true);
		}

		public static void Preview_StopResizing()
		{
			PostBool(VideoCapture_Message.PreviewStopResizing, true);
		}

		public static void Preview_DisplayModeChanged()
		{
			PostBool(VideoCapture_Message.PreviewDisplayModeChanged, true);
		}

		public static void Preview_EnableDecoding(bool enable)
		{
			decoding = enable;
			PostBool(VideoCapture_Message.PreviewEnableDecoding, true);
		}

		public static void Preview_EnableFullFrameRate(bool enable)
		{
			fullFrameRate = enable;
			PostBool(VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_PREVIEW_ENABLE_FULL_FRAME_RATE, true);
		}

		public static void Preview_MuteSound(bool mute)
		{
			previewMuted = mute;
			PostBool(VideoCapture_Message.PreviewMuteSound, true);
		}

		public static void Preview_SetCropping(double horizontalPercent, double verticalPercent)
		{
			croppingH = horizontalPercent;
			croppingV = verticalPercent;
			PostBool(VideoCapture_Message.PreviewSetCropping, true);
		}

		public static void Preview_ShowOverlays(bool show)
		{
			showOverlays = show;
			PostBool(VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_PREVIEW_SHOW_OVERLAYS, true);
		}

		public static void Preview_SelectAudioTracks(uint trackMask)
		{
			previewAudioTracks = trackMask;
			PostBool(VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_PREVIEW_SELECT_AUDIO_TRACKS, current != null);
		}

		static uint previewAudioTracks = 1;

		public static void Preview_ShowAudioRendererProperties()
		{
		}

		public static void Preview_ShowVideoRendererProperties()
		{
		}

		/// <summary>The current frame as a bitmap handle, as the engine delivers snapshots.</summary>
		public static void Preview_GetSnapshot(bool withOverlays, bool withBrowserOverlays)
		{
			PostBitmap(VideoCapture_Message.PreviewGetSnapshot, CurrentFrame());
		}

		public static void Preview_CreateOverlayThumbnail(int sceneIndex)
		{
			Post(VideoCapture_Message.PreviewOverlayThumbnailCreated, new VideoCapture_PreviewOvThumbnailResponse { success = WriteSceneThumbnail(sceneIndex), index = sceneIndex });
		}

		public static void Preview_CreateAllOverlayThumbnails(int sceneCount)
		{
			bool ok = true;
			for (int i = 0; i < sceneCount; i++)
				ok &= WriteSceneThumbnail(i);
			PostBool(VideoCapture_Message.PreviewAllOverlayThumbnailsCreated, ok);
		}

		/// <summary>The scene's thumbnail (PNG beside the scene file): the current picture with the scene's overlays outlined.</summary>
		static bool WriteSceneThumbnail(int sceneIndex)
		{
			string scene = VideoCapturePINVOKE.COverlayManager_GetSceneFilename(sceneIndex);
			if (!File.Exists(scene))
				return false;
			using (COverlaySet set = new COverlaySet())
			using (EGCSize canvas = new EGCSize(320, 180))
			using (Bitmap thumbnail = new Bitmap(320, 180))
			using (Graphics g = Graphics.FromImage(thumbnail))
			{
				COverlayManager.LoadScene(sceneIndex, canvas, set, false);
				using (Bitmap frame = CurrentFrame())
					if (frame != null)
						g.DrawImage(frame, 0, 0, 320, 180);
				using (EGCRect canvasRect = new EGCRect(320, 180, 0, 0))
					for (uint i = 0; i < set.GetCount(); i++)
						using (COverlay overlay = new COverlay())
							if (set.GetOverlayAt(i, overlay))
								using (EGCRect r = overlay.GetRectInCanvas(canvasRect))
									g.DrawRectangle(Pens.White, (float)r.origin.x, (float)r.origin.y, (float)r.size.width, (float)r.size.height);
				thumbnail.Save(Path.ChangeExtension(scene, ".png"), System.Drawing.Imaging.ImageFormat.Png);
			}
			return true;
		}

		#endregion

		#region Video and audio settings

		public static void Video_GetSignalState()
		{
			PostValue(VideoCapture_Message.VideoSignalState, (int)signalState);
		}

		public static void Video_GetInputFormat()
		{
			Post(VideoCapture_Message.VideoGetInputFormat, new VideoCapture_VideoFormatResponse { success = current != null, format = inputFormat });
		}

		public static void Video_SetInput(VideoCapture_VideoInput videoInput, VideoCapture_AudioInput audioInput, string audioDeviceId)
		{
			bool ok = current != null && videoInput == VideoCapture_VideoInput.HDMI;
			if (ok)
			{
				initSettings.videoInput = videoInput;
				initSettings.audioInputSettings.audioInput = audioInput;
				initSettings.audioInputSettings.DeviceId = audioDeviceId;
			}
			Post(VideoCapture_Message.VideoInputSet, new VideoCapture_VideoInputResponse { success = ok, videoInput = ok ? videoInput : initSettings.videoInput });
		}

		/// <summary>
		/// A picture value (0..255) of the device or the webcam, taken while that source is open.
		/// </summary>
		static void SetPicture(VideoCapture_Message message, bool sourceOpen, ref int setting, int value)
		{
			bool ok = sourceOpen && value >= 0 && value <= 255;
			if (ok)
				setting = value;
			Post(message, new VideoCapture_VideoSetResponse { success = ok, value = ok ? value : -1 });
		}

		public static void Video_SetBrightness(int value)
		{
			SetPicture(VideoCapture_Message.VideoBrightnessSet, current != null, ref brightness, value);
		}

		public static void Video_SetContrast(int value)
		{
			SetPicture(VideoCapture_Message.VideoContrastSet, current != null, ref contrast, value);
		}

		public static void Video_SetHue(int value)
		{
			SetPicture(VideoCapture_Message.VideoHueSet, current != null, ref hue, value);
		}

		public static void Video_SetSaturation(int value)
		{
			SetPicture(VideoCapture_Message.VideoSaturationSet, current != null, ref saturation, value);
		}

		public static void Audio_SetMode(bool mode)
		{
			audioMode = mode;
			PostBool(VideoCapture_Message.AudioModeSet, current != null);
		}

		public static void Audio_SetAnalogGain(double gainDb)
		{
			analogGain = gainDb;
			Post(VideoCapture_Message.AudioAnalogGainSet, new VideoCapture_AudioGainResponse { success = current != null, value = (int)gainDb });
		}

		public static void Audio_SetDigitalGain(double gainDb)
		{
			digitalGain = gainDb;
			Post(VideoCapture_Message.AudioDigitalGainSet, new VideoCapture_AudioGainResponse { success = current != null, value = (int)gainDb });
		}

		public static void Audio_SetOutput(string deviceId)
		{
			audioOutput = deviceId;
		}

		#endregion
	}
}
