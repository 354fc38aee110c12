// Part of the capture-engine stand-in: recording, timeshift, streaming and the codec lists.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace Obvoto.VideoCapture
{
	public static partial class NativeVideoCaptureApi
	{
		static VideoCapture_EncoderSettings encoderSettings;
		static AviWriter recorder;
		static string recordingFile;
		static readonly Stopwatch recordingClock = new Stopwatch();
		static VideoCapture_TimeshiftSettings timeshiftSettings;
		static bool timeshiftRunning;
		static TimeshiftBuffer timeshift;
		static long timeshiftDelayMs;
		// the timeshift's play speed in tenths of real time: behind live, the delay grows while it plays slower and shrinks while faster
		static int timeshiftSpeed;
		static VideoCapture_StreamingSettings streamingSettings;
		static bool streaming;
		// the stream's own writer, fed beside the recorder
		static AviWriter streamWriter;

		#region Capture

		public static void Capture_SetEncoderSettings(ref VideoCapture_EncoderSettings settings)
		{
			encoderSettings = settings;
			PostBool(VideoCapture_Message.CaptureSettingsSet, true);
		}

		public static void Capture_GetOutputFormat()
		{
			Post(VideoCapture_Message.CaptureGetOutputFormat, new VideoCapture_VideoFormatResponse { success = current != null, format = OutputFormat() });
		}

		static VideoCapture_Format OutputFormat()
		{
			VideoCapture_Format format = inputFormat;
			format.videoBitrateKbps = encoderSettings.useCustomOverallBitrate ? encoderSettings.customOverallBitrateKbps : (int)(inputFormat.videoBitrateKbps * (encoderSettings.videoBitrateFactor > 0 ? encoderSettings.videoBitrateFactor : 1));
			return format;
		}

		public static void Capture_StartCapturing(string filename, bool overwriteFile)
		{
			bool ok = false;
			lock (sync)
			{
				if (current != null && previewRunning && recorder == null && (overwriteFile || !File.Exists(filename)))
				{
					try
					{
						recorder = new AviWriter(filename, inputFormat.videoWidth, inputFormat.videoHeight, inputFormat.frameRate, 40 + Math.Max(0, Math.Min(60, encoderSettings.quality)));
						// Behind live (flashback), the recording starts with the frame shown.
						if (timeshift != null && timeshiftDelayMs > 0)
							timeshift.Last(timeshiftDelayMs, inputFormat.frameRate).ForEach(recorder.AddJpeg);
						recordingFile = filename;
						recordingClock.Restart();
						ok = true;
					}
					catch (Exception e)
					{
						TraceLine(TraceLevel.Error, "Capture_StartCapturing: " + e.Message);
					}
				}
			}
			TraceLine(TraceLevel.Info, "Capture_StartCapturing " + filename + " " + ok);
			Post(VideoCapture_Message.CaptureStarted, new VIDEO_CAPTURE_PLAYBACK_STATE { Success = ok, PlayerId = 0, IsLive = true });
		}

		public static void Capture_StartCapturing_SetTimeshiftSettings(string filename, bool overwriteFile, ref VideoCapture_TimeshiftSettings settings)
		{
			timeshiftSettings = settings;
			Capture_StartCapturing(filename, overwriteFile);
		}

		/// <summary>Closes the recording; CaptureStopped follows once the file is complete.</summary>
		public static void Capture_StopCapturing()
		{
			PostBool(VideoCapture_Message.CaptureStopped, Capture_Stop(true));
		}

		static bool Capture_Stop(bool report)
		{
			AviWriter closing;
			lock (sync)
			{
				closing = recorder;
				recorder = null;
			}
			if (closing == null)
				return false;
			if (report)
				PostRecordingState(closing, VideoCapture_Message.CaptureState);
			closing.Dispose();
			recordingClock.Stop();
			TraceLine(TraceLevel.Info, "Capture stopped: " + closing.Frames + " frames in " + recordingFile);
			return true;
		}

		static void PostRecordingState(AviWriter writer, VideoCapture_Message message)
		{
			if (writer == null)
				return;
			var state = new VideoCapture_RecordingState { durationMs = (ulong)(writer.Frames * 1000 / inputFormat.frameRate), sizeKB = (ulong)(writer.BytesWritten / 1024) };
			Post(message, state);
		}

		/// <summary>A screenshot of the current frame as 32-bit pixels into the caller's buffer; buffersize tells the bytes written.</summary>
		public static void Capture_GetScreenshot(IntPtr window, IntPtr width, IntPtr height, byte[] buffer, ref IntPtr buffersize, bool useRootWindow)
		{
			using (Bitmap frame = CurrentFrame())
			{
				if (frame == null || buffer == null)
				{
					buffersize = IntPtr.Zero;
					return;
				}
				using (Bitmap scaled = new Bitmap(frame, Math.Max(1, width.ToInt32()), Math.Max(1, height.ToInt32())))
				{
					var bits = scaled.LockBits(new Rectangle(0, 0, scaled.Width, scaled.Height), System.Drawing.Imaging.ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
					int bytes = Math.Min(buffer.Length, bits.Stride * bits.Height);
					System.Runtime.InteropServices.Marshal.Copy(bits.Scan0, buffer, 0, bytes);
					scaled.UnlockBits(bits);
					buffersize = new IntPtr(bytes);
				}
			}
		}

		#endregion

		#region Timeshift

		public static void Timeshift_Start(ref VideoCapture_TimeshiftSettings settings)
		{
			timeshiftSettings = settings;
			previewWindow = settings.hVideoWindow;
			bool ok = current != null && !string.IsNullOrEmpty(settings.wszTimeshiftFolder);
			if (ok)
				Directory.CreateDirectory(settings.wszTimeshiftFolder);
			lock (sync)
			{
				timeshift?.Dispose();
				timeshift = ok ? new TimeshiftBuffer(settings.wszTimeshiftFolder, inputFormat.frameRate) : null;
			}
			timeshiftRunning = ok;
			timeshiftDelayMs = settings.nTimeshiftOffsetFromLiveMsec;
			timeshiftSpeed = ok ? 10 : 0;
			PostBool(VideoCapture_Message.TimeshiftStart, ok);
		}

		public static void Timeshift_SetDelayMsec(long offsetMs)
		{
			timeshiftDelayMs = Math.Max(0, offsetMs);
			PostBool(VideoCapture_Message.TimeshiftSetDelayMsec, timeshiftRunning);
		}

		public static void Timeshift_Stop()
		{
			bool wasRunning = timeshiftRunning;
			timeshiftRunning = false;
			lock (sync)
			{
				timeshift?.Dispose();
				timeshift = null;
			}
			PostBool(VideoCapture_Message.TimeshiftStop, wasRunning);
		}

		#endregion

		#region Streaming

		/// <summary>
		/// There is no network here: only a server address on this machine (a file: URL or a local
		/// folder) takes the stream, written by a writer of its own beside any recording; any other
		/// server answers unavailable.
		/// </summary>
		public static void Streaming_Start(ref VideoCapture_StreamingSettings settings)
		{
			streamingSettings = settings;
			// A custom RTMP server comes without a server address: the program hands the address the
			// user gave for it as the key.
			string target = LocalStreamTarget(string.IsNullOrEmpty(settings.serverUrl) ? settings.streamKey : settings.serverUrl);
			AviWriter writer = null;
			try
			{
				if (target != null && current != null && previewRunning)
					writer = new AviWriter(Path.Combine(target, "stream_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".avi"), inputFormat.videoWidth, inputFormat.videoHeight, inputFormat.frameRate);
			}
			catch (Exception e)
			{
				TraceLine(TraceLevel.Error, "Streaming_Start: " + e.Message);
			}
			if (writer == null)
			{
				PostValue(VideoCapture_Message.StreamingStart, (int)HttpStatusCode.ServiceUnavailable);
				return;
			}
			lock (sync)
			{
				streamWriter?.Dispose();
				streamWriter = writer;
				streaming = true;
			}
			PostValue(VideoCapture_Message.StreamingStart, (int)HttpStatusCode.OK);
			PostValue(VideoCapture_Message.StreamingFirstDataSent, 1);
			Post(VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_STREAMING_FRAME_RATE_DATA_ENCODED, new VideoCapture_StreamingFrameRate { expectedFrameRate = inputFormat.frameRate, actualFrameRate = inputFormat.frameRate });
		}

		static string LocalStreamTarget(string url)
		{
			if (string.IsNullOrEmpty(url))
				return null;
			if (Uri.TryCreate(url, UriKind.Absolute, out Uri uri) && uri.IsFile)
				return uri.LocalPath;
			return Path.IsPathRooted(url) && Directory.Exists(url) ? url : null;
		}

		public static void Streaming_Stop()
		{
			bool was;
			lock (sync)
			{
				was = streaming;
				streaming = false;
				streamWriter?.Dispose();
				streamWriter = null;
			}
			PostBool(VideoCapture_Message.StreamingStop, was);
		}

		public static void Streaming_PreviewLiveStream(bool enable)
		{
			PostBool(VideoCapture_Message.StreamingPreviewLiveStream, streaming);
		}

		public static VideoCapture_VidEncProfile Streaming_GetProfile(bool useSoftwareTranscoding, int customOverallBitrateKbps, out bool allowFullFrameRate)
		{
			allowFullFrameRate = customOverallBitrateKbps >= 6000;
			if (customOverallBitrateKbps >= 4500)
				return VideoCapture_VidEncProfile.Profile_1080;
			if (customOverallBitrateKbps >= 2500)
				return VideoCapture_VidEncProfile.Profile_720;
			if (customOverallBitrateKbps >= 1000)
				return VideoCapture_VidEncProfile.Profile_480;
			return VideoCapture_VidEncProfile.Profile_360;
		}

		public static bool Streaming_IsHardwareEncoderAvailable()
		{
			return false;
		}

		static readonly string[] x264Presets = { "ultrafast", "superfast", "veryfast", "faster", "fast", "medium", "slow", "slower", "veryslow" };

		public static bool Streaming_Getx264EncoderPreset(int quality, StringBuilder preset, int capacity)
		{
			return CopyTo(x264Presets[Math.Max(0, Math.Min(x264Presets.Length - 1, quality))], preset, capacity);
		}

		/// <summary>The software codecs of this engine (excluded modes left out).</summary>
		static List<ES_VIDEO_CODEC_DESCRIPTION> Codecs(ES_VIDEO_CODEC_TYPE type, bool encoders)
		{
			var list = new List<ES_VIDEO_CODEC_DESCRIPTION>();
			if (type == ES_VIDEO_CODEC_TYPE.ES_VIDEO_CODEC_H264 || type == ES_VIDEO_CODEC_TYPE.ES_VIDEO_CODEC_TYPE_UNKNOWN)
			{
				ES_VIDEO_CODEC_DESCRIPTION codec = new ES_VIDEO_CODEC_DESCRIPTION { streamType = ES_VIDEO_CODEC_TYPE.ES_VIDEO_CODEC_H264 };
				if (encoders && (excludedEncoders & VIDEO_CAPTURE_VID_ENC_MODE.VIDEO_CAPTURE_VID_ENC_MODE_SOFTWARE) == 0)
				{
					codec.mode.encoderMode = VIDEO_CAPTURE_VID_ENC_MODE.VIDEO_CAPTURE_VID_ENC_MODE_SOFTWARE;
					list.Add(codec);
				}
				if (!encoders && (excludedDecoders & ES_VIDEO_DECODER_MODE.ES_VIDEO_DECODER_MODE_SOFTWARE_OBVOTO) == 0)
				{
					codec.mode.decoderMode = ES_VIDEO_DECODER_MODE.ES_VIDEO_DECODER_MODE_SOFTWARE_OBVOTO;
					list.Add(codec);
				}
			}
			return list;
		}

		public static void Streaming_GetAvailableEncoders(ES_VIDEO_CODEC_TYPE type)
		{
			PostArray(VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_STREAMING_GET_AVAILABLE_ENCODERS, Codecs(type, true), (count, array) => new VideoCapture_CodecList { count = count, codecs = array });
		}

		public static void Streaming_GetAvailableDecoders(ES_VIDEO_CODEC_TYPE type)
		{
			PostArray(VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_STREAMING_GET_AVAILABLE_DECODERS, Codecs(type, false), (count, array) => new VideoCapture_CodecList { count = count, codecs = array });
		}

		#endregion
	}
}
