// Stand-in for the virtual audio driver's API (the native EVAD library and its kernel driver, which
// cannot be had here). It simulates the machine's audio endpoints and the virtual device in managed
// code: endpoints with formats, the default device per role, a capturer that takes what is played
// into the virtual render endpoint (a generated tone while nothing plays), applies the gain, keeps the
// left/right peaks in dB and routes the block to the chosen outputs. Results reach the app through the
// callback registered with SetEVADDelegate, as the native library's do.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;

namespace SoldaTo
{
	public class SoldaToApi
	{
		#region types

		public enum EVAD_Error
		{
			EVAD_ERROR_NONE = 0,
			EVAD_Error_NoError = 0,
			EVAD_ERROR_FAILED,
			EVAD_ERROR_INIT_RESOURCES,
			EVAD_ERROR_INIT_WRONG_FORMAT,
			EVAD_ERROR_INIT_DEVICE_IN_USE,
			EVAD_ERROR_INIT_RENDERER,
			EVAD_ERROR_INIT_CAPTURER,
			EVAD_ERROR_INIT_MAX_RENDERER,
		}

		public enum EVAD_Role
		{
			EVAD_RoleConsole = 0,
			EVAD_RoleCommunication = 1,
		}

		public enum EVAD_CB_Message
		{
			EVAD_DEVICE_ADDED,
			EVAD_DEVICE_REMOVED,
			EVAD_DEVICE_FMT_CHANGED,
			EVAD_DEFAULT_DEVICE_CHANGED,
			EVAD_PEAK_LEVELS,
			EVAD_ENDPOINT_LEVELS,
			EVAD_INPUT_DEVICES,
			EVAD_OUTPUT_DEVICES,
		}

		public enum EVAD_TraceLevel
		{
			Off,
			Error,
			Warning,
			Info,
			Verbose,
		}

		public struct EVAD_DEVICE_FORMAT
		{
			public int SampleRate;
			public int BitsPerSample;
			public int ChannelMask;
			public int Channels;
		}

		public struct EVAD_AUDIO_ENDPOINT
		{
			public string Id;
			public string DeviceName;
			public string InputName;
			public string ListName;
			public EVAD_Role Role;
			public EVAD_DEVICE_FORMAT DeviceFormat;
			public bool Visible;
			public bool Capture;
			public bool DefaultDevice;

			public override string ToString()
			{
				return ListName ?? InputName;
			}
		}

		public struct EVAD_AUDIO_LEVEL
		{
			public float[] baseAudio;
		}

		public struct SOUND_CAPTURE_STACK_FRAME
		{
			public string moduleFileName;
			public ulong offsetAddress;
		}

		public delegate void EVADDelegate(EVAD_CB_Message message, object data);
		public delegate void DeviceNotificationDelegate(EVAD_AUDIO_ENDPOINT device, EVAD_CB_Message message);
		public delegate void AudioLevelDelegate(EVAD_AUDIO_LEVEL level);
		public delegate void AudioAddDevicesDelegate(List<EVAD_AUDIO_ENDPOINT> deviceList, bool capture);

		#endregion types

		#region callbacks of an instance

		public DeviceNotificationDelegate deviceNotificationDelegate;
		public AudioLevelDelegate peakLevelsDelegate;
		public AudioLevelDelegate endpointLevelsDelegate;
		public AudioAddDevicesDelegate audioAddDevicesDelegate;

		/// <summary>
		/// Receives every message of the driver and hands it to the delegate for its kind.
		/// </summary>
		public void EVADCBHandler(EVAD_CB_Message message, object data)
		{
			switch (message)
			{
				case EVAD_CB_Message.EVAD_PEAK_LEVELS:
					if (peakLevelsDelegate != null) peakLevelsDelegate((EVAD_AUDIO_LEVEL)data);
					break;
				case EVAD_CB_Message.EVAD_ENDPOINT_LEVELS:
					if (endpointLevelsDelegate != null) endpointLevelsDelegate((EVAD_AUDIO_LEVEL)data);
					break;
				case EVAD_CB_Message.EVAD_INPUT_DEVICES:
				case EVAD_CB_Message.EVAD_OUTPUT_DEVICES:
					if (audioAddDevicesDelegate != null) audioAddDevicesDelegate((List<EVAD_AUDIO_ENDPOINT>)data, message == EVAD_CB_Message.EVAD_INPUT_DEVICES);
					break;
				default:
					if (deviceNotificationDelegate != null) deviceNotificationDelegate((EVAD_AUDIO_ENDPOINT)data, message);
					break;
			}
		}

