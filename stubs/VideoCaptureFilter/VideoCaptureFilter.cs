// Stand-in for the capture filter (VideoCaptureFilter.ax) that starts this dialog for its host program, and for the
// message window it answers on. The filter and its capture device are not here, so this class, reached in the dialog's
// own process, holds the filter's settings and device list, answers and applies the dialog's messages, and reports the
// mode, signal, dropped frames and audio levels of a simulated device on a thread of its own.
using System;
using System.Threading;
using FilterMessage = Obvoto.VideoCapture.VIDEO_CAPTURE_FILTER_MESSAGE;

namespace VideoCaptureFilterProperties
{
	internal sealed class VideoCaptureFilter
	{
		internal delegate void MessageHandler(FilterMessage message, object data);

		private const int LevelIntervalMs = 100;
		private const int DroppedFramesIntervalMs = 1000;

		private static VideoCaptureFilter window = new VideoCaptureFilter();

		private readonly object sync = new object();
		private VideoCaptureFilterSettings.SettingsEx settings;
		private VIDEO_CAPTURE_FILTER_DEVICE_LIST devices;
		private VideoCaptureFilterSettings.SignalInfo signal;
		private MessageHandler client;
		private Timer timer;
		private int ticks;

		/// <summary>
		/// How often the media types were negotiated again.
		/// </summary>
		internal int MediaTypeRefreshes;

		private VideoCaptureFilter()
		{
			devices.caps = new VIDEO_CAPTURE_FILTER_DEVICE_CAPS[16];
			devices.caps[0] = Device(@"USB\VID_0001&PID_0001\1", "Simulated HD capture device", VIDEO_CAPTURE_FILTER_DEVICE_TYPE.HdDx,
				VideoCaptureFilterSettings.VIDEO_CAPTURE_VIDEO_INPUT.VIDEO_CAPTURE_VIDEO_INPUT_HDMI | VideoCaptureFilterSettings.VIDEO_CAPTURE_VIDEO_INPUT.VIDEO_CAPTURE_VIDEO_INPUT_COMPONENT,
				VideoCaptureFilterSettings.VIDEO_CAPTURE_AUDIO_INPUT.VIDEO_CAPTURE_AUDIO_INPUT_EMBEDDED_HDMI | VideoCaptureFilterSettings.VIDEO_CAPTURE_AUDIO_INPUT.VIDEO_CAPTURE_AUDIO_INPUT_EMBEDDED_ANALOG);
			devices.caps[1] = Device(@"USB\VID_0001&PID_0002\1", "Simulated SD capture device", VIDEO_CAPTURE_FILTER_DEVICE_TYPE.Dv,
				VideoCaptureFilterSettings.VIDEO_CAPTURE_VIDEO_INPUT.VIDEO_CAPTURE_VIDEO_INPUT_COMPONENT | VideoCaptureFilterSettings.VIDEO_CAPTURE_VIDEO_INPUT.VIDEO_CAPTURE_VIDEO_INPUT_COMPOSITE | VideoCaptureFilterSettings.VIDEO_CAPTURE_VIDEO_INPUT.VIDEO_CAPTURE_VIDEO_INPUT_SVIDEO,
				VideoCaptureFilterSettings.VIDEO_CAPTURE_AUDIO_INPUT.VIDEO_CAPTURE_AUDIO_INPUT_EMBEDDED_ANALOG);
			devices.numAvailableDevices = 2;

			settings.lastSkippedUpdate = "";
			settings.reserved = new byte[19944];
			settings.interfaceVersion = 1;
			SetDefaults();
		}

		private static VIDEO_CAPTURE_FILTER_DEVICE_CAPS Device(string id, string name, VIDEO_CAPTURE_FILTER_DEVICE_TYPE type, VideoCaptureFilterSettings.VIDEO_CAPTURE_VIDEO_INPUT videoInputs, VideoCaptureFilterSettings.VIDEO_CAPTURE_AUDIO_INPUT audioInputs)
		{
			VIDEO_CAPTURE_FILTER_DEVICE_CAPS caps = new VIDEO_CAPTURE_FILTER_DEVICE_CAPS();
			caps.deviceId = id;
			caps.deviceName = name;
			caps.deviceType = type;
			caps.hardwareDeliversRawVideoData = true;
			caps.availableVideoInputs = (int)videoInputs;
			caps.availableAudioInputs = (int)audioInputs;
			caps.reserved = new byte[54];
			return caps;
		}

