// Part of the capture-engine stand-in: the file player (reads the recordings back, posting its playback
// state while it plays; clip lists, thumbnails, still images, clip export) and the export (remux) queue.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Web.Script.Serialization;

namespace Obvoto.VideoCapture
{
	public static partial class NativeVideoCaptureApi
	{
		const int FilePlayerId = 0;
		static AviReader player;
		static string playerFile;
		static ulong playerPositionMs;
		static int playerSpeed;
		static bool playerMuted;
		static IntPtr playerWindow;
		static List<VideoCapture_Clip> clips = new List<VideoCapture_Clip>();
		static Timer playerClock;

		#region Player

		/// <summary>
		/// A file of a recording folder under the name the program gives it (its SettingsContainer's
		/// Clip_GetFilePath_*: a GameCaptureGlobals file name and extension, read from the program).
		/// </summary>
		static string ProgramFile(string folder, string nameField, string extensionField)
		{
			Type globals = Type.GetType("GameCapture.GameCaptureGlobals, GameCapture", false);
			Func<string, string> value = field => globals?.GetField(field)?.GetValue(null) as string ?? "";
			return Path.Combine(folder, value(nameField) + value(extensionField));
		}

		/// <summary>The clip list is kept beside the recording, as the object the export history reads.</summary>
		static string ClipListFile(string recording) => ProgramFile(Path.GetDirectoryName(recording), "CAPTURE_CLIPS_FILENAME", "EXTENSION_JSON");

		/// <summary>The saved clip list, or one clip over the whole recording.</summary>
		static List<VideoCapture_Clip> LoadClips(string recording, ulong durationMs)
		{
			string file = ClipListFile(recording);
			return File.Exists(file) ? new JavaScriptSerializer().Deserialize<Dictionary<string, List<VideoCapture_Clip>>>(File.ReadAllText(file))["clips"] : WholeRecording(durationMs);
		}

		static List<VideoCapture_Clip> WholeRecording(ulong durationMs)
		{
			return new List<VideoCapture_Clip> { new VideoCapture_Clip { clipId = 1, startTimeMs = 0, stopTimeMs = durationMs, originalStartTimeMs = 0, originalStopTimeMs = durationMs } };
		}

		/// <summary>Posts a struct together with the arrays its pointers refer to; the blocks live until the callback returns.</summary>
		static void PostWithArrays<T>(VideoCapture_Message message, Func<Func<Array, Type, IntPtr>, T> build) where T : struct
		{
			Dispatch(() =>
			{
				var blocks = new List<IntPtr>();
				Func<Array, Type, IntPtr> alloc = (items, type) =>
				{
					int itemSize = Marshal.SizeOf(type);
					IntPtr array = Marshal.AllocHGlobal(Math.Max(1, itemSize * items.Length));
					blocks.Add(array);
					for (int i = 0; i < items.Length; i++)
						Marshal.StructureToPtr(items.GetValue(i), new IntPtr(array.ToInt64() + i * itemSize), false);
					return items.Length == 0 ? IntPtr.Zero : array;
				};
				T payload = build(alloc);
				int size = Marshal.SizeOf(typeof(T));
				IntPtr block = Marshal.AllocHGlobal(size);
				blocks.Add(block);
				try
				{
					Marshal.StructureToPtr(payload, block, false);
					Deliver(message, block, size);
				}
				finally
				{
					blocks.ForEach(Marshal.FreeHGlobal);
				}
			});
		}

		static VideoCapture_ClipList ClipList(Func<Array, Type, IntPtr> alloc, List<VideoCapture_Clip> list)
		{
			return new VideoCapture_ClipList { count = list.Count, clipList = alloc(list.ToArray(), typeof(VideoCapture_Clip)) };
		}