		public List<SOUND_CAPTURE_STACK_FRAME> Dump_GetCallStackFromMemoryDump(string dmpPath)
		{
			// There are no minidumps of the native library here.
			return new List<SOUND_CAPTURE_STACK_FRAME>();
		}

		#endregion callbacks of an instance

		#region simulated device graph

		const int SampleRate = 48000;
		const int BlockFrames = SampleRate / 100; // 10 ms
		const string EvadRenderId = "{0.0.0.00000000}.{evad-render}";
		const string EvadCaptureId = "{0.0.1.00000000}.{evad-capture}";

		class Endpoint
		{
			public string Id, Name;
			public bool Capture, Visible = true;
			public int Rate = SampleRate, Channels = 2;
		}

		class Output
		{
			public Endpoint Endpoint;
			public Queue<float> Delay = new Queue<float>();
			public int DelaySamples;
			public List<float> Played = new List<float>();
			public double Position;
		}

		static readonly object s_lock = new object();
		static EVADDelegate s_callback;
		static readonly List<Endpoint> s_endpoints = new List<Endpoint>()
		{
			new Endpoint() { Id = "{0.0.0.00000000}.{speakers}", Name = "Speakers (High Definition Audio)" },
			new Endpoint() { Id = "{0.0.0.00000000}.{headset}", Name = "Headset Earphone (USB Audio)" },
			new Endpoint() { Id = "{0.0.0.00000000}.{hd60}", Name = "Game Capture HD60 S (Audio)", Rate = 44100 },
			new Endpoint() { Id = "{0.0.1.00000000}.{microphone}", Name = "Microphone (High Definition Audio)", Capture = true, Channels = 1 },
			new Endpoint() { Id = "{0.0.1.00000000}.{headset-mic}", Name = "Headset Microphone (USB Audio)", Capture = true, Channels = 1 },
			new Endpoint() { Id = EvadRenderId, Name = SoldaToGlobals.DEVICE_NAME },
			new Endpoint() { Id = EvadCaptureId, Name = SoldaToGlobals.DEVICE_NAME, Capture = true },
		};
		// default endpoint id per [capture, role]
		static readonly string[,] s_defaults = new string[2, 2]
		{
			{ "{0.0.0.00000000}.{speakers}", "{0.0.0.00000000}.{headset}" },
			{ "{0.0.1.00000000}.{microphone}", "{0.0.1.00000000}.{headset-mic}" },
		};
		static float[] s_gain = new float[] { 1f, 1f };
		static float[] s_gainDb = new float[] { 0f, 0f };
		static float[] s_peak = new float[2];
		static readonly Queue<float[]> s_played = new Queue<float[]>();
		static readonly List<Output> s_outputs = new List<Output>();
		static bool s_routing;
		static Thread s_capturer;
		static long s_toneFrame;

		static Endpoint Find(string id)
		{
			return s_endpoints.FirstOrDefault(x => x.Id == id);
		}

		static bool IsEvad(Endpoint e)
		{
			return e.Id == EvadRenderId || e.Id == EvadCaptureId;
		}

		static EVAD_AUDIO_ENDPOINT ToInfo(Endpoint e)
		{
			int flow = e.Capture ? 1 : 0;
			bool console = s_defaults[flow, 0] == e.Id;
			bool communication = s_defaults[flow, 1] == e.Id;
			EVAD_AUDIO_ENDPOINT info = new EVAD_AUDIO_ENDPOINT();
			info.Id = e.Id;
			info.DeviceName = e.Name.Contains("(") ? e.Name.Substring(e.Name.IndexOf('(') + 1).TrimEnd(')') : e.Name;
			info.InputName = info.ListName = e.Name;
			info.Capture = e.Capture;
			info.Visible = e.Visible;
			info.DefaultDevice = console || communication;
			// a device that is default for both roles is reported with the communication role
			info.Role = communication ? EVAD_Role.EVAD_RoleCommunication : EVAD_Role.EVAD_RoleConsole;
			info.DeviceFormat.SampleRate = e.Rate;
			info.DeviceFormat.BitsPerSample = 32;
			info.DeviceFormat.Channels = e.Channels;
			info.DeviceFormat.ChannelMask = e.Channels == 1 ? 0x4 : 0x3;
			return info;
		}