		/// <summary>
		/// The filter's message window, found by its name as the dialog looks for it.
		/// </summary>
		internal static VideoCaptureFilter FindWindow(string windowName)
		{
			return windowName == VideoCaptureFilterSettings.VIDEO_CAPTURE_FILTER_WINDOW_NAME ? window : null;
		}

		/// <summary>
		/// The settings the filter holds.
		/// </summary>
		internal VideoCaptureFilterSettings.SettingsEx Settings
		{
			get { lock (sync) { return settings; } }
		}

		/// <summary>
		/// Takes the client's notices; it gets the device list, the settings, the mode and the signal at once.
		/// </summary>
		internal void RegisterClient(MessageHandler handler)
		{
			lock (sync)
			{
				client = handler;
				Post(FilterMessage.VIDEO_CAPTURE_FILTER_MESSAGE_GET_CAPTURE_DEVICELIST, devices);
				Post(FilterMessage.VIDEO_CAPTURE_FILTER_MESSAGE_GET_SETTINGS, settings);
				Post(FilterMessage.VIDEO_CAPTURE_FILTER_MESSAGE_UPDATE_MODE, VideoCaptureFilterSettings.Mode.Streaming);
				Post(FilterMessage.VIDEO_CAPTURE_FILTER_MESSAGE_GET_SIGNAL_INFO, signal);
				if (timer == null)
					timer = new Timer(Tick, null, LevelIntervalMs, LevelIntervalMs);
			}
		}

		/// <summary>
		/// No notice reaches the client after this returns.
		/// </summary>
		internal void UnregisterClient(MessageHandler handler)
		{
			lock (sync)
			{
				if (client != handler)
					return;
				client = null;
				if (timer != null)
					timer.Dispose();
				timer = null;
			}
		}

		internal void SendMessage(VIDEO_CAPTURE_FILTER_MESSAGE message, VideoCaptureFilterSettings.SettingsEx clientSettings)
		{
			lock (sync)
			{
				switch (message)
				{
					case VIDEO_CAPTURE_FILTER_MESSAGE.GetCurrentSettings:
						Post(FilterMessage.VIDEO_CAPTURE_FILTER_MESSAGE_GET_SETTINGS, settings);
						break;

					case VIDEO_CAPTURE_FILTER_MESSAGE.SetCustomProperties:
						settings = clientSettings;
						break;

					case VIDEO_CAPTURE_FILTER_MESSAGE.ResetToDefaults:
						SetDefaults();
						Post(FilterMessage.VIDEO_CAPTURE_FILTER_MESSAGE_GET_SIGNAL_INFO, signal);
						break;

					case VIDEO_CAPTURE_FILTER_MESSAGE.RefreshMediaTypes:
						bool otherDevice = clientSettings.deviceIndex != settings.deviceIndex;
						settings = clientSettings;
						// Another device starts from its own defaults, which the client is sent.
						if (otherDevice)
						{
							SetDefaults();
							Post(FilterMessage.VIDEO_CAPTURE_FILTER_MESSAGE_GET_SETTINGS, settings);
						}
						NegotiateMediaType();
						Post(FilterMessage.VIDEO_CAPTURE_FILTER_MESSAGE_GET_SIGNAL_INFO, signal);
						break;
				}
			}
		}