		public static void Player_OpenFile(string filename, string audioDeviceIdOutput, IntPtr window, double horizontalCroppingPercent, double verticalCroppingPercent)
		{
			AviReader reader = null;
			try
			{
				reader = new AviReader(filename);
			}
			catch (Exception e)
			{
				TraceLine(TraceLevel.Error, "Player_OpenFile: " + e.Message);
			}
			lock (sync)
			{
				player = reader;
				playerFile = reader == null ? null : filename;
				playerWindow = window;
				playerPositionMs = 0;
				playerSpeed = 0;
				clips = reader == null ? new List<VideoCapture_Clip>() : LoadClips(filename, reader.DurationMs);
			}
			List<VideoCapture_Clip> opened = clips.ToList();
			ulong duration = reader?.DurationMs ?? 0;
			ulong[] gops = Enumerable.Range(0, (int)(duration / 1000) + (reader == null ? 0 : 1)).Select(s => (ulong)s * 1000).ToArray();
			long fileSize = reader == null ? 0 : new FileInfo(filename).Length;
			PostWithArrays(VideoCapture_Message.PlayerOpened, alloc => new VideoCapture_PlayerOpenResponse
			{
				success = reader != null,
				filename = Path.GetFileName(filename),
				fileSize = (ulong)fileSize,
				durationMs = duration,
				aspectRatioX = reader == null ? 0 : 16,
				aspectRatioY = reader == null ? 0 : 16 * reader.Height / Math.Max(1, reader.Width),
				gopStartPositionsMs = alloc(gops.Select(g => (long)g).ToArray(), typeof(long)),
				numGopStartPositions = (uint)gops.Length,
				clipList = ClipList(alloc, opened),
			});
		}

		public static void Player_CloseFile()
		{
			bool was;
			lock (sync)
			{
				was = player != null;
				playerClock?.Dispose();
				playerClock = null;
				player = null;
				playerFile = null;
			}
			PostBool(VideoCapture_Message.PlayerClosed, was);
		}

		/// <summary>
		/// Speed 0 pauses; any other speed plays at that many tenths of real time (10 is normal play)
		/// until the end of the file. Player id -1 is the timeshift, which keeps a speed of its own.
		/// </summary>
		public static void Player_SetSpeed(int playerId, int speed)
		{
			int answer;
			lock (sync)
			{
				if (playerId < 0)
					answer = timeshiftSpeed = timeshift == null ? 0 : speed;
				else
				{
					playerSpeed = player == null ? 0 : speed;
					playerClock?.Dispose();
					playerClock = playerSpeed == 0 ? null : new Timer(_ => AdvancePlayer(), null, 100, 100);
					answer = playerSpeed;
				}
			}
			Post(VideoCapture_Message.PlayerSpeedChanged, new VIDEO_CAPTURE_PLAYER_INT_RESPONSE { PlayerId = playerId, Value = answer });
		}

		/// <summary>Each step posts the file player's playback state, which the edit page's timeline follows.</summary>
		static void AdvancePlayer()
		{
			bool end = false;
			VIDEO_CAPTURE_PLAYBACK_STATE state;
			lock (sync)
			{
				if (player == null || playerSpeed == 0)
					return;
				long next = (long)playerPositionMs + 100L * playerSpeed / 10;
				playerPositionMs = (ulong)Math.Max(0, Math.Min((long)player.DurationMs, next));
				if (next >= (long)player.DurationMs || next <= 0)
				{
					end = true;
					playerSpeed = 0;
					playerClock?.Dispose();
					playerClock = null;
				}
				state = FilePlayerState(FilePlayerId);
			}
			Post(VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_PLAYER_GET_PLAYBACK_STATE, state);
			if (end)
				Post(VideoCapture_Message.PlayerEndOfFile, new VIDEO_CAPTURE_PLAYER_INT_RESPONSE { PlayerId = FilePlayerId, Value = 0 });
		}

		public static void Player_SetPosition(ulong positionMs)
		{
			bool ok;
			lock (sync)
			{
				ok = player != null;
				if (ok)
					playerPositionMs = Math.Min(positionMs, player.DurationMs);
			}
			PostBool(VideoCapture_Message.PlayerPositionSet, ok);
		}

		public static void Player_GetPlaybackState(int playerId, bool updateImmediately)
		{
			VIDEO_CAPTURE_PLAYBACK_STATE state;
			lock (sync)
			{
				if (playerId < 0)
				{
					long buffered = timeshift == null ? 0 : (long)(timeshift.Count * 1000 / inputFormat.frameRate);
					state = new VIDEO_CAPTURE_PLAYBACK_STATE { Success = timeshift != null, PlayerId = playerId, IsLive = timeshiftDelayMs == 0, SizeMsec = buffered, PosMsec = Math.Max(0, buffered - timeshiftDelayMs), Speed = timeshiftSpeed };
				}
				else
					state = FilePlayerState(playerId);
			}
			Post(VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_PLAYER_GET_PLAYBACK_STATE, state);
		}

		static VIDEO_CAPTURE_PLAYBACK_STATE FilePlayerState(int playerId)
		{
			lock (sync)
				return new VIDEO_CAPTURE_PLAYBACK_STATE { Success = player != null, PlayerId = playerId, IsLive = false, SizeBytes = playerFile == null ? 0 : new FileInfo(playerFile).Length, SizeMsec = (long)(player?.DurationMs ?? 0), PosMsec = (long)playerPositionMs, Speed = playerSpeed };
		}

