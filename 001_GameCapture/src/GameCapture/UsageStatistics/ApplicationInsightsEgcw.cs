/*
 * Collects the capture application's usage telemetry on top of the shared ApplicationInsights base
 * class. At construction it gathers webcam, microphone and codec details into _AppConfig. It sends
 * recording, streaming, export, overlay, edit and page-view events through LogEventAdvanced and
 * LogPageView, and folds finished recordings, streams, exports and session lengths into the
 * persistent _UserStats totals. Most event methods first check IsTrackingEnabledInApp, yet the
 * _UserStats updates after recording and streaming stops run regardless of it. Start methods keep
 * their parameters and sent dictionaries, which the matching stop methods update and resend, so
 * each stop must follow its start on the same instance.
 */
using Obvoto.VideoCapture;
using Obvoto.VideoCapture.UsageStatistics;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Diagnostics;
using Obvoto.BaseClasses;
using Microsoft.ApplicationInsights;
using Microsoft.ApplicationInsights.Channel;
using Microsoft.ApplicationInsights.Extensibility;
using System.Security.Permissions;
using System.Reflection;
using System.Management;
using System.IO;
using System.ComponentModel;
using System.Web;
using System.Windows;
using System.Security.Principal;
using System.Security.AccessControl;

namespace GameCapture.UsageStatistics
{
	/// <summary>
	/// Event state lives in instance fields, so the start and stop calls of one recording, stream
	/// or export must go to the same instance.
	/// </summary>
	public class ApplicationInsightsEgcw : ApplicationInsights
	{
		/// <summary>
		/// Settings shared by recording and streaming events. startTime is set when the object is
		/// created, and the stop methods measure duration from the instance that was passed to the
		/// start method.
		/// </summary>
		public class BaseParameters
		{
			public DateTime startTime = DateTime.Now;
			public string resolution = "";
			/// <summary>
			/// framerateFps and bitrateMbps go out as metrics unchanged. bitrateMbps is truncated
			/// to an int for the user totals, so 7.8 becomes 7.
			/// </summary>
			public double framerateFps = 0;
			public double bitrateMbps = 0;
			public bool withLiveCommentary = false;
			public bool withWebcam = false;
			public int numberOverlays = 0;
			public bool withSoundCapture = false;
		}

		public class RecordingParameters : BaseParameters
		{
			/// <summary>
			/// Seconds behind live. LogRecordingStop treats any value above 0 as a flashback
			/// recording.
			/// </summary>
			public int flashbackSec = 0;
			/// <summary>
			/// Sent under the NO_RECODING property as "True" or "False".
			/// </summary>
			public bool masterCopy = false;
		}

		public class StreamingParameters : BaseParameters
		{
			public string streamingService = "";
			public bool streamCopy = false;
			/// <summary>
			/// -1 means no viewer count. LogStreamingStop adds the PEAK_VIEWERS and AVG_VIEWERS
			/// metrics only for values of 0 or more.
			/// </summary>
			public int maxConcurrentViewers = -1;
			public int avgConcurrentViewers = -1;
		}

		// events
		public class RecordingEditedEvent
		{
			/// <summary>
			/// Action texts for recording edits. LogRecordingEdited sends whatever string it is
			/// given as EDIT_ACTION.
			/// </summary>
			public const string ClipDeleted = "Clip deleted";
			public const string ClipSplit = "Clip split";
			public const string ClipTrimmed = "Clip trimmed";
			public const string ClipMoved = "Clip moved";
			public const string ClipListRestored = "Clip list restored";
		}

		/// <summary>
		/// One start time for all exports. LogExportStop measures from the latest LogExportStart,
		/// so overlapping exports share this value.
		/// </summary>
		DateTime exportStartTime;

		/// <summary>
		/// Replaced by the object passed to LogRecordingStart. Because it is a class, this is the
		/// caller's own instance, and later changes made by the caller show here too.
		/// </summary>
		RecordingParameters recordingParams = new RecordingParameters();
		/// <summary>
		/// Hold the dictionaries sent with the started event. LogRecordingStop overwrites entries
		/// in them and sends them again as the stopped event. They stay empty when tracking or
		/// recording logging was off at start.
		/// </summary>
		Dictionary<string, string> startRecordingProps = new Dictionary<string, string>();
		Dictionary<string, double> startRecordingMetrics = new Dictionary<string, double>();

		StreamingParameters streamingParams = new StreamingParameters();
		Dictionary<string, string> startStreamingProps = new Dictionary<string, string>();
		Dictionary<string, double> startStreamingMetrics = new Dictionary<string, double>();

		/// <summary>
		/// Pairs an export's sent properties and metrics with its target and clip id until
		/// LogExportStop looks it up. A default instance has null dictionaries and a null target,
		/// and the stop path uses that to tell that no start was stored for the clip.
		/// </summary>
		private struct ExportDataStruct
		{
			Dictionary<string, string> properties;
			Dictionary<string, double> metrics;
			string target;
			long clipId;

			public ExportDataStruct(Dictionary<string, string> properties, Dictionary<string, double> metrics, string target, long clipId)
			{
				this.properties = properties;
				this.metrics = metrics;
				this.target = target;
				this.clipId = clipId;
			}

			public Dictionary<string, string> GetProperties()
			{
				return this.properties;
			}

			public Dictionary<string, double> GetMetrics()
			{
				return this.metrics;
			}

			public string GetTarget()
			{
				return this.target;
			}

			public long GetClipId()
			{
				return this.clipId;
			}
		}
		/// <summary>
		/// Each tracked LogExportStart appends an entry, and nothing in this class removes one. A
		/// clip id reused for a later export therefore matches its latest entry.
		/// </summary>
		List<ExportDataStruct> s_exportData = new List<ExportDataStruct>();

		/// <summary>
		/// Counts OnRecordingSplit calls and is reported as RECORDING_SPLITS in every library
		/// metrics set. Nothing in this class resets it.
		/// </summary>
		int s_numRecordingSplits = 0;

		/// <summary>
		/// Filled by UpdateAudioInputs or by the fallback in Api_DubbingGetDevices.
		/// StoreAudioVideoEncoderProfileStrings clears it and polls until it is non-empty.
		/// </summary>
		string s_theAudioInputName = "";
		/// <summary>
		/// Latest device list delivered by the dubbing-devices event. UpdateAudioInputs searches
		/// it.
		/// </summary>
		List<VIDEO_CAPTURE_AUDIO_ENDPOINT> s_DubbingDevices = new List<VIDEO_CAPTURE_AUDIO_ENDPOINT>();               // dubbing devices