		static void Notify(EVAD_CB_Message message, object data, bool fromDriverThread)
		{
			EVADDelegate callback = s_callback;
			if (callback == null)
			{
				return;
			}
			if (fromDriverThread)
			{
				ThreadPool.QueueUserWorkItem(delegate { callback(message, data); });
			}
			else
			{
				callback(message, data);
			}
		}

		static void SetDefault(Endpoint e, EVAD_Role role, bool notify)
		{
			int flow = e.Capture ? 1 : 0;
			if (s_defaults[flow, (int)role] == e.Id)
			{
				return;
			}
			s_defaults[flow, (int)role] = e.Id;
			if (notify)
			{
				EVAD_AUDIO_ENDPOINT info = ToInfo(e);
				info.Role = role;
				Notify(EVAD_CB_Message.EVAD_DEFAULT_DEVICE_CHANGED, info, true);
			}
		}

		/// <summary>
		/// Audio that an application plays into the virtual render endpoint (interleaved stereo,
		/// 48 kHz). The capturer takes it with its next block.
		/// </summary>
		public static void RenderToDevice(float[] samples)
		{
			lock (s_lock)
			{
				s_played.Enqueue(samples);
			}
		}

		/// <summary>
		/// What the given output has played since the last call (interleaved, in its own format).
		/// </summary>
		public static float[] ReadOutput(string endpointId)
		{
			lock (s_lock)
			{
				Output output = s_outputs.FirstOrDefault(x => x.Endpoint.Id == endpointId);
				if (output == null)
				{
					return new float[0];
				}
				float[] played = output.Played.ToArray();
				output.Played.Clear();
				return played;
			}
		}

		static void CapturerThread()
		{
			Stopwatch clock = Stopwatch.StartNew();
			long blocks = 0;
			while (true)
			{
				float[] block = null;
				lock (s_lock)
				{
					if (s_played.Count > 0)
					{
						block = s_played.Dequeue();
					}
				}
				ProcessBlock(block ?? Tone());
				blocks++;
				int wait = (int)(blocks * 10 - clock.ElapsedMilliseconds);
				Thread.Sleep(Math.Max(wait, 1));
			}
		}

		// A test signal while nothing plays: 440 Hz left and 660 Hz right, their loudness moving
		// slowly, so that the meters show a signal.
		static float[] Tone()
		{
			float[] block = new float[BlockFrames * 2];
			for (int i = 0; i < BlockFrames; i++, s_toneFrame++)
			{
				double t = (double)s_toneFrame / SampleRate;
				double envelope = 0.3 + 0.25 * Math.Sin(2 * Math.PI * 0.5 * t);
				block[2 * i] = (float)(envelope * Math.Sin(2 * Math.PI * 440 * t));
				block[2 * i + 1] = (float)(envelope * 0.6 * Math.Sin(2 * Math.PI * 660 * t));
			}
			return block;
		}

		static void ProcessBlock(float[] block)
		{
			lock (s_lock)
			{
				float[] gained = new float[block.Length];
				for (int i = 0; i < block.Length; i++)
				{
					gained[i] = block[i] * s_gain[i % 2];
					s_peak[i % 2] = Math.Max(s_peak[i % 2], Math.Abs(gained[i]));
				}
				if (!s_routing)
				{
					return;
				}
				foreach (Output output in s_outputs)
				{
					WriteToOutput(output, gained);
				}
			}
		}