		static Bitmap PlayerFrame(ulong positionMs)
		{
			lock (sync)
				return player?.Frame(player.FrameAt(positionMs));
		}

		public static void Player_GetSnapshot(bool withOverlays)
		{
			PostBitmap(VideoCapture_Message.PlayerGetSnapshot, PlayerFrame(playerPositionMs));
		}

		public static void Player_GetThumbnail(ulong positionMs, int thumbnailHeight, bool highPriority)
		{
			Stopwatch watch = Stopwatch.StartNew();
			Bitmap thumbnail = null;
			using (Bitmap frame = PlayerFrame(positionMs))
				if (frame != null)
					thumbnail = new Bitmap(frame, Math.Max(1, frame.Width * thumbnailHeight / frame.Height), Math.Max(1, thumbnailHeight));
			ulong original = player == null ? 0 : (ulong)(player.FrameAt(positionMs) * 1000 / player.Fps);
			var response = new VideoCapture_PlayerGetThumbnailResponse { bitmap = thumbnail == null ? IntPtr.Zero : thumbnail.GetHbitmap(), requestedPositionMs = positionMs, originalPositionMs = original, processingTimeMs = (uint)watch.ElapsedMilliseconds };
			thumbnail?.Dispose();
			Post(VideoCapture_Message.PlayerGetThumbnail, response);
		}

		/// <summary>Writes the frame at the requested position of the source file (none: the open file), scaled to the image height.</summary>
		public static void Player_StoreImageToFile(ref VIDEO_CAPTURE_PLAYER_STORE_IMAGE settings)
		{
			bool ok = false;
			try
			{
				AviReader reader;
				lock (sync)
					reader = string.IsNullOrEmpty(settings.SourceFile) ? player : new AviReader(settings.SourceFile);
				using (Bitmap frame = reader.Frame(reader.FrameAt((ulong)Math.Max(0, settings.RequestedPositionMs))))
				{
					int height = settings.ImageHeight > 0 ? settings.ImageHeight : frame.Height;
					using (Bitmap image = new Bitmap(frame, Math.Max(1, frame.Width * height / frame.Height), height))
						image.Save(settings.DestinationFile, ImageFormatFor(settings.DestinationFile));
				}
				ok = true;
			}
			catch (Exception e)
			{
				TraceLine(TraceLevel.Error, "Player_StoreImageToFile: " + e.Message);
			}
			PostBool(VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_PLAYER_STORE_IMAGE_TO_FILE, ok);
		}

		static ImageFormat ImageFormatFor(string file)
		{
			switch (Path.GetExtension(file).ToLowerInvariant())
			{
				case ".jpg":
				case ".jpeg":
					return ImageFormat.Jpeg;
				case ".bmp":
					return ImageFormat.Bmp;
				default:
					return ImageFormat.Png;
			}
		}

		public static void Player_SetClipList(ref VideoCapture_ClipList list)
		{
			var read = new List<VideoCapture_Clip>();
			int clipSize = Marshal.SizeOf(typeof(VideoCapture_Clip));
			for (int i = 0; i < list.count; i++)
				read.Add((VideoCapture_Clip)Marshal.PtrToStructure(new IntPtr(list.clipList.ToInt64() + i * clipSize), typeof(VideoCapture_Clip)));
			lock (sync)
				clips = read;
			PostBool(VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_PLAYER_SET_CLIPLIST, player != null);
		}

		/// <summary>The clip list is kept beside the recording.</summary>
		public static void Player_SaveClipList()
		{
			bool ok = false;
			if (playerFile != null)
			{
				File.WriteAllText(ClipListFile(playerFile), new JavaScriptSerializer().Serialize(new Dictionary<string, List<VideoCapture_Clip>> { { "clips", clips } }));
				ok = true;
			}
			PostBool(VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_PLAYER_SAVE_CLIPLIST, ok);
		}

		/// <summary>Back to one clip over the whole recording.</summary>
		public static void Player_ResetClipList()
		{
			List<VideoCapture_Clip> reset;
			lock (sync)
			{
				clips = player == null ? new List<VideoCapture_Clip>() : WholeRecording(player.DurationMs);
				reset = clips.ToList();
			}
			PostWithArrays(VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_PLAYER_RESET_CLIPLIST, alloc => ClipList(alloc, reset));
		}