		/// <summary>
		/// The defaults of the selected device: its first listed console and video input, mid picture values, 0 dB.
		/// </summary>
		private void SetDefaults()
		{
			int index = Math.Max(0, Math.Min(settings.deviceIndex, devices.numAvailableDevices - 1));
			VIDEO_CAPTURE_FILTER_DEVICE_CAPS caps = devices.caps[index];
			bool hdmi = (caps.availableVideoInputs & (int)VideoCaptureFilterSettings.VIDEO_CAPTURE_VIDEO_INPUT.VIDEO_CAPTURE_VIDEO_INPUT_HDMI) != 0;

			settings.deviceIndex = index;
			settings.settings.deviceName = caps.deviceName;
			settings.settings.inputDevice = hdmi ? VideoCaptureFilterSettings.InputDevice.XBox_One : VideoCaptureFilterSettings.InputDevice.Other;
			settings.settings.videoInput = hdmi ? VideoCaptureFilterSettings.VideoInput.Hdmi : VideoCaptureFilterSettings.VideoInput.Component;
			settings.settings.profile = VideoCaptureFilterSettings.VidEncProfile.Profile_1080;
			settings.settings.useAnalogAudioInput = !hdmi;
			settings.settings.hdmiColorRange = VideoCaptureFilterSettings.ColorRange.Limited;
			settings.settings.brightness = 5000;
			settings.settings.contrast = 5000;
			settings.settings.saturation = 5000;
			settings.settings.hue = 5000;
			settings.settings.analogAudioGain = 0;
			settings.settings.digitalAudioGain = 0;
			settings.settings.preserveInputFormat = false;
			settings.settings.stretchStandardDefinitionInput = false;
			settings.enableFullFrameRate = true;
			settings.audioGainshowDb = false;
			NegotiateMediaType();
		}

		/// <summary>
		/// The signal the simulated source sends on the selected input: HDMI 1080p, component 720p, else 480i.
		/// Without full frame rate, or when scaled down, the rate is halved.
		/// </summary>
		private void NegotiateMediaType()
		{
			MediaTypeRefreshes++;
			settings.settings.deviceName = devices.caps[settings.deviceIndex].deviceName;
			signal.signalState = VIDEO_CAPTURE_FILTER_SIGNAL_STATE.IsPresentable;
			switch (settings.settings.videoInput)
			{
				case VideoCaptureFilterSettings.VideoInput.Hdmi:
					signal.videoWidth = 1920; signal.videoHeight = 1080; signal.isInterlaced = false; signal.frameRate = 60;
					break;
				case VideoCaptureFilterSettings.VideoInput.Component:
					signal.videoWidth = 1280; signal.videoHeight = 720; signal.isInterlaced = false; signal.frameRate = 60;
					break;
				default:
					signal.videoWidth = 640; signal.videoHeight = 480; signal.isInterlaced = true; signal.frameRate = 29.97;
					break;
			}
			if (!settings.enableFullFrameRate && signal.frameRate > 30)
				signal.frameRate /= 2;
		}

		/// <summary>
		/// Levels of a tone at -20 dB that swells by 6 dB every two seconds, after the gain of the input in use;
		/// each second, the frames received in that second.
		/// </summary>
		private void Tick(object state)
		{
			lock (sync)
			{
				if (client == null)
					return;
				ticks++;
				bool digital = settings.settings.videoInput == VideoCaptureFilterSettings.VideoInput.Hdmi && !settings.settings.useAnalogAudioInput;
				float gain = digital ? settings.settings.digitalAudioGain : settings.settings.analogAudioGain;
				VideoCaptureFilterSettings.AudioLevel level;
				level.leftDb = (float)(-20 + 6 * Math.Sin(ticks * Math.PI / 10)) + gain;
				level.rightDb = level.leftDb - 2;
				Post(FilterMessage.VIDEO_CAPTURE_FILTER_MESSAGE_GET_AUDIO_LEVEL, level);

				if (ticks % (DroppedFramesIntervalMs / LevelIntervalMs) == 0)
				{
					VideoCaptureFilterSettings.DroppedFramesInfo info;
					info.intervalMs = DroppedFramesIntervalMs;
					info.numFramesReceived = (int)Math.Round(signal.frameRate);
					info.numFramesDropped = 0;
					info.percentFramesDropped = 0;
					Post(FilterMessage.VIDEO_CAPTURE_FILTER_MESSAGE_DROPPED_FRAMES_INFO, info);
				}
			}
		}

		private void Post(FilterMessage message, object data)
		{
			if (client != null)
				client(message, data);
		}
	}
}