		// Converts the 48 kHz stereo block to the output's format (mono down-mix, linear
		// resampling) and plays it after the output's extra buffer.
		static void WriteToOutput(Output output, float[] stereo)
		{
			int frames = stereo.Length / 2;
			double step = (double)SampleRate / output.Endpoint.Rate;
			for (; output.Position < frames - 1; output.Position += step)
			{
				int i = (int)output.Position;
				double f = output.Position - i;
				float left = (float)(stereo[2 * i] * (1 - f) + stereo[2 * i + 2] * f);
				float right = (float)(stereo[2 * i + 1] * (1 - f) + stereo[2 * i + 3] * f);
				if (output.Endpoint.Channels == 1)
				{
					output.Delay.Enqueue((left + right) / 2);
				}
				else
				{
					output.Delay.Enqueue(left);
					output.Delay.Enqueue(right);
				}
			}
			output.Position -= frames - 1;
			while (output.Delay.Count > output.DelaySamples)
			{
				output.Played.Add(output.Delay.Dequeue());
			}
			if (output.Played.Count > SampleRate * 10)
			{
				output.Played.RemoveRange(0, output.Played.Count - SampleRate * 10);
			}
		}

		#endregion simulated device graph

		#region API

		public static void Initialize(string logFilePath)
		{
			s_logFilePath = logFilePath;
		}

		public static void SetEVADDelegate(EVADDelegate callback)
		{
			s_callback = callback;
		}

		public static EVAD_Error StartCapturer(int additionalBufferMs)
		{
			lock (s_lock)
			{
				if (s_capturer == null)
				{
					s_capturer = new Thread(CapturerThread);
					s_capturer.IsBackground = true;
					s_capturer.Name = "EVAD capturer";
					s_capturer.Start();
				}
			}
			return EVAD_Error.EVAD_ERROR_NONE;
		}

		/// <summary>
		/// Switching off stops routing and releases the outputs; the caller adds them again before
		/// switching on. Switching on needs at least one output.
		/// </summary>
		public static EVAD_Error EnableRouting(bool enable, bool immediately)
		{
			lock (s_lock)
			{
				if (!enable)
				{
					s_routing = false;
					s_outputs.Clear();
					return EVAD_Error.EVAD_ERROR_NONE;
				}
				if (s_outputs.Count == 0)
				{
					return EVAD_Error.EVAD_ERROR_INIT_RENDERER;
				}
				s_routing = true;
				return EVAD_Error.EVAD_ERROR_NONE;
			}
		}

		public static void AddDevice(string endpointId, int additionalBufferMs)
		{
			lock (s_lock)
			{
				Endpoint endpoint = Find(endpointId);
				if (endpoint == null || endpoint.Capture || IsEvad(endpoint) || s_outputs.Any(x => x.Endpoint == endpoint))
				{
					return;
				}
				Output output = new Output() { Endpoint = endpoint };
				output.DelaySamples = endpoint.Rate * endpoint.Channels * additionalBufferMs / 1000;
				s_outputs.Add(output);
			}
		}

		public static bool GetAudioInputDevices(bool refresh)
		{
			return GetAudioDevices(true);
		}

		public static bool GetAudioOutputDevices(bool refresh)
		{
			return GetAudioDevices(false);
		}

		static bool GetAudioDevices(bool capture)
		{
			List<EVAD_AUDIO_ENDPOINT> list;
			lock (s_lock)
			{
				// the virtual endpoints are left out, so they cannot be routed to themselves
				list = s_endpoints.Where(x => x.Capture == capture && x.Visible && !IsEvad(x)).Select(ToInfo).ToList();
			}
			Notify(capture ? EVAD_CB_Message.EVAD_INPUT_DEVICES : EVAD_CB_Message.EVAD_OUTPUT_DEVICES, list, false);
			return true;
		}

		public static void GetPeakValues()
		{
			EVAD_AUDIO_LEVEL level;
			level.baseAudio = new float[2];
			lock (s_lock)
			{
				for (int i = 0; i < 2; i++)
				{
					level.baseAudio[i] = s_peak[i] > 0 ? (float)(20 * Math.Log10(s_peak[i])) : -1000f;
					s_peak[i] = 0;
				}
			}
			Notify(EVAD_CB_Message.EVAD_PEAK_LEVELS, level, false);
		}

		public static void GetGain()
		{
			EVAD_AUDIO_LEVEL level;
			lock (s_lock)
			{
				level.baseAudio = (float[])s_gainDb.Clone();
			}
			Notify(EVAD_CB_Message.EVAD_ENDPOINT_LEVELS, level, false);
		}