		/// <summary>Writes the frames of the clip of the source folder's recording to a recording in the new folder and answers with the new library item.</summary>
		public static void Player_ExportClipToLibrary(int clipId, string sourcePath, string destPath)
		{
			VideoCapture_PropertyItem item = new VideoCapture_PropertyItem();
			try
			{
				AviReader reader = new AviReader(ProgramFile(sourcePath, "CAPTURE_RECORDING_FILENAME", "EXTENSION_TS"));
				string recording = ProgramFile(Directory.CreateDirectory(destPath).FullName, "CAPTURE_RECORDING_FILENAME", "EXTENSION_TS");
				VideoCapture_Clip clip = clips.FirstOrDefault(c => c.clipId == clipId);
				if (clip.clipId != clipId)
					clip = new VideoCapture_Clip { clipId = clipId, startTimeMs = 0, stopTimeMs = reader.DurationMs };
				int first = reader.FrameAt(clip.startTimeMs), last = reader.FrameAt(clip.stopTimeMs);
				using (AviWriter writer = new AviWriter(recording, reader.Width, reader.Height, reader.Fps))
					for (int f = first; f <= last; f++)
						writer.AddJpeg(reader.Jpeg(f));
				item = NewLibraryItem(recording, sourcePath);
			}
			catch (Exception e)
			{
				TraceLine(TraceLevel.Error, "Player_ExportClipToLibrary: " + e.Message);
			}
			Post(VideoCapture_Message.VIDEO_CAPTURE_MESSAGE_PLAYER_EXPORT_CLIP_TO_LIBRARY, item);
		}

		public static void Player_UpdateVideoWindow(IntPtr window)
		{
			playerWindow = window;
			PostBool(VideoCapture_Message.PlayerVideoWindowUpdated, true);
		}

		public static void Player_RedrawVideoWindow()
		{
			PostBool(VideoCapture_Message.PlayerVideoWindowRedrawn, player != null);
		}

		public static void Player_DisplayModeChanged()
		{
			PostBool(VideoCapture_Message.PlayerDisplayModeChanged, true);
		}

		public static void Player_MuteSound(bool mute)
		{
			playerMuted = mute;
			Post(VideoCapture_Message.PlayerMuteSound, new VideoCapture_PlayerMuteSoundResponse { PlayerId = FilePlayerId, muted = mute });
		}

		public static void Player_ShowAudioRendererProperties()
		{
		}

		public static void Player_ShowVideoRendererProperties()
		{
		}

		#endregion

		#region Export (remux)

		sealed class MuxJob
		{
			public VIDEO_CAPTURE_REMULTIPLEXER_CONFIG Config;
			public volatile bool Abort;
		}

		static readonly List<MuxJob> muxQueue = new List<MuxJob>();
		static int maxExports = 1, runningExports;

		public static void SetMaxNumberOfExports(int max)
		{
			maxExports = Math.Max(1, max);
		}

		public static void Mux_RemultiplexFile(ref VIDEO_CAPTURE_REMULTIPLEXER_CONFIG config)
		{
			MuxJob job = new MuxJob { Config = config };
			lock (muxQueue)
				muxQueue.Add(job);
			PostPath(VideoCapture_Message.MultiplexerQueued, config.outputFilename);
			StartExports();
		}

		static void StartExports()
		{
			lock (muxQueue)
			{
				while (runningExports < maxExports)
				{
					MuxJob job = muxQueue.FirstOrDefault();
					if (job == null)
						return;
					muxQueue.Remove(job);
					runningExports++;
					new Thread(() => RunExport(job)) { IsBackground = true, Name = "Export" }.Start();
				}
			}
		}

		static readonly List<MuxJob> runningJobs = new List<MuxJob>();

