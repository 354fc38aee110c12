// Stand-in for the capture engine (native DLLs) and the capture device: the C-style engine API behind
// VideoCaptureApiEx. One simulated device on a generated signal; results arrive through the
// registered message callback on one dispatcher thread, as the native message pump delivers them.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace Obvoto.VideoCapture
{
	public static partial class NativeVideoCaptureApi
	{
		public delegate void DeviceHandleHolder(VideoCapture_Message message, IntPtr data, int size, IntPtr context);

		const int Version = 2;

		static readonly object sync = new object();
		static DeviceHandleHolder callback;
		static IntPtr callbackContext;
		static BlockingCollection<Action> messages;
		static Thread dispatcher;
		static bool initialized;
		static ulong features;
		static string traceLogFilename;
		static VideoCaptureTraceLevel traceLevel = VideoCaptureTraceLevel.Info;

		#region Message dispatch

		static void Dispatch(Action deliver)
		{
			try
			{
				messages?.Add(deliver);
			}
			catch (InvalidOperationException)
			{
				// released: the engine sends nothing more
			}
		}

		static void Deliver(VideoCapture_Message message, IntPtr data, int size)
		{
			DeviceHandleHolder cb = callback;
			if (cb != null)
				cb(message, data, size, callbackContext);
		}

		/// <summary>The payload struct is marshalled into a native block that lives until the callback returns.</summary>
		static void Post<T>(VideoCapture_Message message, T payload) where T : struct
		{
			Dispatch(() =>
			{
				int size = Marshal.SizeOf(typeof(T));
				IntPtr block = Marshal.AllocHGlobal(size);
				try
				{
					Marshal.StructureToPtr(payload, block, false);
					Deliver(message, block, size);
				}
				finally
				{
					Marshal.FreeHGlobal(block);
				}
			});
		}

		/// <summary>A value packed into the data pointer (bool as 0/1, enum, status code).</summary>
		static void PostValue(VideoCapture_Message message, long value)
		{
			Dispatch(() => Deliver(message, new IntPtr(value), sizeof(int)));
		}

		static void PostBool(VideoCapture_Message message, bool value)
		{
			PostValue(message, value ? 1 : 0);
		}

		static void PostPath(VideoCapture_Message message, string path)
		{
			Dispatch(() =>
			{
				IntPtr text = Marshal.StringToHGlobalUni(path ?? "");
				try
				{
					Deliver(message, text, ((path ?? "").Length + 1) * 2);
				}
				finally
				{
					Marshal.FreeHGlobal(text);
				}
			});
		}

		static void PostBitmap(VideoCapture_Message message, Bitmap bitmap)
		{
			Dispatch(() => Deliver(message, bitmap == null ? IntPtr.Zero : bitmap.GetHbitmap(), bitmap == null ? 0 : IntPtr.Size));
		}

		#endregion

		#region General

		public static int GetVersion()
		{
			return Version;
		}

		public static bool Initialize(string traceLog, ulong featureFlags)
		{
			lock (sync)
			{
				if (initialized)
					return true;
				traceLogFilename = traceLog;
				features = featureFlags;
				messages = new BlockingCollection<Action>();
				BlockingCollection<Action> queue = messages;
				dispatcher = new Thread(() =>
				{
					foreach (Action deliver in queue.GetConsumingEnumerable())
					{
						try
						{
							deliver();
						}
						catch (Exception e)
						{
							TraceLine(TraceLevel.Error, "engine message: " + e.Message);
						}
					}
				}) { IsBackground = true, Name = "Capture engine messages" };
				dispatcher.Start();
				initialized = true;
			}
			TraceLine(TraceLevel.Info, "Initialize features=" + featureFlags);
			foreach (Device device in devices)
				Post(VideoCapture_Message.DeviceAdded, new VideoCapture_DeviceInfoData { generic = new VideoCapture_DeviceInfoGeneric { deviceIndex = device.Index, deviceName = device.Name } });
			return true;
		}

		public static bool SetMessageCallback(DeviceHandleHolder messageCallback, IntPtr context)
		{
			callback = messageCallback;
			callbackContext = context;
			return initialized || messageCallback == null;
		}

		public static void Release()
		{
			Thread worker;
			lock (sync)
			{
				if (!initialized)
					return;
				initialized = false;
				worker = dispatcher;
			}
			StopDevice();
			messages.CompleteAdding();
			if (worker != Thread.CurrentThread)
				worker.Join(5000);
			TraceLine(TraceLevel.Info, "Release");
		}

		public static bool CheckAudioDeviceAvailable()
		{
			return true;
		}

		public static bool CheckIsBlockedByConstantGuard()
		{
			return false;
		}

		public static bool CheckMsXmlInstalled()
		{
			return true;
		}

		public static void ExcludeCodecs(ES_VIDEO_DECODER_MODE decoderMode, VIDEO_CAPTURE_VID_ENC_MODE encoderMode)
		{
			excludedDecoders = decoderMode;
			excludedEncoders = encoderMode;
		}

		public static void LEDAnimations_PlayApplicationAnimations(bool play)
		{
			TraceLine(TraceLevel.Verbose, "LED animations " + play);
		}

		public static void APILite_SetState(ref EGCAPILiteServerData state)
		{
			apiLiteState = state;
		}

		public static bool Dump_GetCallStackFromMemoryDump(string dumpFile, IntPtr frames, int maxFrames, out int framesWritten)
		{
			// The engine reads call stacks only from its own minidumps; none is written here.
			framesWritten = 0;
			return false;
		}

		#endregion

		#region Trace

		public static void Trace_Init()
		{
			TraceLine(TraceLevel.Info, "Trace started");
		}

		public static void Trace_Terminate()
		{
			TraceLine(TraceLevel.Info, "Trace terminated");
		}

		public static void Trace_SetVerboseLevel(VideoCaptureTraceLevel level)
		{
			traceLevel = level;
		}

		public static void TraceIn(string className, string method)
		{
			TraceRaw(TraceLevel.Verbose, "> " + className + "::" + method);
		}

		public static void TraceOut(string className, string method)
		{
			TraceRaw(TraceLevel.Verbose, "< " + className + "::" + method);
		}

		public static void TraceLine(TraceLevel level, string line)
		{
			TraceRaw(level, DateTime.Now.ToString("HH:mm:ss.fff") + " " + level + ": " + line);
		}

		public static void TraceRaw(TraceLevel level, string text)
		{
			if (string.IsNullOrEmpty(traceLogFilename) || (int)level > (int)traceLevel)
				return;
			try
			{
				lock (sync)
					File.AppendAllText(traceLogFilename, text + Environment.NewLine);
			}
			catch (IOException)
			{
			}
			catch (UnauthorizedAccessException)
			{
			}
		}

		#endregion

		static bool CopyTo(string value, StringBuilder buffer, int capacity)
		{
			if (buffer == null || value == null)
				return false;
			buffer.Clear();
			buffer.Append(value.Length < capacity ? value : value.Substring(0, Math.Max(0, capacity - 1)));
			return true;
		}
	}
}
