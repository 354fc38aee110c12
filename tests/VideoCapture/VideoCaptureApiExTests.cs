/*
 * Drives the capture engine through VideoCaptureApiEx as the capture application does: device and
 * preview, recording, playback, flashback, library, export, streaming, audio tracks and protection
 * messages. Each test gets a fresh api, initialized with interface version 2 and tracing to a file
 * in its own temp folder, and released before that folder is deleted. Engine calls return before
 * their answer, so Wait subscribes to the answering event, makes the call and blocks until the
 * event fires. InitDevice and Record build on Wait for the steps most tests share, and recordings
 * are checked by opening them in the player and reading their duration.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Obvoto.VideoCapture;
using Xunit;

namespace GameCapture.Tests.VideoCapture
{
	/// <summary>
	/// The capture jobs as GameCapture drives them through VideoCaptureApiEx: the engine answers
	/// through the message callback, so each step waits for its event.
	/// </summary>
	public class VideoCaptureApiExTests : IDisposable
	{
		/// <summary>
		/// xUnit creates a new instance per test, so each test works in its own folder and with its
		/// own api.
		/// </summary>
		readonly string folder = Path.Combine(Path.GetTempPath(), "vcapi-" + Guid.NewGuid().ToString("N"));
		readonly VideoCaptureApiEx api = new VideoCaptureApiEx();

		public VideoCaptureApiExTests()
		{
			Directory.CreateDirectory(folder);
			// Version 2 is accepted here; Initialize_RefusesAnotherApiVersion checks that a
			// request for 1 fails.
			Assert.True(api.Initialize(2, Path.Combine(folder, "trace.log")));
		}

		public void Dispose()
		{
			// Released before deleting, as the folder holds the trace file given to Initialize and
			// everything the test recorded.
			api.Release();
			Directory.Delete(folder, true);
		}

		/// <summary>
		/// Subscribes before starting the call, so an answer raised during start itself is not
		/// missed. The handler stores the event's value and sets the flag; ten seconds without an
		/// answer fail the test. Handlers are never removed, so an earlier Wait's handler on the
		/// same event runs again on later answers, storing into a result nobody reads any more.
		/// </summary>
		static T Wait<T>(Action<Action<T>> subscribe, Action start)
		{
			T result = default(T);
			ManualResetEventSlim done = new ManualResetEventSlim();
			subscribe(value => { result = value; done.Set(); });
			start();
			Assert.True(done.Wait(10000), "no answer from the engine");
			return result;
		}

		void InitDevice()
		{
			bool previewStarted = false;
			// Subscribed before Device_Init so a PreviewStarted raised during initialization is
			// recorded; it must have arrived by the time the redraw has been answered.
			api.PreviewStarted += response => previewStarted = response.success;
			VideoCapture_DeviceInitSettings init = new VideoCapture_DeviceInitSettings { deviceIdx = 0, videoInput = VideoCapture_VideoInput.HDMI };
			VideoCapture_DeviceResponse initialized = Wait<VideoCapture_DeviceResponse>(h => api.DeviceInitialized += new VideoCaptureApiEx.DeviceResponse_Delegate(h), () => api.Device_Init(ref init));
			Assert.True(initialized.success);
			// The redraw answer is the point at which the preview is expected to be running.
			Wait<bool>(h => api.PreviewVideoWindowRedrawn += new Obvoto.BaseClasses.BoolDelegate(h), () => api.Preview_RedrawVideoWindow());
			Assert.True(previewStarted);
		}

		string Record(int milliseconds)
		{
			string file = Path.Combine(folder, "recording.avi");
			Assert.True(Wait<VIDEO_CAPTURE_PLAYBACK_STATE>(h => api.CaptureStarted += new VideoCaptureApiEx.PlayerStateResponse_Delegate(h), () => api.Capture_StartCapturing(file, true)).Success);
			Thread.Sleep(milliseconds);
			Assert.True(Wait<bool>(h => api.CaptureStopped += new Obvoto.BaseClasses.BoolDelegate(h), () => api.Capture_StopCapturing()));
			return file;
		}

		[Fact]
		public void CaptureJob_DevicePreviewRecordingSnapshotLibraryExport()
		{
			// Exactly one capture device must be present.
			Assert.Equal(1, api.Device_GetCount());
			// The builder's capacity of 256 is passed as the buffer size for the name.
			StringBuilder name = new StringBuilder(256);
			Assert.True(api.Device_GetName(0, name, name.Capacity));
			Assert.False(string.IsNullOrEmpty(name.ToString()));
			InitDevice();

			string recording = Record(700);
			VideoCapture_PlayerOpenResponseManaged opened = Wait<VideoCapture_PlayerOpenResponseManaged>(h => api.PlayerOpened += new VideoCaptureApiEx.PlayerOpenResponse_Delegate(h), () => api.Player_OpenFile(recording, "", IntPtr.Zero, 0, 0));
			Assert.True(opened.data.success);
			// Of the 700 ms asked for, at least 300 ms is required, leaving room for the time
			// capture takes to start and stop.
			Assert.True(opened.data.durationMs >= 300, "recorded " + opened.data.durationMs + " ms");

			// The snapshot arrives as a Bitmap through PreviewGetSnapshot; saving it to a
			// non-empty file shows the image is usable.
			Bitmap snapshot = Wait<Bitmap>(h => api.PreviewGetSnapshot += new Obvoto.BaseClasses.BitmapDelegate(h), () => api.Preview_GetSnapshot(false, false));
			string image = Path.Combine(folder, "snapshot.png");
			snapshot.Save(image);
			Assert.True(new FileInfo(image).Length > 0);

			Assert.True(api.Library_Initialize(Path.Combine(folder, "library")));
			VideoCapture_PropertyItem item = new VideoCapture_PropertyItem { baseFilename = recording, itemTitle = "First game", gameTitle = "Racing" };
			VideoCapture_PropertyItemManaged added = Wait<VideoCapture_PropertyItemManaged>(h => api.LibraryAddPropertyItem += new VideoCaptureApiEx.PropertyItem_Delegate(h), () => api.Library_AddPropertyItem(ref item));
			// Filters the recorded games by game title; only the item added above matches
			// "Racing".
			List<VideoCapture_PropertyItemManaged> items = Wait<List<VideoCapture_PropertyItemManaged>>(h => api.LibraryGetFilteredItems += new VideoCaptureApiEx.PropertyItemList_Delegate(h), () => api.Library_GetSelectedFilteredItems("/Obvoto_Gaming/Recorded_Games", "Racing", ""));
			Assert.Single(items);
			// The handle from the add answer identifies the same item in the filtered list, and
			// its library duration equals what the player measured.
			Assert.Equal(added.propertyItem.handle, items[0].propertyItem.handle);
			Assert.Equal((long)opened.data.durationMs, items[0].propertyItem.currentDurationMs);
			// Releasing and initializing again on the same folder shows the item was stored there,
			// not only held in memory.
			Assert.True(api.Library_Release() && api.Library_Initialize(Path.Combine(folder, "library")));
			Assert.Equal(1, api.Library_GetTotalItemCount());

			string export = Path.Combine(folder, "export.mp4");
			// A 480p transcode into MP4 of the library item's file; exportTracks gets a full array
			// of MAX_EXPORT_TRACKS default entries.
			VIDEO_CAPTURE_REMULTIPLEXER_CONFIG mux = new VIDEO_CAPTURE_REMULTIPLEXER_CONFIG
			{
				format = Api.VIDEO_CAPTURE_CONTAINER_FORMAT.VIDEO_CAPTURE_CONTAINER_FORMAT_MP4,
				transcodingProfile = Api.VIDEO_CAPTURE_VID_TRANS_PROFILE.VIDEO_CAPTURE_VID_TRANS_PROFILE_480P,
				inputFilename = items[0].propertyItem.baseFilename,
				outputFilename = export,
				overwrite = true,
				exportTracks = new VIDEO_CAPTURE_TRACK_EXPORT_ITEM[Api.MAX_EXPORT_TRACKS],
			};
			// The remultiplexer answers through MultiplexerStoppedSuccess; the exported file is
			// then opened to compare its duration with the recording's.
			IntPtr done = Wait<IntPtr>(h => api.MultiplexerStoppedSuccess += new Obvoto.BaseClasses.IntPtrDelegate(h), () => api.Mux_RemultiplexFile(ref mux));
			Assert.True(File.Exists(export));
			VideoCapture_PlayerOpenResponseManaged exported = Wait<VideoCapture_PlayerOpenResponseManaged>(h => api.PlayerOpened += new VideoCaptureApiEx.PlayerOpenResponse_Delegate(h), () => api.Player_OpenFile(export, "", IntPtr.Zero, 0, 0));
			Assert.Equal(opened.data.durationMs, exported.data.durationMs);
		}

		[Fact]
		public void FlashbackRecording_StartsAtTheTimeshiftPosition()
		{
			InitDevice();
			VideoCapture_TimeshiftSettings timeshift = new VideoCapture_TimeshiftSettings { wszTimeshiftFolder = Path.Combine(folder, "timeshift") };
			Assert.True(Wait<bool>(h => api.TimeshiftStart += new Obvoto.BaseClasses.BoolDelegate(h), () => api.Timeshift_Start(ref timeshift)));
			// Lets about 1.5 s build up in the timeshift buffer, more than the 1000 ms delay set
			// next.
			Thread.Sleep(1500);
			Assert.True(Wait<bool>(h => api.TimeshiftSetDelayMsec += new Obvoto.BaseClasses.BoolDelegate(h), () => api.Timeshift_SetDelayMsec(1000)));

			// With the delay at 1000 ms the recording is expected to begin that far behind live,
			// so even a 200 ms recording must hold at least 1000 ms.
			string recording = Record(200);
			VideoCapture_PlayerOpenResponseManaged opened = Wait<VideoCapture_PlayerOpenResponseManaged>(h => api.PlayerOpened += new VideoCaptureApiEx.PlayerOpenResponse_Delegate(h), () => api.Player_OpenFile(recording, "", IntPtr.Zero, 0, 0));
			Assert.True(opened.data.durationMs >= 1000, "recorded " + opened.data.durationMs + " ms");
		}

		[Fact]
		public void Initialize_RefusesAnotherApiVersion()
		{
			// A second api asking for version 1 while this test's api runs version 2 must be
			// refused; using disposes it afterwards.
			using (VideoCaptureApiEx other = new VideoCaptureApiEx())
				Assert.False(other.Initialize(1, Path.Combine(folder, "other.log")));
		}

		[Fact]
		public void WebcamEvents_ReachTheirSubscribers()
		{
			// The answer carries the unique id asked for, showing the format event reached this
			// subscriber.
			VIDEO_CAPTURE_OVERLAY_FORMAT_RESPONSE format = Wait<VIDEO_CAPTURE_OVERLAY_FORMAT_RESPONSE>(h => api.WebcamFormatChanged += new VideoCaptureApiEx.OverlayStartedResponse_Delegate(h), () => api.Webcam_GetFormat("simulated-webcam"));
			Assert.True(format.success);
			Assert.Equal("simulated-webcam", format.uniqueId);
		}

		[Fact]
		public void StreamDuringARecording_LeavesTheRecordingWhole()
		{
			InitDevice();
			int captureStarts = 0;
			bool captureStopped = false;
			// These counters are subscribed before any Wait handler, so they see every capture
			// start and stop in the test.
			api.CaptureStarted += state => captureStarts++;
			api.CaptureStopped += success => captureStopped = true;
			Assert.True(Wait<VIDEO_CAPTURE_PLAYBACK_STATE>(h => api.CaptureStarted += new VideoCaptureApiEx.PlayerStateResponse_Delegate(h), () => api.Capture_StartCapturing(Path.Combine(folder, "recording.avi"), true)).Success);
			Thread.Sleep(300);
			// A file URI of the test folder as server URL, so the stream's output lands there as
			// stream_* files.
			VideoCapture_StreamingSettings stream = new VideoCapture_StreamingSettings { serverUrl = new Uri(folder).AbsoluteUri };
			Assert.Equal(System.Net.HttpStatusCode.OK, Wait<System.Net.HttpStatusCode>(h => api.StreamingStarted += new Obvoto.BaseClasses.HttpStatusDelegate(h), () => api.Streaming_Start(ref stream)));
			Thread.Sleep(300);
			Assert.True(Wait<bool>(h => api.StreamingStopped += new Obvoto.BaseClasses.BoolDelegate(h), () => api.Streaming_Stop()));
			// Stopping the stream must not have raised CaptureStopped.
			Assert.False(captureStopped);
			Thread.Sleep(300);
			Assert.True(Wait<bool>(h => api.CaptureStopped += new Obvoto.BaseClasses.BoolDelegate(h), () => api.Capture_StopCapturing()));
			// One start in all: starting the stream did not restart the capture.
			Assert.Equal(1, captureStarts);

			VideoCapture_PlayerOpenResponseManaged opened = Wait<VideoCapture_PlayerOpenResponseManaged>(h => api.PlayerOpened += new VideoCaptureApiEx.PlayerOpenResponse_Delegate(h), () => api.Player_OpenFile(Path.Combine(folder, "recording.avi"), "", IntPtr.Zero, 0, 0));
			// The three 300 ms sleeps alone put about 900 ms between start and stop; at least 700
			// ms is required of the file.
			Assert.True(opened.data.durationMs >= 700, "recorded " + opened.data.durationMs + " ms");
			Assert.Single(Directory.GetFiles(folder, "stream_*"));
		}

		// Speeds are tenths of real time: 10 plays, 80 is fast forward (the control bar's and the edit page's calls).
		[Fact]
		public void PlayerSpeeds_FilePlaysAtRealTime_TimeshiftKeepsItsOwnSpeed()
		{
			InitDevice();
			// Record(2500) runs inside the start action, before Player_OpenFile, so the 2.5 s
			// recording is finished when it is opened.
			VideoCapture_PlayerOpenResponseManaged opened = Wait<VideoCapture_PlayerOpenResponseManaged>(h => api.PlayerOpened += new VideoCaptureApiEx.PlayerOpenResponse_Delegate(h), () => api.Player_OpenFile(Record(2500), "", IntPtr.Zero, 0, 0));
			// Player index 0 is the file player and -1 the timeshift player, as the events each
			// Wait subscribes to show.
			api.Player_SetSpeed(0, 10);
			Thread.Sleep(1000);
			VIDEO_CAPTURE_PLAYBACK_STATE played = Wait<VIDEO_CAPTURE_PLAYBACK_STATE>(h => api.FilePlayer.OnApi_PlayerGetPlaybackState += new VideoCaptureApiEx.PlayerStateResponse_Delegate(h), () => api.Player_GetPlaybackState(0, true));
			// One second at speed 10 should move about 1000 ms; the range 600 to 1600 allows for
			// timing.
			Assert.InRange(played.position, 600, 1600);

			VideoCapture_TimeshiftSettings timeshift = new VideoCapture_TimeshiftSettings { wszTimeshiftFolder = Path.Combine(folder, "timeshift") };
			Assert.True(Wait<bool>(h => api.TimeshiftStart += new Obvoto.BaseClasses.BoolDelegate(h), () => api.Timeshift_Start(ref timeshift)));
			Thread.Sleep(500);
			// The timeshift player answers through OnSpeedChanged with the speed now set.
			Assert.Equal(0, Wait<int>(h => api.TimeshiftPlayer.OnSpeedChanged += new Obvoto.BaseClasses.IntDelegate(h), () => api.Player_SetSpeed(-1, 0)));
			Thread.Sleep(500);
			VIDEO_CAPTURE_PLAYBACK_STATE paused = Wait<VIDEO_CAPTURE_PLAYBACK_STATE>(h => api.TimeshiftPlayer.OnApi_PlayerGetPlaybackState += new VideoCaptureApiEx.PlayerStateResponse_Delegate(h), () => api.Player_GetPlaybackState(-1, true));
			Assert.Equal(0, paused.playSpeed);
			// A paused timeshift player is no longer at the live point.
			Assert.False(paused.IsLive);
			Assert.Equal(80, Wait<int>(h => api.TimeshiftPlayer.OnSpeedChanged += new Obvoto.BaseClasses.IntDelegate(h), () => api.Player_SetSpeed(-1, 80)));
		}

		// The control bar stores the creation time as Unix milliseconds and the edit sidebar reads an item's tags as one list.
		[Fact]
		public void Library_GroupsAnItemUnderItsMonth_AndGivesAllItsTags()
		{
			Assert.True(api.Library_Initialize(Path.Combine(folder, "library")));
			// DateTimeToUnixEpoch's result is multiplied by 1000 to give milliseconds; this
			// creation time falls in the month group checked below.
			long created = Obvoto.BaseClasses.Common.DateTimeToUnixEpoch(new DateTime(2024, 5, 17, 12, 0, 0, DateTimeKind.Utc)) * 1000;
			VideoCapture_PropertyItem item = new VideoCapture_PropertyItem { baseFilename = "clip/Item", itemTitle = "Run", tags = "boss, speedrun", utcDateCreation = created, utcDateModification = created };
			Wait<VideoCapture_PropertyItemManaged>(h => api.LibraryAddPropertyItem += new VideoCaptureApiEx.PropertyItem_Delegate(h), () => api.Library_AddPropertyItem(ref item));
			System.Collections.Specialized.StringCollection months = Wait<System.Collections.Specialized.StringCollection>(h => api.LibraryGetGroups += new Obvoto.BaseClasses.StringCollectionDelegate(h), () => api.Library_GetGroups("/Obvoto_Gaming/Date_Created"));
			Assert.Equal(new[] { "2024-05" }, months.Cast<string>());
			// Tags stored as "boss, speedrun" are read back joined by a bare comma.
			Assert.Equal("boss,speedrun", api.Library_GetPropertyItemValue(ref item, "/Obvoto_Gaming/Recorded_Tags"));
		}

		// The capture sidebar finds the sound capture's device by GameCaptureGlobals.EVAD_NAME and sends each gain change to the running track.
		[Fact]
		public void MixingTracks_SoundCaptureDeviceListed_RunningTrackTakesANewGain()
		{
			InitDevice();
			List<VIDEO_CAPTURE_AUDIO_ENDPOINT> devices = Wait<List<VIDEO_CAPTURE_AUDIO_ENDPOINT>>(h => api.DubbingGetDevices += new VideoCaptureApiEx.DubbingGetDevices_Delegate(h), () => api.Dubbing_GetDevices());
			// Single requires exactly one endpoint whose name contains EVAD_NAME, compared in
			// lower case.
			VIDEO_CAPTURE_AUDIO_ENDPOINT evad = devices.Single(d => d.DeviceName.ToLower().IndexOf(global::GameCapture.GameCaptureGlobals.EVAD_NAME.ToLower()) >= 0);
			VIDEO_CAPTURE_AUDIOTRACK_SETTINGS track = new VIDEO_CAPTURE_AUDIOTRACK_SETTINGS { TrackId = Api.VIDEO_CAPTURE_MIXER_TRACK.VIRTUAL_AUDIO, EndpointId = evad.Id, InputGainDb = 0 };
			// true starts the track at 0 dB; the second call, with false and 6 dB, changes the
			// running track, and its answer also comes through DubbingStarted.
			Assert.True(Wait<VIDEO_CAPTURE_DUBBING_RESPONSE>(h => api.DubbingStarted += new VideoCaptureApiEx.DubbingResponse_Delegate(h), () => api.Dubbing_Config(ref track, true)).Success);
			track.InputGainDb = 6;
			Assert.True(Wait<VIDEO_CAPTURE_DUBBING_RESPONSE>(h => api.DubbingStarted += new VideoCaptureApiEx.DubbingResponse_Delegate(h), () => api.Dubbing_Config(ref track, false)).Success);
		}

		// The edit page's calls on a recording folder: open, save the clip list where the export history reads it, a still of the open file, a clip exported to a new folder.
		[Fact]
		public void RecordingFolder_OpenSaveStillAndClipExport_AsTheEditPageCallsThem()
		{
			global::GameCapture.SettingsContainer paths = new global::GameCapture.SettingsContainer();
			string clipFolder = Directory.CreateDirectory(Path.Combine(folder, "clip")).FullName;
			InitDevice();
			// Moved to the transport-stream file name the settings give for a clip folder, the
			// path the player opens next.
			File.Move(Record(700), paths.Clip_GetFilePath_TS(clipFolder));

			VideoCapture_PlayerOpenResponseManaged opened = Wait<VideoCapture_PlayerOpenResponseManaged>(h => api.PlayerOpened += new VideoCaptureApiEx.PlayerOpenResponse_Delegate(h), () => api.Player_OpenFile(paths.Clip_GetFilePath_TS(clipFolder), "", IntPtr.Zero, 0, 0));
			// A newly opened file has one clip ending where the recording ends.
			Assert.Equal(opened.data.durationMs, opened.clipList.Single().stopTimeMs);
			Assert.True(Wait<bool>(h => api.FilePlayer.OnApi_PlayerSaveClipList += new Obvoto.BaseClasses.BoolDelegate(h), () => api.Player_SaveClipList()));
			// The saved clip list is JSON at the path the settings give for clips and deserializes
			// to a ClipExportInfo with at least one clip.
			Assert.NotEmpty(Newtonsoft.Json.JsonConvert.DeserializeObject<global::GameCapture.GameCaptureUI.ClipExportInfo>(File.ReadAllText(paths.Clip_GetFilePath_Clips(clipFolder))).Clip);

			// An empty SourceFile takes the still from the file open in the player, 100 ms in, 90
			// pixels high.
			VIDEO_CAPTURE_PLAYER_STORE_IMAGE still = new VIDEO_CAPTURE_PLAYER_STORE_IMAGE { SourceFile = "", DestinationFile = paths.Clip_GetFilePath_Thumbnail(clipFolder), RequestedPositionMs = 100, ImageHeight = 90 };
			Assert.True(Wait<bool>(h => api.FilePlayer.OnApi_PlayerStoreImageToFile += new Obvoto.BaseClasses.BoolDelegate(h), () => api.Player_StoreImageToFile(ref still)));
			Assert.Equal(90, Image.FromFile(still.DestinationFile).Height);

			// NextAvailablePathName gives the folder the clip is exported to; the export must
			// create the TS file there.
			string newFolder = Obvoto.BaseClasses.Common.NextAvailablePathName(clipFolder, true, folder);
			Wait<VideoCapture_PropertyItemManaged>(h => api.PlayerClipExported += new VideoCaptureApiEx.PropertyItem_Delegate(h), () => api.Player_ExportClipToLibrary(1, clipFolder, newFolder));
			Assert.True(File.Exists(paths.Clip_GetFilePath_TS(newFolder)));
		}

		[Fact]
		public void SoundCaptureInput_IsATrackOfItsOwnBesideVirtualAudio()
		{
			// as the capture sidebar starts and stops virtual audio in Game or Headset mode
			string endpoint = Wait<List<VIDEO_CAPTURE_AUDIO_ENDPOINT>>(h => api.DubbingGetDevices += new VideoCaptureApiEx.DubbingGetDevices_Delegate(h), () => api.Dubbing_GetDevices())[0].Id;
			// Both tracks start on the same endpoint at once and are then stopped one by one, so
			// they are separate tracks.
			foreach (Api.VIDEO_CAPTURE_MIXER_TRACK track in new[] { Api.VIDEO_CAPTURE_MIXER_TRACK.VIRTUAL_AUDIO, Api.VIDEO_CAPTURE_MIXER_TRACK.SOUND_CAPTURE_INPUT })
			{
				VIDEO_CAPTURE_AUDIOTRACK_SETTINGS settings = new VIDEO_CAPTURE_AUDIOTRACK_SETTINGS { TrackId = track, EndpointId = endpoint };
				Assert.True(Wait<VIDEO_CAPTURE_DUBBING_RESPONSE>(h => api.DubbingStarted += new VideoCaptureApiEx.DubbingResponse_Delegate(h), () => api.Dubbing_Config(ref settings, true)).Success);
			}
			Assert.True(Wait<VIDEO_CAPTURE_DUBBING_RESPONSE>(h => api.DubbingStopped += new VideoCaptureApiEx.DubbingResponse_Delegate(h), () => api.Dubbing_Stop(Api.VIDEO_CAPTURE_MIXER_TRACK.VIRTUAL_AUDIO)).Success);
			Assert.True(Wait<VIDEO_CAPTURE_DUBBING_RESPONSE>(h => api.DubbingStopped += new VideoCaptureApiEx.DubbingResponse_Delegate(h), () => api.Dubbing_Stop(Api.VIDEO_CAPTURE_MIXER_TRACK.SOUND_CAPTURE_INPUT)).Success);
		}

		[Fact]
		public void ProtectionMessages_RaiseTheirEvents()
		{
			List<string> raised = new List<string>();
			api.ProtectionActivatedEvent += (success, monitor) => raised.Add("on " + success + " " + monitor);
			api.ProtectionDeactivatedEvent += (success, monitor) => raised.Add("off " + success + " " + monitor);
			api.ProtectionStatusChanged += status => raised.Add("status " + status);
			MethodInfo engineMessage = typeof(VideoCaptureApiEx).GetMethod("MessageCallback", BindingFlags.Instance | BindingFlags.NonPublic);
			// An 8-byte answer: 1 at offset 0 and 7 at offset 4, which the events report as
			// success True and monitor 7.
			IntPtr answer = Marshal.AllocHGlobal(8);
			Marshal.WriteInt32(answer, 1);
			Marshal.WriteInt32(answer, 4, 7);
			// MessageCallback is called directly, so no engine is involved; the list is checked
			// right after, so each event must be raised before the call returns.
			engineMessage.Invoke(api, new object[] { VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_PLAYER_ACTIVATE_HDCP, answer, 8, IntPtr.Zero });
			engineMessage.Invoke(api, new object[] { VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_PLAYER_DEACTIVATE_HDCP, answer, 8, IntPtr.Zero });
			// The status message carries its value, 2, in the pointer argument itself rather than
			// in a buffer.
			engineMessage.Invoke(api, new object[] { VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_PLAYER_HDCP_STATUS_CHANGED, new IntPtr(2), 4, IntPtr.Zero });
			// Freed only after both messages that read it have been handled.
			Marshal.FreeHGlobal(answer);
			Assert.Equal(new[] { "on True 7", "off True 7", "status 2" }, raised);
		}
	}
}