		/// <summary>
		/// systemDesc is passed by ref and changed in place: devices that fail the capture-device
		/// check are removed from its device list. With querySettings false, no webcam, microphone
		/// or codec lookup takes place.
		/// </summary>
		public ApplicationInsightsEgcw(ref SystemDescription systemDesc, string clientName, string clientVersion, int isBetaVersion, bool querySettings):base(ref systemDesc, clientName, clientVersion, isBetaVersion)
		{
			Game.VideoCaptureApi.TraceIn(GameCaptureGlobals.PRODUCT_NAME_SHORT, "ApplicationInsightsEgcw");

			// The user's totals are kept while tracking is off too; Activate reads them again.
			_UserStats = new UserStatisticsTotals(GetAppDataFolder());

			if (querySettings)
			{
				// get webcam info directly from the device
				string webcamAddress = Game.Settings.Webcam_SelectedDeviceId;
				// Brand and model are written straight into _AppConfig through out arguments.
				// _AppConfig is what GetContextInitializer hands to the context initializer.
				Utils.GetWebcamNameAndManufacturerFromId(webcamAddress, out _AppConfig.webcamBrand, out _AppConfig.webcamModel);
				Game.VideoCaptureApi.TraceLine(System.Diagnostics.TraceLevel.Info, "Webcam Brand found: " + _AppConfig.webcamBrand + " -- Webcam Model found: " + _AppConfig.webcamModel);

				// get microphone info
				if (Utils.IsMicrophoneWithIdAvailable(Game.Settings.AudioDubbing_SelectedDeviceId))
				{
					string microphoneId = Game.Settings.AudioDubbing_SelectedDeviceId;

					// The audio adapter name from the capture API is preferred. When it is null or
					// empty, brand and model come from the device id instead, and the brand is
					// then derived again from the model name, replacing the one taken from the id.
					string micname = Game.VideoCaptureApi.Dubbing_GetAudioAdapterNameForAudioEndpoint(microphoneId);
					if (!string.IsNullOrEmpty(micname))
					{
						_AppConfig.microphoneModel = micname;
						Utils.GetMicrophoneBrandFromFriendlyNamePropertyKey(_AppConfig.microphoneModel, out _AppConfig.microphoneBrand);
					}
					else
					{
						Utils.GetMicrophoneNameFromId(Game.Settings.AudioDubbing_SelectedDeviceId, out _AppConfig.microphoneBrand, out _AppConfig.microphoneModel);
						_AppConfig.microphoneBrand = Utils.GetMicrophoneBrandFromName(_AppConfig.microphoneModel);
					}
				}
				else
				{
					// A microphone whose id is not available is reported as Utils.itemValueNone
					// for both brand and model.
					_AppConfig.microphoneModel = Utils.itemValueNone;
					_AppConfig.microphoneBrand = Utils.itemValueNone;
				}
				Game.VideoCaptureApi.TraceLine(System.Diagnostics.TraceLevel.Info, "Microphone Brand found: " + _AppConfig.microphoneBrand + " -- Microphone Model found: " + _AppConfig.microphoneModel);

				// Subscribes one-shot handlers that fill _AppConfig.decoderMode and encoderMode
				// when the API reports its H264 codec lists.
				UpdateCodecLists();
			}

			// only GameCapture devices can use statistic API
			List<SystemDescriptionDevice> connectedDevices = new List<SystemDescriptionDevice>();
			// Matching devices are gathered first and removed in a second loop, because removing
			// from ObvotoDevices while enumerating it would throw. Devices that fail
			// Api.IsGameCaptureDevice are removed from the caller's systemDesc.
			foreach (SystemDescriptionDevice device in systemDesc.ObvotoDevices)
			{
				if (!Api.IsGameCaptureDevice((int)device.vid, (int)device.pid))
				{
					connectedDevices.Add(device);
				}
			}

			foreach (SystemDescriptionDevice device in connectedDevices)
				systemDesc.ObvotoDevices.Remove(device);

			Game.VideoCaptureApi.TraceOut(GameCaptureGlobals.PRODUCT_NAME_SHORT, "ApplicationInsightsEgcw");
		}

		/// <summary>
		/// Both the user's opt-in setting and the base class's check must be true. The setting is
		/// read first, so the base check only runs when the setting is on.
		/// </summary>
		protected override bool IsTrackingEnabledInApp()
		{
			return Game.Settings.UserStatistics_Activated && base.IsTrackingEnabledInApp();
		}

		/// <summary>
		/// Returns roaming AppData joined with the company and product short names. The constructor
		/// passes this folder to UserStatisticsTotals.
		/// </summary>
		protected override string GetAppDataFolder()
		{
			string appdataRoaming = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
			return Path.Combine(appdataRoaming, GameCaptureGlobals.COMPANY_NAME_SHORT,
				GameCaptureGlobals.PRODUCT_NAME_SHORT);
		}

		/// <summary>
		/// Builds the context initializer from this instance's configuration fields. The webcam,
		/// microphone and codec values set in the constructor live in _AppConfig.
		/// </summary>
		protected override Microsoft.ApplicationInsights.Extensibility.IContextInitializer GetContextInitializer()
		{
			return new GameCapture.ApplicationInsightsContextInitializer(ref _AppConfig, ref _ServerConfig, ref s_SystemDesc);
		}

		protected override Dictionary<string, double> GetSoftwareSettingsMetrics()
		{
			Dictionary<string, double> dic = new Dictionary<string, double>();
			// The device bitrate factor is scaled by 14 and rounded to one decimal, so 0.75 gives
			// 10.5.
			double bitRateFactor = Game.Settings.Device_VideoBitrateFactor * 14;
			bitRateFactor = System.Math.Round(bitRateFactor, 1);
			dic.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.DEVICEBITRATE), bitRateFactor);