		/// <summary>
		/// Gain per channel in dB; -90 dB and below mutes.
		/// </summary>
		public static void SetGain(ref EVAD_AUDIO_LEVEL level)
		{
			lock (s_lock)
			{
				for (int i = 0; i < 2 && i < level.baseAudio.Length; i++)
				{
					s_gainDb[i] = level.baseAudio[i];
					s_gain[i] = level.baseAudio[i] <= -90 ? 0f : (float)Math.Pow(10, level.baseAudio[i] / 20.0);
				}
			}
		}

		/// <summary>
		/// An endpoint without id named DEVICE_NAME shows or hides the virtual device; an endpoint
		/// with an id marked DefaultDevice becomes the default for its role.
		/// </summary>
		public static void ConfigureDeviceEndpoint(ref EVAD_AUDIO_ENDPOINT endpoint)
		{
			lock (s_lock)
			{
				if (String.IsNullOrEmpty(endpoint.Id) && endpoint.DeviceName == SoldaToGlobals.DEVICE_NAME)
				{
					foreach (Endpoint evad in s_endpoints.Where(IsEvad))
					{
						if (evad.Visible == endpoint.Visible)
						{
							continue;
						}
						evad.Visible = endpoint.Visible;
						if (!evad.Visible)
						{
							// a hidden device is no default any more: the first other device takes its place
							for (int role = 0; role < 2; role++)
							{
								if (s_defaults[evad.Capture ? 1 : 0, role] == evad.Id)
								{
									SetDefault(s_endpoints.First(x => x.Capture == evad.Capture && !IsEvad(x)), (EVAD_Role)role, true);
								}
							}
						}
						Notify(evad.Visible ? EVAD_CB_Message.EVAD_DEVICE_ADDED : EVAD_CB_Message.EVAD_DEVICE_REMOVED, ToInfo(evad), true);
					}
					return;
				}
				Endpoint e = Find(endpoint.Id);
				if (e != null && endpoint.DefaultDevice && e.Visible)
				{
					SetDefault(e, endpoint.Role, true);
				}
			}
		}

		/// <summary>
		/// Makes the virtual render endpoint the default for the console or the communication
		/// role; no default-changed message is sent for the driver's own device.
		/// </summary>
		public static void SetEVADPlaybackDefaultDevice(bool communication)
		{
			lock (s_lock)
			{
				Endpoint evad = Find(EvadRenderId);
				if (evad.Visible)
				{
					SetDefault(evad, communication ? EVAD_Role.EVAD_RoleCommunication : EVAD_Role.EVAD_RoleConsole, false);
				}
			}
		}

		/// <summary>
		/// The id of the default device of a role, as the system sees it.
		/// </summary>
		public static string GetDefaultDevice(bool capture, EVAD_Role role)
		{
			lock (s_lock)
			{
				return s_defaults[capture ? 1 : 0, (int)role];
			}
		}

		#endregion API

		#region trace

		static string s_logFilePath;
		static EVAD_TraceLevel s_traceLevel = EVAD_TraceLevel.Info;
		static readonly object s_traceLock = new object();
		[ThreadStatic]
		static int s_indent;

		public static void Trace_SetVerboseLevel(EVAD_TraceLevel level)
		{
			s_traceLevel = level;
		}

		public static void TraceInit()
		{
		}

		public static void TraceTerminate()
		{
		}

		public static void TraceIn(string className, string method)
		{
			TraceLine(TraceLevel.Verbose, "> " + className + "." + method);
			s_indent++;
		}

		public static void TraceOut(string className, string method)
		{
			s_indent = Math.Max(0, s_indent - 1);
			TraceLine(TraceLevel.Verbose, "< " + className + "." + method);
		}

		public static void TraceLine(TraceLevel level, string text)
		{
			TraceRaw(level, DateTime.Now.ToString("HH:mm:ss.fff") + " " + Thread.CurrentThread.ManagedThreadId + " " + level + " " + new string(' ', 2 * s_indent) + text + Environment.NewLine);
		}

		public static void TraceRaw(TraceLevel level, string text)
		{
			// lines sent before Initialize, or above the verbosity, are dropped
			if (s_logFilePath == null || (int)level > (int)s_traceLevel)
			{
				return;
			}
			lock (s_traceLock)
			{
				try
				{
					File.AppendAllText(s_logFilePath, text);
				}
				catch (Exception)
				{
				}
			}
		}

		#endregion trace
	}
}