		/// <summary>Writes the input's frames to the output, cropped and scaled to the transcoding profile.</summary>
		static void RunExport(MuxJob job)
		{
			VIDEO_CAPTURE_REMULTIPLEXER_CONFIG config = job.Config;
			VideoCapture_Message result = VideoCapture_Message.MultiplexerStoppedSuccess;
			lock (runningJobs)
				runningJobs.Add(job);
			PostPath(VideoCapture_Message.MultiplexerStarted, config.outputFilename);
			try
			{
				if (!config.overwrite && File.Exists(config.outputFilename))
					throw new IOException("output exists: " + config.outputFilename);
				AviReader reader = new AviReader(config.inputFilename);
				int cropW = (int)(reader.Width * (1 - 2 * config.horizontalCroppingPercent / 100)), cropH = (int)(reader.Height * (1 - 2 * config.verticalCroppingPercent / 100));
				int height = ProfileHeight(config.transcodingProfile) ?? cropH;
				int width = Math.Max(2, cropW * height / Math.Max(1, cropH));
				Rectangle source = new Rectangle((reader.Width - cropW) / 2, (reader.Height - cropH) / 2, cropW, cropH);
				using (AviWriter writer = new AviWriter(config.outputFilename, width, height, reader.Fps))
				{
					for (int f = 0; f < reader.FrameCount && !job.Abort; f++)
					{
						if (source.Size == new Size(reader.Width, reader.Height) && height == reader.Height)
							writer.AddJpeg(reader.Jpeg(f));
						else
							using (Bitmap frame = reader.Frame(f))
							using (Bitmap scaled = new Bitmap(width, height))
							{
								using (Graphics g = Graphics.FromImage(scaled))
									g.DrawImage(frame, new Rectangle(0, 0, width, height), source, GraphicsUnit.Pixel);
								writer.AddFrame(scaled);
							}
						if (f % 10 == 0)
							Post(VideoCapture_Message.MultiplexerProgressUpdate, new VideoCapture_MuxProgressResponse { percent = 100 * f / reader.FrameCount });
					}
				}
				if (job.Abort)
				{
					File.Delete(config.outputFilename);
					result = VideoCapture_Message.MultiplexerStoppedAbort;
				}
				else
					Post(VideoCapture_Message.MultiplexerProgressUpdate, new VideoCapture_MuxProgressResponse { percent = 100 });
			}
			catch (Exception e)
			{
				TraceLine(TraceLevel.Error, "Export " + config.outputFilename + ": " + e.Message);
				result = e is IOException && e.Message.Contains("space") ? VideoCapture_Message.MultiplexerStoppedErrorDiskSpace : VideoCapture_Message.MultiplexerStoppedError;
			}
			lock (runningJobs)
				runningJobs.Remove(job);
			PostPath(result, config.outputFilename);
			lock (muxQueue)
				runningExports--;
			StartExports();
		}

		static int? ProfileHeight(Api.VIDEO_CAPTURE_VID_TRANS_PROFILE profile)
		{
			switch (profile)
			{
				case Api.VIDEO_CAPTURE_VID_TRANS_PROFILE.VIDEO_CAPTURE_VID_TRANS_PROFILE_MOBILE:
					return 360;
				case Api.VIDEO_CAPTURE_VID_TRANS_PROFILE.VIDEO_CAPTURE_VID_TRANS_PROFILE_480P:
				case Api.VIDEO_CAPTURE_VID_TRANS_PROFILE.VIDEO_CAPTURE_VID_TRANS_PROFILE_TABLET:
					return 480;
				case Api.VIDEO_CAPTURE_VID_TRANS_PROFILE.VIDEO_CAPTURE_VID_TRANS_PROFILE_720P:
				case Api.VIDEO_CAPTURE_VID_TRANS_PROFILE.VIDEO_CAPTURE_VID_TRANS_PROFILE_STREAMING:
				case Api.VIDEO_CAPTURE_VID_TRANS_PROFILE.VIDEO_CAPTURE_VID_TRANS_PROFILE_TWITTER:
					return 720;
				case Api.VIDEO_CAPTURE_VID_TRANS_PROFILE.VIDEO_CAPTURE_VID_TRANS_PROFILE_1080P:
					return 1080;
				default:
					return null;
			}
		}

		/// <summary>The handle names the export by its output path.</summary>
		public static void Mux_Abort(IntPtr handle)
		{
			string output = handle == IntPtr.Zero ? null : Marshal.PtrToStringUni(handle);
			lock (muxQueue)
			{
				MuxJob queued = muxQueue.FirstOrDefault(j => j.Config.outputFilename == output);
				if (queued != null)
				{
					muxQueue.Remove(queued);
					PostPath(VideoCapture_Message.MultiplexerStoppedAbort, output);
				}
			}
			lock (runningJobs)
				runningJobs.Where(j => j.Config.outputFilename == output).ToList().ForEach(j => j.Abort = true);
		}

		public static void Mux_AbortAll()
		{
			lock (muxQueue)
				muxQueue.Clear();
			List<MuxJob> running;
			lock (runningJobs)
				running = runningJobs.ToList();
			running.ForEach(j => j.Abort = true);
			while (running.Any(j => { lock (runningJobs) return runningJobs.Contains(j); }))
				Thread.Sleep(10);
			Dispatch(() => Deliver(VideoCapture_Message.MultiplexerStoppedAbortAll, IntPtr.Zero, 0));
		}

		#endregion
	}
}