			// Converts kbps to Mbps with one decimal, so 3500 gives 3.5 and 4567 gives 4.6.
			double streamingBitrateMbps = Game.Settings.StreamingBitrateKbps / 1000.0;
			streamingBitrateMbps = System.Math.Round(streamingBitrateMbps, 1);
			dic.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.STREAMINGBITRATE), streamingBitrateMbps);

			// TOTAL_DEVICEBITRATE carries the factor stored in _AppConfig without the scaling
			// above. It is left out in the first session.
			if (!_AppConfig.firstSession)
			{
				dic.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.TOTAL_DEVICEBITRATE), _AppConfig.deviceVideoBitrateFactor);
			}

			return dic;
		}

		/// <summary>
		/// Sends the session stop with the current library metrics first, then updates the user
		/// totals, then stores the device snapshots.
		/// </summary>
		public override void StopSession()
		{
			Dictionary<string, string> customProps = new Dictionary<string, string>();
			Dictionary<string, double> metrics = GetLibraryMetrics();
			base.StopSession(customProps, metrics);

			// sessionStartpoint comes from the base class. The length goes to OnStopSession in
			// whole seconds, so 90,500 ms gives 90.
			TimeSpan sessionLength = DateTime.Now.Subtract(sessionStartpoint);

			// Session time
			int numberOfStartups = -1;
			try
			{
				// The value is read from the LIBRARY_SIZE metric. When the library size could not
				// be measured that key is absent, the indexer throws, the value stays -1 and
				// OnStopSession is skipped.
				numberOfStartups = (int)(metrics[UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.LIBRARY_SIZE)]);
			}
			catch { } // We do not want an exception here to affect anything outside this statement

			if (numberOfStartups >= 0)
				_UserStats.OnStopSession((int)(sessionLength.TotalMilliseconds / 1000), numberOfStartups);

			// With no device selected (index below 0), the firmware, picture, profile and bitrate
			// snapshots and the first-session flag are not stored.
			if (Game.Settings.CurrentDeviceIndex < 0)
				return;

			StoreFirmwareVersion();
			StorePictureSettingsChanged();
			StoreAudioVideoEncoderProfileStrings();
			StoreDeviceVideoBitrateFactor();
			StoreGameCaptureFirstSession();
		}

		/// <summary>
		/// The parameters are kept even when tracking is off, because LogRecordingStop always needs
		/// their startTime, flashback and bitrate for the user totals.
		/// </summary>
		public void LogRecordingStart(ref RecordingParameters eventParams)
		{
			recordingParams = eventParams;
			if (IsTrackingEnabledInApp() && _ServerConfig.logRecordings)
			{
				Dictionary<string, string> customProps = new Dictionary<string, string>
				{
					{UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.RECORDING_RESOLUTION), recordingParams.resolution},
					{UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.RECORDING_LIVE_COMMENTARY), recordingParams.withLiveCommentary.ToString()},
					{UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.RECORDING_WITH_WEBCAM), recordingParams.withWebcam.ToString()},
					{UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.NO_RECODING), recordingParams.masterCopy.ToString()},
					{UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.RECORDING_WITH_SOUNDCAPTURE), recordingParams.withSoundCapture.ToString()},
				};

				Dictionary<string, double> metrics = new Dictionary<string, double>
				{
					{UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.RECORDING_FRAMERATE), recordingParams.framerateFps},
					{UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.RECORDING_BITRATE), recordingParams.bitrateMbps},
					{UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.RECORDING_NUMBER_OVERLAYS), recordingParams.numberOverlays},
					{UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.FLASHBACK), recordingParams.flashbackSec},
				};
				LogEventAdvanced(UserStatisticsEventNames.USER_EVENT_RECORDING_STARTED, customProps, metrics);
				// The sent dictionaries are kept so the stop event repeats the start values, with
				// the values current at stop replacing some of them.
				startRecordingProps = customProps;
				startRecordingMetrics = metrics;
			}
		}

		public void LogRecordingStop(ref RecordingParameters eventParams, int fileSizeMb)
		{
			// Duration is measured from the startTime of the parameters given at start, not those
			// given at stop.
			DateTime now = DateTime.Now;
			TimeSpan timeDifference = now.Subtract(recordingParams.startTime);
			double recordingDurationSec = (double)timeDifference.TotalSeconds;
			if (IsTrackingEnabledInApp() && _ServerConfig.logRecordings)
			{
				// add eventParams (referring to the state in Capture window)
				string key = "";
				// Only the toggles and overlay count are refreshed from eventParams. Resolution,
				// framerate, bitrate and flashback keep their start values.
				key = UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.RECORDING_LIVE_COMMENTARY);
				startRecordingProps[key] = eventParams.withLiveCommentary.ToString();
				key = UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.RECORDING_WITH_WEBCAM);
				startRecordingProps[key] = eventParams.withWebcam.ToString();
				key = UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.NO_RECODING);
				startRecordingProps[key] = eventParams.masterCopy.ToString();
				key = UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.RECORDING_WITH_SOUNDCAPTURE);
				startRecordingProps[key] = eventParams.withSoundCapture.ToString();
				key = UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.RECORDING_NUMBER_OVERLAYS);
				startRecordingMetrics[key] = eventParams.numberOverlays;

				key = UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.RECORDING_DURATION);
				// Indexer assignment adds the key or replaces an existing value, unlike the Add
				// calls below.
				startRecordingMetrics[key] = recordingDurationSec;

				// add more metrics
				try
				{
					// GetLibraryMetrics(true) counts the just-stopped recording as one extra
					// library item. Add throws if a key is already present; the catch then drops
					// the remaining library metrics, but the stopped event is still sent.
					Dictionary<string, double> libraryMetrics = GetLibraryMetrics(true);
					foreach (KeyValuePair<string, double> pair in libraryMetrics)
						startRecordingMetrics.Add(pair.Key, pair.Value);
				}
				catch { } // We do not want an exception here to affect anything outside this statement

				LogEventAdvanced(UserStatisticsEventNames.USER_EVENT_RECORDING_STOPPED, startRecordingProps, startRecordingMetrics);
			}

			// A recording started behind live counts as flashback; 0 (live, or no timeshift) does not.
			bool isFlashback = recordingParams.flashbackSec > 0;
			// Runs whether or not tracking is on. Duration and bitrate are truncated to whole
			// numbers, so 125.8 s becomes 125. The toggles come from eventParams and the rest from
			// the start parameters.
			_UserStats.OnRecordingStopped(isFlashback, recordingParams.flashbackSec, eventParams.withLiveCommentary,
										  eventParams.withWebcam, (int) recordingDurationSec, fileSizeMb, (int) recordingParams.bitrateMbps,
										  recordingParams.resolution);
		}

		public void LogStreamingStart(ref StreamingParameters eventParams)
		{
			// Kept regardless of tracking, since LogStreamingStop always reports to the user
			// totals and measures duration from this object's startTime.
			streamingParams = eventParams;
			if (IsTrackingEnabledInApp() && _ServerConfig.logStreaming)
			{
				Dictionary<string, string> customProps = new Dictionary<string, string>
				{
					{UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.STREAMING_RESOLUTION), streamingParams.resolution},
					{UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.STREAMING_LIVE_COMMENTARY), streamingParams.withLiveCommentary.ToString()},
					{UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.STREAMING_WITH_WEBCAM), streamingParams.withWebcam.ToString()},
					{UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.SERVICE), streamingParams.streamingService},
					{UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.NO_ENCODING), streamingParams.streamCopy.ToString()},
					{UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.STREAMING_WITH_SOUNDCAPTURE), streamingParams.withSoundCapture.ToString()},
				};

				Dictionary<string, double> metrics = new Dictionary<string, double>
				{
					{UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.STREAMING_FRAMERATE), streamingParams.framerateFps},
					{UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.STREAMING_BITRATE), streamingParams.bitrateMbps},
					{UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.STREAMING_NUMBER_OVERLAYS), streamingParams.numberOverlays},
				};
				LogEventAdvanced(UserStatisticsEventNames.USER_EVENT_STREAMING_STARTED, customProps, metrics);
				startStreamingProps = customProps;
				startStreamingMetrics = metrics;
			}
		}

		/// <summary>
		/// The social network a stream went out through ("FB": the maker's Facebook page); every
		/// later event of the session carries it.
		/// </summary>
		public void SetSocNetSource(string source)
		{
			ChangeContextProperty("SocNetSource", source);
		}

		/// <summary>
		/// Works like LogRecordingStop, except that it also refreshes the resolution from
		/// eventParams and adds viewer counts only when they are 0 or above.
		/// </summary>
		public void LogStreamingStop(ref StreamingParameters eventParams)
		{
			DateTime now = DateTime.Now;
			TimeSpan timeDifference = now.Subtract(streamingParams.startTime);
			double streamingDurationSec = (double)timeDifference.TotalSeconds;
			if (IsTrackingEnabledInApp() && _ServerConfig.logStreaming)
			{
				// add eventParams (referring to the state in Capture window)
				string key = "";
				key = UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.STREAMING_RESOLUTION);
				startStreamingProps[key] = eventParams.resolution;
				key = UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.STREAMING_LIVE_COMMENTARY);
				startStreamingProps[key] = eventParams.withLiveCommentary.ToString();
				key = UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.STREAMING_WITH_WEBCAM);
				startStreamingProps[key] = eventParams.withWebcam.ToString();
				key = UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.NO_ENCODING);
				startStreamingProps[key] = eventParams.streamCopy.ToString();
				key = UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.STREAMING_WITH_SOUNDCAPTURE);
				startStreamingProps[key] = eventParams.withSoundCapture.ToString();
				key = UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.STREAMING_NUMBER_OVERLAYS);
				startStreamingMetrics[key] = eventParams.numberOverlays;

				key = UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.STREAMING_DURATION);
				startStreamingMetrics[key] = streamingDurationSec;

				// add more metrics
				if (!(eventParams.maxConcurrentViewers < 0))
				{
					key = UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.PEAK_VIEWERS);
					startStreamingMetrics[key] = eventParams.maxConcurrentViewers;
				}

				if (!(eventParams.avgConcurrentViewers < 0))
				{
					key = UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.AVG_VIEWERS);
					startStreamingMetrics[key] = eventParams.avgConcurrentViewers;
				}

				LogEventAdvanced(UserStatisticsEventNames.USER_EVENT_STREAMING_STOPPED, startStreamingProps, startStreamingMetrics);
			}

			// The totals use the start parameters throughout, so overlays or toggles changed
			// during the stream are not reflected here. An overlay count above 0 counts as having
			// overlays.
			_UserStats.OnStreamingStopped((streamingParams.numberOverlays > 0),
										  streamingParams.withLiveCommentary,
										  streamingParams.withWebcam,
										  streamingParams.streamingService,
										  (int)streamingDurationSec,
										  (int) streamingParams.bitrateMbps,
										  streamingParams.resolution);
		}

		/// <summary>
		/// Builds the four commentary properties. Threshold and attenuation are sent as text with a
		/// " dB" suffix, so -20 becomes "-20 dB".
		/// </summary>
		private Dictionary<string, string> LogLiveCommentary_GetProperties(bool ducking, bool monoDownmix, int threshold, int attenuation)
		{
			return new Dictionary<string, string>
				{
					{UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.DUCKING), ducking.ToString()},
					{UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.MONO_DOWNMIX), monoDownmix.ToString()},
					{UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.THRESHOLD), threshold.ToString() + " dB"},
					{UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.ATTENUATION), attenuation.ToString() + " dB"},
				};
		}

		/// <summary>
		/// Sent only when the server configuration allows streaming logs. Start and stop carry the
		/// same four properties and no metrics.
		/// </summary>
		public void LogLiveCommentaryStart(bool ducking, bool monoDownmix, int threshold, int attenuation)
		{
			if (IsTrackingEnabledInApp() && _ServerConfig.logStreaming)
			{
				Dictionary<string, string> customProps = LogLiveCommentary_GetProperties(ducking, monoDownmix, threshold, attenuation);
				Dictionary<string, double> metrics = new Dictionary<string, double>();
				base.LogEventAdvanced(UserStatisticsEventNames.USER_EVENT_LIVECOMMENTARY_STARTED, customProps, metrics);
			}
		}

		public void LogLiveCommentaryStop(bool ducking, bool monoDownmix, int threshold, int attenuation)
		{
			if (IsTrackingEnabledInApp() && _ServerConfig.logStreaming)
			{
				Dictionary<string, string> customProps = LogLiveCommentary_GetProperties(ducking, monoDownmix, threshold, attenuation);
				Dictionary<string, double> metrics = new Dictionary<string, double>();
				base.LogEventAdvanced(UserStatisticsEventNames.USER_EVENT_LIVECOMMENTARY_STOPPED, customProps, metrics);
			}
		}

		/// <summary>
		/// Besides returning the three properties, this changes the INPUT context property to the
		/// mode of a newly created GameCaptureSoundCaptureLinker, so the input goes on the context
		/// rather than into this event's properties.
		/// </summary>
		private Dictionary<string, string> LogSoundCapture_GetProperties(bool recordingActive, bool streamingActive, string eventType)
		{
			Dictionary<string, string> customProps = new Dictionary<string, string>
				{
					{UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.RECORDING_ACTIVE), recordingActive.ToString()},
					{UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.STREAMING_ACTIVE), streamingActive.ToString()},
					{UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.FUNCTION), eventType},
				};
			
			this.ChangeContextProperty(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.INPUT), new GameCaptureSoundCaptureLinker().SelectedMode.ToString());
			return customProps;
		}

		/// <summary>
		/// Sound capture events depend only on IsTrackingEnabledInApp, not on the server's
		/// recording or streaming switches.
		/// </summary>
		public void LogSoundCaptureStarted(bool recordingActive, bool streamingActive, string eventType)
		{
			if (IsTrackingEnabledInApp())
			{
				Dictionary<string, string> customProps = LogSoundCapture_GetProperties(recordingActive, streamingActive, eventType);
				Dictionary<string, double> metrics = new Dictionary<string, double>();
				base.LogEventAdvanced(UserStatisticsEventNames.USER_EVENT_SOUNDCAPTURE_STARTED, customProps, metrics);
			}
		}

		public void LogSoundCaptureStopped(bool recordingActive, bool streamingActive, string eventType)
		{
			if (IsTrackingEnabledInApp())
			{
				Dictionary<string, string> customProps = LogSoundCapture_GetProperties(recordingActive, streamingActive, eventType);
				Dictionary<string, double> metrics = new Dictionary<string, double>();
				base.LogEventAdvanced(UserStatisticsEventNames.USER_EVENT_SOUNDCAPTURE_STOPPED, customProps, metrics);
			}
		}

		/// <summary>
		/// Sends the action text with the current library metrics. LIBRARY_SIZE is left out of
		/// those when the folder cannot be measured.
		/// </summary>
		public void LogRecordingEdited(string action)
		{
			if (IsTrackingEnabledInApp())
			{
				Dictionary<string, string> customProps = new Dictionary<string, string>
				{
					{UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.EDIT_ACTION), action},
				};
				Dictionary<string, double> metrics = GetLibraryMetrics();
				base.LogEventAdvanced(UserStatisticsEventNames.USER_EVENT_RECORDING_EDITED, customProps, metrics);
			}
		}

		/// <summary>
		/// changedProperties is sent as a single text property alongside the library metrics.
		/// </summary>
		public void LogRecordingPropertyChanged(string changedProperties)
		{
			if (IsTrackingEnabledInApp())
			{
				Dictionary<string, string> customProps = new Dictionary<string, string>
				{
					{UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.CHANGED_PROPERTIES), changedProperties},
				};
				Dictionary<string, double> metrics = GetLibraryMetrics();
				base.LogEventAdvanced(UserStatisticsEventNames.USER_EVENT_RECORDING_PROPERTY_CHANGED, customProps, metrics);
			}
		}

		/// <summary>
		/// The count is sent twice, as text and as a metric under the same key. The two are in
		/// separate dictionaries, so the keys do not clash.
		/// </summary>
		public void LogRecordingDeleted(int numDeletedFiles)
		{
			if (IsTrackingEnabledInApp())
			{
				Dictionary<string, string> customProps = new Dictionary<string, string>
				{
					{UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.NUMBER_DELETEDFILES), numDeletedFiles.ToString()},
				};
				Dictionary<string, double> metrics = GetLibraryMetrics();
				metrics.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.NUMBER_DELETEDFILES), numDeletedFiles);
				base.LogEventAdvanced(UserStatisticsEventNames.USER_EVENT_RECORDING_DELETED, customProps, metrics);
			}
		}

		/// <summary>
		/// Walks the directory's explicit and inherited access rules, keyed by security identifier.
		/// The first rule whose identity is one of the current user's roles and whose rights
		/// include every Read bit decides: Allow gives true, Deny gives false. No matching rule, or
		/// any exception while reading the rules, gives false.
		/// </summary>
		public static bool IsDirectoryReadable(DirectoryInfo dInfo)
		{
			try
			{
				DirectorySecurity security = dInfo.GetAccessControl();
				WindowsIdentity identity = WindowsIdentity.GetCurrent();
				WindowsPrincipal principal = new WindowsPrincipal(identity);
				AuthorizationRuleCollection rules = security.GetAccessRules(true, true, typeof(SecurityIdentifier));

				foreach (FileSystemAccessRule rule in rules)
				{
					if (principal.IsInRole(rule.IdentityReference as SecurityIdentifier))
					{
						// All bits of FileSystemRights.Read must be present; a rule granting only
						// some of them is passed over.
						if ((rule.FileSystemRights & FileSystemRights.Read) == FileSystemRights.Read)
							return rule.AccessControlType == AccessControlType.Allow;
					}
				}
				return false;
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Only when tracking is on is the start time reset and a container kept. An export started
		/// with tracking off therefore has no entry for its clip id.
		/// </summary>
		public void LogExportStart(string target, string edited, double fileLengthSec, long clipId)
		{
			if (IsTrackingEnabledInApp())
			{
				exportStartTime = DateTime.Now;

				Dictionary<string, string> properties = new Dictionary<string, string>
				{
					{UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.TARGET), target},
					{UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.EDITED), edited},
				};
				// Rounds to whole seconds, so 12.6 gives 13. Math.Round rounds halves to even, so
				// 12.5 gives 12.
				fileLengthSec = System.Math.Round(fileLengthSec, 0);
				Dictionary<string, double> metrics = new Dictionary<string, double>
				{
					{UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.FILELENGTH), fileLengthSec},
				};
				base.LogEventAdvanced(UserStatisticsEventNames.USER_EVENT_EXPORT_STARTED, properties, metrics);

				// The stored dictionaries are the same objects just sent, and LogExportStop adds
				// duration and size to them.
				s_exportData.Add(new ExportDataStruct(properties, metrics, target, clipId));
			}
		}

		/// <summary>
		/// Adds duration and size to the start metrics and sends the stopped event. A default
		/// container with null dictionaries is ignored. Add throws when the keys are already
		/// present, as on a second stop for the same clip, and the public overload's catch absorbs
		/// that.
		/// </summary>
		private void LogExportStop(double exportDurationSec, double sizeMb, ExportDataStruct dataContainer)
		{
			Dictionary<string, string> properties = dataContainer.GetProperties();
			Dictionary<string, double> metrics = dataContainer.GetMetrics();
			if (metrics == null || properties == null)
			{
				// Something went wrong. Lets do nothing instead of logging garbage
				return;
			}
			metrics.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.EXPORT_DURATION), exportDurationSec);
			metrics.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.FILESIZE), sizeMb);
			base.LogEventAdvanced(UserStatisticsEventNames.USER_EVENT_EXPORT_STOPPED, properties, metrics);
		}

		/// <summary>
		/// videoLengthSec goes only to the user totals; the event carries the file size in MB
		/// instead.
		/// </summary>
		public void LogExportStop(string filename, long videoLengthSec, long clipId)
		{
			if (IsTrackingEnabledInApp())
			{
				DateTime now = DateTime.Now;
				TimeSpan timeDifference = now.Subtract(exportStartTime);
				double exportDurationSec = (double)timeDifference.TotalSeconds;
				// Rounds to one decimal, so 42.37 s gives 42.4, measured from the latest
				// LogExportStart.
				exportDurationSec = System.Math.Round(exportDurationSec, 1);

				try
				{
					// A missing file makes Length throw. The catch then skips both the event and
					// the user totals.
					FileInfo info = new FileInfo(filename);
					// Bytes divided by 1,048,576, so 5,242,880 bytes give 5.0. sizeKb divides by
					// 1024 and rounds to the nearest int, giving 5120.
					double sizeMb = info.Length / 1048576.0;  // Really https://en.wikipedia.org/wiki/Mebibyte???
					int sizeKb = Convert.ToInt32(info.Length / 1024.0);

					// Find matching dataContainer for given clipId
					ExportDataStruct dataContainer = new ExportDataStruct();
					// The loop does not stop at a hit, so the last container with this clip id
					// wins. Without a match the default struct remains.
					foreach (ExportDataStruct container in s_exportData)
					{
						if (container.GetClipId() == clipId)
							dataContainer = container;
					}

					LogExportStop(exportDurationSec, sizeMb, dataContainer);

					// A default container has a null target, so the totals are updated only for
					// exports whose start was stored.
					if (dataContainer.GetTarget() != null)
					{
						// For the statistics data
						_UserStats.OnExported((int)exportDurationSec, (int) videoLengthSec, sizeKb, dataContainer.GetTarget());
					}
				}
				catch (Exception)
				{
					// No need to crash on statistics
				}
			}
		}

		/// <summary>
		/// Sends a plain event with no properties or metrics.
		/// </summary>
		public void LogUpdateCheck()
		{
			if (IsTrackingEnabledInApp())
			{
				base.LogEvent(UserStatisticsEventNames.USER_EVENT_UPDATE_CHECK);
			}
		}

		/// <summary>
		/// Logs a "Scene selected" Event
		/// </summary>
		public void LogSceneSelected(
				int numOverlaysTotal,
				int numOverlaysImage,
				int numOverlaysWebcam, int numOverlaysWebcamWithChromakey,
				int numOverlaysWebpage, int numOverlaysWebpageWithChromakey, string sortedStringWebpagePaths,
				int numOverlaysText,
				int numOverlaysVideo,
				int numOverlaysCustom,
				string overlaySetName,
				int overlaySetIndex
			)
		{
			// All counts are sent as text properties; the event has no metrics.
			if (IsTrackingEnabledInApp())
			{
				Dictionary<string, string> customProps = new Dictionary<string, string>
				{
					{UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.NUMBER_OVERLAYS_TOTAL), numOverlaysTotal.ToString()},
					{UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.NUMBER_OVERLAYS_IMAGE), numOverlaysImage.ToString()},
				};

				// NUMBER_OVERLAYS_WEBCAM has the form "keyed/total". 0 webcams give "0/0", 3
				// webcams with none keyed give "0/3", and 3 with 1 keyed give "1/3". A negative
				// webcam count, or a negative keyed count with webcams present, matches no branch,
				// and the property is left out.
				if (numOverlaysWebcam == 0)
				{
					customProps.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.NUMBER_OVERLAYS_WEBCAM), "0/0");
				}
				else if ((numOverlaysWebcam > 0) && (numOverlaysWebcamWithChromakey == 0))
				{
					customProps.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.NUMBER_OVERLAYS_WEBCAM), "0/" + numOverlaysWebcam);
				}
				else if ((numOverlaysWebcam > 0) && (numOverlaysWebcamWithChromakey > 0))
				{
					customProps.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.NUMBER_OVERLAYS_WEBCAM), numOverlaysWebcamWithChromakey + "/" + numOverlaysWebcam);
				}

				// Without chroma key, the webpage count is sent alone, such as "3". Otherwise it
				// is sent as "3 : 1 ChromaKey".
				if (numOverlaysWebpageWithChromakey == 0)
					customProps.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.NUMBER_OVERLAYS_WEBPAGE), numOverlaysWebpage.ToString());
				else
					customProps.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.NUMBER_OVERLAYS_WEBPAGE), numOverlaysWebpage.ToString() + " : " + numOverlaysWebpageWithChromakey.ToString() + " ChromaKey");

				// The page paths string is added only when there is at least one webpage overlay,
				// exactly as the caller passed it.
				if (numOverlaysWebpage > 0)
					customProps.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.OVERLAY_URLS), sortedStringWebpagePaths);

				customProps.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.NUMBER_OVERLAYS_TEXT), numOverlaysText.ToString());
				customProps.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.NUMBER_OVERLAYS_VIDEO), numOverlaysVideo.ToString());
				customProps.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.NUMBER_OVERLAYS_CUSTOM), numOverlaysCustom.ToString());

                // create a human-readable string of the overlays, like "2 image, 1 text, 2 cam, 1 webpage, 1 video, 1 custom"
                string numOverlaysRawValues = "";
                // The order is webcam, image, webpage, text, video, custom, and zero counts are
                // skipped. For example, 2 webcams and 1 text give "2 webcam, 1 text, " before
                // trimming.
                if (numOverlaysWebcam > 0)
                    numOverlaysRawValues += numOverlaysWebcam + " webcam, ";
                if (numOverlaysImage > 0)
                    numOverlaysRawValues += numOverlaysImage + " image, ";
                if (numOverlaysWebpage > 0)
                    numOverlaysRawValues += numOverlaysWebpage + " webpage, ";
                if (numOverlaysText > 0)
                    numOverlaysRawValues += numOverlaysText + " text, ";
                if (numOverlaysVideo > 0)
                    numOverlaysRawValues += numOverlaysVideo + " video, ";
                if (numOverlaysCustom > 0)
                    numOverlaysRawValues += numOverlaysCustom + " custom, ";
                // delete the last two chars (=", ")
                numOverlaysRawValues = numOverlaysRawValues.TrimEnd(' ');
                // Trimming spaces and then commas turns "2 webcam, 1 text, " into "2 webcam, 1
                // text". With no overlays the result is the empty string.
                numOverlaysRawValues = numOverlaysRawValues.TrimEnd(',');

                customProps.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.NUMBER_OVERLAYS_RAW_VALUES), numOverlaysRawValues);

                // overlaySetName goes out as passed, and the index is sent as text.
                customProps.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.OVERLAY_SET_NAME), overlaySetName);
                customProps.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.OVERLAY_SET_INDEX), overlaySetIndex.ToString());

                Dictionary<string, double> metrics = new Dictionary<string, double>();
                base.LogEventAdvanced(UserStatisticsEventNames.USER_EVENT_SCENE_SELECTED, customProps, metrics);
			}
		}

		/// <summary>
		/// Logs a custom action for Text Overlays
		/// </summary>
		public void LogTextOverlayCreated(bool dynamic)
		{
			// Carries only whether the text overlay is dynamic, as "True" or "False", with no
			// metrics.
			if (IsTrackingEnabledInApp())
			{
				Dictionary<string, string> customProps = new Dictionary<string, string>
				{
					{UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.DYNAMIC), dynamic.ToString()},
				};
				Dictionary<string, double> metrics = new Dictionary<string, double>();
				base.LogEventAdvanced(UserStatisticsEventNames.USER_EVENT_TEXT_OVERLAY_CREATED, customProps, metrics);
			}
		}

		/// <summary>
		/// Logs a custom action for Video Overlays
		/// </summary>
		public void LogVideoOverlayCreated(bool loop)
		{
			// Sends the loop flag as text, with no metrics.
			if (IsTrackingEnabledInApp())
			{
				Dictionary<string, string> customProps = new Dictionary<string, string>
				{
					{UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.OVERLAY_LOOP), loop.ToString()},
				};
				Dictionary<string, double> metrics = new Dictionary<string, double>();
				base.LogEventAdvanced(UserStatisticsEventNames.USER_EVENT_VIDEO_OVERLAY_CREATED, customProps, metrics);
			}
		}

		/// <summary>
		/// Logs a custom action for Custom Overlays
		/// </summary>
		public void LogCustomOverlayCreated()
		{
			// Sends the event with empty property and metric dictionaries.
			if (IsTrackingEnabledInApp())
			{
				Dictionary<string, string> customProps = new Dictionary<string, string>();
				Dictionary<string, double> metrics = new Dictionary<string, double>();
				base.LogEventAdvanced(UserStatisticsEventNames.USER_EVENT_CUSTOM_OVERLAY_CREATED, customProps, metrics);
			}
		}

		/// <summary>
		/// These page-view methods do not check IsTrackingEnabledInApp themselves and pass no
		/// properties.
		/// </summary>
		public void LogPageCapture()
		{
			LogPageView(UserStatisticsPageViewNames.PAGE_VIEW_PAGE_CAPTURE, null);
		}

		public void LogPageEdit()
		{
			LogPageView(UserStatisticsPageViewNames.PAGE_VIEW_PAGE_EDIT, null);
		}

		public void LogPageFormLiveStreamingSettings()
		{
			LogPageView(UserStatisticsPageViewNames.PAGE_VIEW_LIVE_STREAMING_SETTINGS, null);
		}

		public void LogPageFormLiveCommentarySettings()
		{
			LogPageView(UserStatisticsPageViewNames.PAGE_VIEW_LIVE_COMMENTARY_SETTINGS, null);
		}

		public void LogPageSoundCaptureControlPanel()
		{
			LogPageView(UserStatisticsPageViewNames.PAGE_VIEW_SOUNDCAPTURE_CONTROLPANEL, null);
		}

		/// <summary>
		/// tab is a tab control name. An unknown name, or null, logs the general system-settings
		/// view.
		/// </summary>
		public void LogPageFormSystemSettings(string tab)
		{
			switch (tab)
			{
				case "tabGeneral":
					LogPageView(UserStatisticsPageViewNames.PAGE_VIEW_SYSTEM_SETTINGS_GENERAL, null);
					break;
				case "tabCapture":
					LogPageView(UserStatisticsPageViewNames.PAGE_VIEW_SYSTEM_SETTINGS_CAPTURE, null);
					break;
				case "tabSharing":
					LogPageView(UserStatisticsPageViewNames.PAGE_VIEW_SYSTEM_SETTINGS_SHARING, null);
					break;
				case "tabHotkeys":
					LogPageView(UserStatisticsPageViewNames.PAGE_VIEW_SYSTEM_SETTINGS_HOTKEYS, null);
					break;
				case "tabAdvanced":
					LogPageView(UserStatisticsPageViewNames.PAGE_VIEW_SYSTEM_SETTINGS_ADVANCED, null);
					break;
				default:
					LogPageView(UserStatisticsPageViewNames.PAGE_VIEW_SYSTEM_SETTINGS, null);	// default view name
					break;
			}
		}

		/// <summary>
		/// Uses the same mapping for device settings tabs. "tabCapture" and "tabAdvanced" also
		/// exist among the system settings tabs but lead to different views there.
		/// </summary>
		public void LogPageFormDeviceSettings(string tab)
		{
			switch (tab)
			{
				case "tabCapture":
					LogPageView(UserStatisticsPageViewNames.PAGE_VIEW_DEVICE_SETTINGS_CAPTURE, null);
					break;
				case "tabPicture":
					LogPageView(UserStatisticsPageViewNames.PAGE_VIEW_DEVICE_SETTINGS_PICTURE, null);
					break;
				case "tabAudio":
					LogPageView(UserStatisticsPageViewNames.PAGE_VIEW_DEVICE_SETTINGS_AUDIO, null);
					break;
				case "tabProfiles":
					LogPageView(UserStatisticsPageViewNames.PAGE_VIEW_DEVICE_SETTINGS_PROFILES, null);
					break;
				case "tabAdvanced":
					LogPageView(UserStatisticsPageViewNames.PAGE_VIEW_DEVICE_SETTINGS_ADVANCED, null);
					break;
				default:
					LogPageView(UserStatisticsPageViewNames.PAGE_VIEW_DEVICE_SETTINGS, null);	// default view name
					break;
			}
		}

		/// <summary>
		/// Only the Capture and Edit pages log a view. Other pages log nothing, and any exception
		/// from logging is swallowed.
		/// </summary>
		public void LogPageCaptureEdit(GameCapturePage page)
		{
			try
			{
				if (GameCapturePage.Capture == page)
					this.LogPageCapture();
				else if (GameCapturePage.Edit == page)
					this.LogPageEdit();
			}
			catch { }
		}

		/// <summary>
		/// Each handler is attached before its request, so a reply raised during the request call
		/// still reaches it. Each handler detaches itself on its first call.
		/// </summary>
		private void UpdateCodecLists()
		{
			Game.VideoCaptureApi.StreamingGetAvailableDecoders += Api_StreamingGetAvailableDecoders;
			Game.VideoCaptureApi.Streaming_GetAvailableDecoders(ES_VIDEO_CODEC_TYPE.H264);

			Game.VideoCaptureApi.StreamingGetAvailableEncoders += Api_StreamingGetAvailableEncoders;
			Game.VideoCaptureApi.Streaming_GetAvailableEncoders(ES_VIDEO_CODEC_TYPE.H264);
		}

		/// <summary>
		/// Takes the entry whose decoder mode equals the configured one and writes a readable label
		/// into _AppConfig.decoderMode. Only the CPU labels include the GPU brand. If several
		/// entries match, the label from the last one stays.
		/// </summary>
		private void Api_StreamingGetAvailableDecoders(List<ES_VIDEO_CODEC_DESCRIPTION> decoderList)
		{
			try
			{
				Game.VideoCaptureApi.StreamingGetAvailableDecoders -= Api_StreamingGetAvailableDecoders;

				foreach (ES_VIDEO_CODEC_DESCRIPTION entry in decoderList)
				{
					if (entry.mode.decoderMode == Game.Settings.StreamingVideoDecoderMode)
					{
						string gpuName = Utils.GetGPUBrand(entry.gpuName);
						// An unset GPU brand is reported as Utils.itemValueNone, giving "CPU "
						// followed by that value.
						if (gpuName == Utils.itemValueNotSet)
							gpuName = Utils.itemValueNone;

						switch (Game.Settings.StreamingVideoDecoderMode)
						{
							case ES_VIDEO_DECODER_MODE.CPU:
								_AppConfig.decoderMode = "CPU " + gpuName;
								break;
							case ES_VIDEO_DECODER_MODE.NVIDIA:
								_AppConfig.decoderMode = "NVIDIA";
								break;
							case ES_VIDEO_DECODER_MODE.INTEL:
								_AppConfig.decoderMode = "Intel";
								break;
							case ES_VIDEO_DECODER_MODE.AMD:
								_AppConfig.decoderMode = "AMD";
								break;
							case ES_VIDEO_DECODER_MODE.CPU_MULTITHREAD:
								_AppConfig.decoderMode = "CPU Multithread " + gpuName;
								break;
							case ES_VIDEO_DECODER_MODE.MICROSOFT:
								_AppConfig.decoderMode = "Microsoft";
								break;
						}
					}
				}
			}
			catch { } // We do not want an exception here to affect anything outside this statement
		}

		/// <summary>
		/// Mirrors the decoder handler for encoderMode. Here only the plain CPU label includes the
		/// GPU brand, and a brand equal to Utils.itemValueOther, rather than not-set, becomes none.
		/// </summary>
		private void Api_StreamingGetAvailableEncoders(List<ES_VIDEO_CODEC_DESCRIPTION> encoderList)
		{
			try
			{
				Game.VideoCaptureApi.StreamingGetAvailableEncoders -= Api_StreamingGetAvailableEncoders;

				foreach (ES_VIDEO_CODEC_DESCRIPTION entry in encoderList)
				{
					if (entry.mode.encoderMode == Game.Settings.StreamingVideoEncoderMode)
					{
						string gpuName = Utils.GetGPUBrand(entry.gpuName);
						if (gpuName == Utils.itemValueOther)
							gpuName = Utils.itemValueNone;

						switch (Game.Settings.StreamingVideoEncoderMode)
						{
							case VIDEO_CAPTURE_VID_ENC_MODE.CPU:
								_AppConfig.encoderMode = "CPU " + gpuName;
								break;
							case VIDEO_CAPTURE_VID_ENC_MODE.NVIDIA:
								_AppConfig.encoderMode = "NVIDIA";
								break;
							case VIDEO_CAPTURE_VID_ENC_MODE.QSV:
								_AppConfig.encoderMode = "Quicksync";
								break;
							case VIDEO_CAPTURE_VID_ENC_MODE.VCE:
								_AppConfig.encoderMode = "VCE";
								break;
							case VIDEO_CAPTURE_VID_ENC_MODE.AMD:
								_AppConfig.encoderMode = "AMD";
								break;
							case VIDEO_CAPTURE_VID_ENC_MODE.OSX:
								_AppConfig.encoderMode = "Mac OSX";
								break;
							case VIDEO_CAPTURE_VID_ENC_MODE.CPU_MULTITHREAD:
								_AppConfig.encoderMode = "CPU Multithread";
								break;
							case VIDEO_CAPTURE_VID_ENC_MODE.INTEL:
								_AppConfig.encoderMode = "INTEL";
								break;
						}
					}
				}
			}
			catch { } // We do not want an exception here to affect anything outside this statement
		}

		/// <summary>
		/// Called once per split. The running total feeds every later library metrics set.
		/// </summary>
		public void OnRecordingSplit()
		{
			s_numRecordingSplits++;
		}

		/// <summary>
		/// Sums the sizes of all files under the library folder and its subfolders, leaving out
		/// files directly in the timeshift folder. Returns -1 when the library folder is gone, a
		/// listed file vanished before being measured, or a folder fails IsDirectoryReadable. An
		/// exception stops the walk and returns the bytes counted so far.
		/// </summary>
		private long GetLibrarySizeInBytes()
		{
			long folderSize = 0;
			try
			{
				if (Directory.Exists(Game.Settings.LibraryDirectory))
				{
					string[] filenames = Directory.GetFiles(Game.Settings.LibraryDirectory, "*.*", SearchOption.AllDirectories);
					// check if directory is readable, else return
					string currentDirectory = "";
					string timeShiftFolderPath = System.IO.Path.Combine(Game.Settings.LibraryDirectory, GameCaptureGlobals.TIMESHIFT_FOLDERNAME);
					foreach (string filename in filenames)
					{
						// Readability is checked only when a file's folder differs from the
						// previous file's. Later files in that same folder count as readable.
						bool dirIsReadable = true;
						if (currentDirectory != Path.GetDirectoryName(filename))
						{
							currentDirectory = Path.GetDirectoryName(filename);
							DirectoryInfo dirInfo = new DirectoryInfo(currentDirectory);
							dirIsReadable = IsDirectoryReadable(dirInfo);
						}

						// Only files whose folder is exactly the timeshift folder are skipped;
						// files in its subfolders are still counted.
						if (currentDirectory != timeShiftFolderPath)
						{
							if (dirIsReadable)
							{
								if (File.Exists(filename))
								{
									FileInfo info = new FileInfo(filename);
									folderSize += info.Length;
								}
								else
								{
									Game.VideoCaptureApi.TraceLine(TraceLevel.Error, "Recording doesnt exist anymore in GetLibrarySize(): " + Game.Settings.LibraryDirectory);
									return -1;
								}
							}
							else
							{
								Game.VideoCaptureApi.TraceLine(TraceLevel.Error, "Could not read files from directory \"" + Game.Settings.LibraryDirectory + "/\", because no access rights.");
								return -1;
							}
						}
					}
				}
				else
				{
					Game.VideoCaptureApi.TraceLine(TraceLevel.Error, "Library Directory doesnt exist anymore: " + Game.Settings.LibraryDirectory);
					return -1;
				}
			}
			catch { }
			return folderSize;
		}

		/// <summary>
		/// Always returns a dictionary, holding whatever was added before any exception.
		/// LIBRARY_SIZE is added only when the size could be measured.
		/// </summary>
		private Dictionary<string, double> GetLibraryMetrics(bool isRecordingStop = false)
		{
			Dictionary<string, double> metrics = new Dictionary<string, double>();
			try
			{
				// has to be double
				metrics.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.RECORDING_SPLITS), s_numRecordingSplits);
				double libraryItemCount = Game.VideoCaptureApi.Library_GetTotalItemCount();
				if (isRecordingStop)
					libraryItemCount++;	// the recording/streaming session will be loaded to the library after recording/streaming stop
				metrics.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.NUMBER_RECORDINGS), libraryItemCount);

				long librarySizeInBytes = GetLibrarySizeInBytes();
				if (librarySizeInBytes != -1)
				{
					// Converts bytes to MiB with three decimals, so 1,572,864 bytes give 1.5 and
					// 1,000,000 give 0.954.
					double librarySize = librarySizeInBytes / 1048576.0;
					librarySize = System.Math.Round(librarySize, 3);
					metrics.Add(UserStatistics.ToString(UserStatistics.CUSTOM_PROPERTY.LIBRARY_SIZE), librarySize);
				}
			}
			catch { } // We do not want an exception here to affect anything outside this statement
			return metrics;
		}

		/// <summary>
		/// Builds one entry per device for which both the id and firmware queries succeed, with vid
		/// and pid as four uppercase hex digits (26 gives "001A"). The sorted list is stored as one
		/// string; with no devices the list is empty.
		/// </summary>
		private void StoreFirmwareVersion()
		{
			if (_UserStats == null)
				return;

			// First create a list with any firmware versions available
			List<string> lstItems = new List<string>();
			ushort vid = 0;
			ushort pid = 0;
			int deviceCount = Game.VideoCaptureApi.Device_GetCount();
			for (int i = 0; i < deviceCount; i++)
			{
				// Both buffers hold 256 characters, and their capacity is passed as the limit.
				StringBuilder commandString = new StringBuilder(256);
				bool resultVidPid = Game.VideoCaptureApi.Device_GetId(i, out vid, out pid, commandString, commandString.Capacity);

				StringBuilder firmwareString = new StringBuilder(256);
				bool resultFirmware = Game.VideoCaptureApi.Device_GetFirmwareVersion(i, firmwareString, firmwareString.Capacity);

				if (resultVidPid && resultFirmware)
				{
					string deviceIdentifier = string.Format(Properties.Resources.strDeviceFirmware, vid.ToString("X4"), pid.ToString("X4"));
					string firmware = firmwareString.ToString();
					lstItems.Add(deviceIdentifier + " " + firmware);
				}
			}

			// Do we have a list, so sort it
			string itemString = Utils.CreateSortedItemListString(ref lstItems);

			// And store it in the user statistics
			_UserStats.SetObvotoFirmwareString(itemString);
		}

		private void StorePictureSettingsChanged()
		{
			if (_UserStats == null)
				return;

			int hue;
			int presetValue;
			int brightness;
			int contrast;

			bool bSuccess;

			// If the picture settings of the current video input cannot be read, nothing is
			// stored.
			if ((bSuccess = Game.Settings.Device_GetPictureSettings(
					  Game.Settings.Device_VideoInput,
					  out hue,
					  out presetValue,
					  out brightness,
					  out contrast
					  ) == false))
			{
				return;
			}

			int hueDefault = 0;
			int presetValueDefault = 0;
			int brightnessDefault = 0;
			int contrastDefault = 0;
			Game.Settings.Device_GetDefaultPictureSettings(out hueDefault, out presetValueDefault, out brightnessDefault, out contrastDefault);        // default values by api

			// Each parameter is flagged as changed exactly when it differs from the API default.
			// For example, brightness 55 against a default of 50 gives true.
			_UserStats.SetPictureSettingChanged(USERSTATISTICS_PICTURE_PARAM.HUE, (hue == hueDefault) ? false : true);
			_UserStats.SetPictureSettingChanged(USERSTATISTICS_PICTURE_PARAM.PRESET_VALUE, (presetValue == presetValueDefault) ? false : true);
			_UserStats.SetPictureSettingChanged(USERSTATISTICS_PICTURE_PARAM.BRIGHTNESS, (brightness == brightnessDefault) ? false : true);
			_UserStats.SetPictureSettingChanged(USERSTATISTICS_PICTURE_PARAM.CONTRAST, (contrast == contrastDefault) ? false : true);
		}

		private void StoreAudioVideoEncoderProfileStrings()
		{
			if (_UserStats == null)
				return;

			// Takes the input enum's name, appends " (Default)" when it is the default device, and
			// then turns underscores into spaces.
			string currentDevice = Game.Settings.Device_Input.ToString();
			if (Game.Settings.Device_Input == Game.Settings.Device_GetDefaultInputDevice())
				currentDevice += " (Default)";
			currentDevice = currentDevice.Replace('_', ' ');	// needed for e.g. "USB_Game_Capture_HD+"

			string videoInputString = "";
			// HDMI and the deprecated HDMI-analog value both become "HDMI". A value not listed
			// leaves the string empty.
			if (Game.Settings.Device_VideoInput == VideoCapture_VideoInput.Component)
				videoInputString = "Component";
			else if (Game.Settings.Device_VideoInput == VideoCapture_VideoInput.Composite)
				videoInputString = "Composite";
			else if (Game.Settings.Device_VideoInput == VideoCapture_VideoInput.HDMI)
				videoInputString = "HDMI";
			else if (Game.Settings.Device_VideoInput == VideoCapture_VideoInput.HDMI_AnalogAudio_Deprecated)
				videoInputString = "HDMI";
			else if (Game.Settings.Device_VideoInput == VideoCapture_VideoInput.Scart)
				videoInputString = "Scart";
			else if (Game.Settings.Device_VideoInput == VideoCapture_VideoInput.SVideo)
				videoInputString = "SVideo";
			else if (Game.Settings.Device_VideoInput == VideoCapture_VideoInput.Invalid)
				videoInputString = Utils.itemValueNotSet;

			string encoderString = "";
			// Each encoder profile maps to a fixed label. An unlisted profile leaves the string
			// empty.
			if (Game.Settings.Device_VideoEncoderProfile == VideoCapture_VidEncProfile.Profile_1080)
				encoderString = "1080p30";
			else if (Game.Settings.Device_VideoEncoderProfile == VideoCapture_VidEncProfile.Profile_720)
				encoderString = "720p60";
			else if (Game.Settings.Device_VideoEncoderProfile == VideoCapture_VidEncProfile.Profile_480)
				encoderString = "480p60";
			else if (Game.Settings.Device_VideoEncoderProfile == VideoCapture_VidEncProfile.Profile_360)
				encoderString = "360p30";
			else if (Game.Settings.Device_VideoEncoderProfile == VideoCapture_VidEncProfile.Profile_240)
				encoderString = "240p30";
			else if (Game.Settings.Device_VideoEncoderProfile == VideoCapture_VidEncProfile.Profile_Invalid)
				encoderString = Utils.itemValueNotSet;


			// Get audio input used and the type
			string schemeString = "";       // stores detailed info, like "HDMI + Microphone (USB Headset)"
			string audioinputString = "";   // stores only info about general audio input type, like "HDMI"
			if (Game.Settings.Device_AudioInput == VideoCapture_AudioInput.Embedded_HDMI)
			{
				schemeString = "HDMI";
				audioinputString = "HDMI";
			}
			else if (Game.Settings.Device_AudioInput == VideoCapture_AudioInput.Embedded_Analog)
			{
				schemeString = "Analog";
				audioinputString = "Analog";
			}
			else if (Game.Settings.Device_AudioInput == VideoCapture_AudioInput.SoundCard)
			{
				// For sound-card audio, the device name is fetched through the dubbing-devices
				// event. The name is cleared and the request sent, then this thread polls every 10
				// ms for up to 500 ms until the handler fills it.
				schemeString = "DfS";
				s_theAudioInputName = "";
				UpdateAudioInputDeviceName();

				DateTime startTime = DateTime.Now;
				const int TIMEOUT_MS = 500;
				while (string.IsNullOrEmpty(s_theAudioInputName) && DateTime.Now.Subtract(startTime).TotalMilliseconds < TIMEOUT_MS)
				{
					System.Threading.Thread.Sleep(10);
				}
				// If the name is still empty after the timeout, itemValueOther is used, giving
				// "DfS : " followed by that value.
				if (string.IsNullOrEmpty(s_theAudioInputName))
					s_theAudioInputName = Utils.itemValueOther;

				audioinputString = "DfS" + " : " + s_theAudioInputName;
			}
			else
			{
				// Any other audio input leaves both strings at the not-set item value.
				schemeString = Utils.itemValueNotSet;
				audioinputString = Utils.itemValueNotSet;
			}

			StringBuilder codecString = new StringBuilder(256);
			Game.VideoCaptureApi.Device_GetName(Game.Settings.CurrentDeviceIndex, codecString, codecString.Capacity);
			string codecStr = codecString.ToString().Replace(GameCaptureGlobals.COMPANY_NAME_SHORT, "").Trim();

			_UserStats.SetObvotoAudioVideoEncodeProfileStrings(USERSTATISTICS_AUDIO_VIDEO_ENCODEPROFILE_PARAM.INPUT, currentDevice);
			_UserStats.SetObvotoAudioVideoEncodeProfileStrings(USERSTATISTICS_AUDIO_VIDEO_ENCODEPROFILE_PARAM.VIDEOINPUT, videoInputString);
			_UserStats.SetObvotoAudioVideoEncodeProfileStrings(USERSTATISTICS_AUDIO_VIDEO_ENCODEPROFILE_PARAM.SCHEME, schemeString);
			_UserStats.SetObvotoAudioVideoEncodeProfileStrings(USERSTATISTICS_AUDIO_VIDEO_ENCODEPROFILE_PARAM.AUDIOINPUT, audioinputString);
			_UserStats.SetObvotoAudioVideoEncodeProfileStrings(USERSTATISTICS_AUDIO_VIDEO_ENCODEPROFILE_PARAM.ENCODERPROFILE, encoderString);
		}

		/// <summary>
		/// Stores the factor without the scaling by 14 that GetSoftwareSettingsMetrics applies.
		/// </summary>
		private void StoreDeviceVideoBitrateFactor()
		{
			double bitRateFactor = Game.Settings.Device_VideoBitrateFactor;
			
			_UserStats.SetDeviceVideoBitrateFactor(bitRateFactor);
		}

		/// <summary>
		/// Clears the first-session flag in the user totals on each session stop that has a device
		/// selected.
		/// </summary>
		private void StoreGameCaptureFirstSession()
		{
			_UserStats.SetGameCaptureFirstSession(false);
		}

		// Helfer to get current sound dubbing capture device name
		private void UpdateAudioInputDeviceName()
		{
			// The handler is attached before the request, so a reply raised during
			// Dubbing_GetDevices still reaches it.
			Game.VideoCaptureApi.DubbingGetDevices += Api_DubbingGetDevices;
			Game.VideoCaptureApi.Dubbing_GetDevices();       // Get the current list of available devices for dubbing
		}

		/// <summary>
		/// Reads the audio inputs of the current device as a bit mask. When the read succeeds, it
		/// keeps only bit 4, stores deviceList and lets UpdateAudioInputs pick the name. An empty
		/// name then ends as itemValueOther, which also ends the polling loop in
		/// StoreAudioVideoEncoderProfileStrings.
		/// </summary>
		private void Api_DubbingGetDevices(List<VIDEO_CAPTURE_AUDIO_ENDPOINT> deviceList)
		{
			int currentAudioDevice = 0;
			bool ret = Game.VideoCaptureApi.Device_GetAvailableAudioInputs(Game.Settings.CurrentDeviceIndex, out currentAudioDevice);
			if (ret == true)
			{
				// Mask out the sound dubbing bit
				currentAudioDevice = currentAudioDevice & 4;

				// Save the current list of audio dubbing adapter that are enabled
				s_DubbingDevices = deviceList;      // deviceList is given by an event

				UpdateAudioInputs(currentAudioDevice);
			}

			if (string.IsNullOrEmpty(s_theAudioInputName))
				s_theAudioInputName = Utils.itemValueOther;
		}

		/// <summary>
		/// An Invalid input or a null id falls back to the current settings. Without bit 4 in the
		/// mask nothing changes. With it and a sound-card input, the device whose Id equals the
		/// selected id sets s_theAudioInputName, and the last match wins if several share that id.
		/// </summary>
		private void UpdateAudioInputs(int availableAudioInputs, VideoCapture_AudioInput selectedAudioInput = VideoCapture_AudioInput.Invalid, string selectedAudioInputId = null)
		{
			// If the currently selected audio input is set to invalid then use the current settings.
			if (selectedAudioInput == VideoCapture_AudioInput.Invalid)
			{
				selectedAudioInput = Game.Settings.Device_AudioInput;
			}
			if (selectedAudioInputId == null)
				selectedAudioInputId = Game.Settings.Device_AudioInputId;

			// if sound dubbing is not available, no need to go further
			if ((availableAudioInputs & 4) != 4)
			{
				return;
			}

			// Fill out the list of possible audio sound dubbing speakers
			foreach (VIDEO_CAPTURE_AUDIO_ENDPOINT device in s_DubbingDevices)       // s_DubbingDevices contains all available audio capture devices
			{
				if (VideoCapture_AudioInput.SoundCard == selectedAudioInput)        // selectedAudioInput is read from device
				{
					if (selectedAudioInputId == device.Id || selectedAudioInput != VideoCapture_AudioInput.SoundCard)        // selectedAudioInputId read from device
					{
						s_theAudioInputName = device.DeviceName;
					}
				}
			}
		}

		/// <summary>
		/// Form-closing handler that logs a page view for whichever page is current.
		/// </summary>
		public void Form_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			LogPageCaptureEdit(Game.Settings.Application_CurrentPage);
		}

		/// <summary>
		/// Routed-event handler that logs the current page the same way.
		/// </summary>
		public void PopUp_Unload(object sender, RoutedEventArgs e)
		{
			LogPageCaptureEdit(Game.Settings.Application_CurrentPage);
		}
	}
}
