/*
 * Prepares export and upload work for a clip from the sidebar edit view. The long PrepareRemuxing
 * overload builds RemuxSettings from the clip's property item. It then asks exportNewFile whether
 * this export is new, and either creates a fresh RemuxManager or clones a pending one with the
 * same target; the manager is handed back through an out parameter. exportNewFile reads the clip's
 * export info JSON and the clip's export list, tags the info with audio and webcam export-mode
 * bits, and can append it to the list. PrepareUpload_YouTube shows the upload dialog, attaches the
 * new manager to the YouTube and overall progress managers, starts it, and then checks long-upload
 * permission asynchronously.
 */
using Obvoto.BaseClasses;
using Obvoto.BaseClasses.Facebook;
using Obvoto.BaseClasses.Remux;
using Obvoto.BaseClasses.Streaming;
using Obvoto.BaseClasses.Upload;
using Obvoto.BaseClasses.YouTube;
using Obvoto.VideoCapture;
using static Obvoto.VideoCapture.Api;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using static Obvoto.BaseClasses.Common;
using static Obvoto.BaseClasses.Localization.Loc;

namespace GameCapture.GameCaptureUI
{
	/// <summary>
	/// Edit clip properties
	/// </summary>
	public partial class GameCaptureSidebarEdit : GameCaptureSidebarBase
	{
		/// <summary>
		/// Returns false only when there is no clip or no recording file; otherwise it returns true
		/// even if managerRemux ends up null, which happens when the export is already recorded and
		/// no pending manager with the same target exists. Callers must check the out value as well
		/// as the result.
		/// </summary>
		private bool PrepareRemuxing(VideoCapture_PropertyItemManaged? propertyItemManaged, string outFile, VIDEO_CAPTURE_VID_TRANS_PROFILE profile, double encodingVideoBitrateFactor, List<VIDEO_CAPTURE_TRACK_EXPORT_ITEM> exportTracks, VideoCapture_ShareProvider provider, out UploadManager managerRemux, bool storeCover, bool usePerformanceThrottling = false, bool usePerformanceThrottlingIfNotTranscoding = false, bool isAutomaticExport = false, bool overrideDontWriteExportDescription = false)
		{
			Game.VideoCaptureApi.TraceIn(this.Name, "PrepareRemuxing");
			// The out parameter has to be assigned before any return, and null is how callers
			// learn that no manager was prepared.
			managerRemux = null;
			if (!propertyItemManaged.HasValue)
			{
				return false;
			}
			VideoCapture_PropertyItem propertyItem = propertyItemManaged.Value.propertyItem;
			string clipFolder = Game.Settings.Clip_GetFilePath(propertyItemManaged);
			string recordingFilePath = Game.Settings.Clip_GetFilePath_TS(clipFolder);
			// The recording file (the TS path) is the remux source, so without it there is nothing
			// to export and the method stops here.
			if (!Game.Settings.Clip_IsRecording(recordingFilePath))
			{
				Game.VideoCaptureApi.TraceLine(TraceLevel.Error, "File not exists: " + recordingFilePath);
				Game.VideoCaptureApi.TraceOut(this.Name, "PrepareRemuxing");
				return false;
			}
			RemuxSettings remuxSettings = new RemuxSettings();
			remuxSettings.clipDir = clipFolder;
			remuxSettings.outFilePathes.Add(outFile);
			remuxSettings.transcodingProfile = profile;
			remuxSettings.videoBitrateFactor = encodingVideoBitrateFactor;
			remuxSettings.exportTracks = exportTracks;
			remuxSettings.storeCover = storeCover;
			remuxSettings.title = propertyItem.itemTitle;
			remuxSettings.description = propertyItem.description;
			remuxSettings.horizontalCroppingPercent = propertyItem.horizontalCroppingPercent;
			remuxSettings.verticalCroppingPercent = propertyItem.verticalCroppingPercent;
			remuxSettings.usePerformanceThrottling = usePerformanceThrottling;
			remuxSettings.usePerformanceThrottlingIfNotTranscoding = usePerformanceThrottlingIfNotTranscoding;
			remuxSettings.isAutomaticExport = isAutomaticExport;
			// The clip list is saved and a short pause follows, before the output folder and the
			// export info files are read below.
			Game.VideoCaptureApi.Player_SaveClipList();
			Thread.Sleep(100);
			string[] files = Directory.GetFiles(Path.GetDirectoryName(outFile));
			// A match needs three things: a file in the output folder that is a prefix of outFile,
			// written within the last 60 seconds, and whose name without extension contains
			// "_Comparison". For example, outFile itself, a "_Comparison" name rewritten 30
			// seconds ago, matches; the same file written 90 seconds ago does not.
			bool recentComparisonFileExists = Array.Exists(files, delegate (string file)
			{
				if (outFile.StartsWith(file) && File.GetLastWriteTime(file).AddSeconds(60.0) >= DateTime.Now)
				{
					return System.IO.Path.GetFileNameWithoutExtension(file).Contains("_Comparison");
				}
				return false;
			});
			// exportNewFile is the first operand, so it runs on every call and may append to the
			// export list before the other two checks are evaluated. The else branch is reached
			// only when exportNewFile returns false, outFile exists and a recent comparison file
			// was found.
			if (exportNewFile(propertyItemManaged, provider, !overrideDontWriteExportDescription) || !File.Exists(outFile) || !recentComparisonFileExists)
			{
				if (storeCover)
				{
					string filePath = Game.Settings.Clip_GetFilePath_ThumbnailForCover(clipFolder);
					// The event is reset before the snapshot is requested so that WaitOne waits
					// for this snapshot's signal rather than an older one. If the timeout passes
					// without a signal, the method carries on regardless.
					thumbnailStoredEvent.Reset();
					Game.UiManager.MainForm.SaveSnapshotToFile("", filePath, 720, false, storeCover, true, true);
					thumbnailStoredEvent.WaitOne(GameCaptureGlobals.TIMEOUT_STORE_THUMBNAIL);
				}
				Game.VideoCaptureApi.TraceLine(TraceLevel.Info, "Create new UploadManager");
				// Init runs before the clip handle and settings are set on the new manager.
				UploadManager uploadManager = managerRemux = new RemuxManager((int)provider);
				uploadManager.Init();
				uploadManager.ClipId = propertyItem.handle;
				uploadManager.SetUploadSettings(remuxSettings);
			}
			else
			{
				// Reuse is only considered for a RemuxManager of the same clip that is still
				// PENDING.
				foreach (UploadManager uploadMgr in uploadManagers)
				{
					if (propertyItem.handle != uploadMgr.ClipId || !(uploadMgr is RemuxManager) || UploadStatus.PENDING != uploadMgr.UploadStatus)
					{
						continue;
					}
					RemuxManager remuxMgr = (RemuxManager)uploadMgr;
					RemuxSettings pendingRemuxSettings = (RemuxSettings)uploadMgr.UploadSettings;
					// Compares the pending manager's target in pendingRemuxSettings with outFile and skips
					// it when they differ. Managers that have already started
					// are left alone.
					if (remuxMgr.hasBeenStarted || pendingRemuxSettings.outFilePathes[0] != outFile)
					{
						continue;
					}
					Game.VideoCaptureApi.TraceLine(TraceLevel.Info, "Uploadmanager exists with same target, replace old one");
					// The replacement is built from the pending manager and registered on it
					// through AddClone. The break means only the first matching manager is cloned;
					// with no match, managerRemux stays null.
					UploadManager uploadManager = managerRemux = new RemuxManager(remuxMgr, (int)provider);
					uploadManager.ClipId = propertyItem.handle;
					uploadManager.SetUploadSettings(remuxSettings);
					remuxMgr.AddClone((RemuxManager)managerRemux);
					break;
				}
			}
			if (managerRemux == null)
			{
				Game.VideoCaptureApi.TraceLine(TraceLevel.Info, "No uploadManager found");
			}
			Game.VideoCaptureApi.TraceOut(this.Name, "PrepareRemuxing");
			return true;
		}

		/// <summary>
		/// The form the separate-track export calls: the tracks' file as it is (no cover).
		/// </summary>
		private bool PrepareRemuxing(VideoCapture_PropertyItemManaged? propertyItemManaged, string m4aFilePath, VIDEO_CAPTURE_VID_TRANS_PROFILE profile, double speedFactor, List<VIDEO_CAPTURE_TRACK_EXPORT_ITEM> tracksToExport, VideoCapture_ShareProvider shareProvider, out UploadManager manager)
		{
			// Only storeCover is set explicitly; the remaining optional flags keep their defaults,
			// so throttling is off, the export is not automatic and exportNewFile may write the
			// export list.
			return PrepareRemuxing(propertyItemManaged, m4aFilePath, profile, speedFactor, tracksToExport, shareProvider, out manager, false);
		}

		/// <summary>
		/// Adds the export info of the new export to the clip's export info list
		/// </summary>
		/// <param name="propertyItemManaged">The propertyItem to update</param>
		/// <param name="provider">The VideoCapture_ShareProvider param of the new export</param>
		/// <param name="fUpdateExportInfo">If set to false the export info list is only compared, not written</param>
		public bool exportNewFile(VideoCapture_PropertyItemManaged? propertyItemManaged, VideoCapture_ShareProvider provider, bool fUpdateExportInfo, bool overrideDontWriteExportDescription = false)
		{
			if (Game.VideoCaptureApi == null || Game.Settings == null)
			{
				return false;
			}
			Game.VideoCaptureApi.TraceIn(this.Name, "exportNewFile");
			bool result = false;
			if (!propertyItemManaged.HasValue)
			{
				Game.VideoCaptureApi.TraceOut(this.Name, "exportNewFile_Failed_ExportInfo_Path_Not_Found");
				return true;
			}
			VideoCapture_PropertyItem propertyItem = propertyItemManaged.Value.propertyItem;
			string clipFolder = Game.Settings.Clip_GetFilePath(propertyItemManaged);
			string clipExportInfoPath = Game.Settings.Clip_GetFilePath_Clips(clipFolder);
			string exportInfoListPath = Game.Settings.Clip_GetFilePath_ClipsCopy(clipFolder);
			ClipExportInfo clipExportInfo = null;
			ClipExportInfo newClipExportInfo = null;
			ExportInfoList exportInfoList = null;
			bool muteVoiceOver = false;
			// Bit value 2 of separateAudioTracks turns on muteVoiceOver, which the next check may
			// clear again.
			if (0 != (propertyItem.separateAudioTracks & 2))
			{
				muteVoiceOver = true;
			}
			// The flag is dropped when separate tracks are disabled globally, or when the
			// provider's live commentary mode is NeverExport or AlwaysMix. For example, with bit 2
			// set but AlwaysMix configured, muteVoiceOver ends up false.
			if (muteVoiceOver && (!Game.Settings.Edit_SeparateAudioTracks || Game.Settings.Edit_GetLiveCommentaryExportMode(provider) == VIDEO_CAPTURE_TRACK_EXPORT_MODE.NeverExport || Game.Settings.Edit_GetLiveCommentaryExportMode(provider) == VIDEO_CAPTURE_TRACK_EXPORT_MODE.AlwaysMix))
			{
				muteVoiceOver = false;
			}
			bool muteSoundCapture = false;
			// Bit value 4 drives muteSoundCapture, which is cleared by the same rules using the
			// sound capture mode.
			if (0 != (propertyItem.separateAudioTracks & 4))
			{
				muteSoundCapture = true;
			}
			if (muteSoundCapture && (!Game.Settings.Edit_SeparateAudioTracks || Game.Settings.Edit_GetSoundCaptureExportMode(provider) == VIDEO_CAPTURE_TRACK_EXPORT_MODE.NeverExport || Game.Settings.Edit_GetSoundCaptureExportMode(provider) == VIDEO_CAPTURE_TRACK_EXPORT_MODE.AlwaysMix))
			{
				muteSoundCapture = false;
			}
			bool streamCommandMode = false;
			// streamCommandMode depends only on the provider's webcam export mode, not on the
			// property item's flags.
			if (Game.Settings.Edit_GetWebcamExportMode(provider) == VIDEO_CAPTURE_TRACK_EXPORT_MODE.NeverExport || Game.Settings.Edit_GetWebcamExportMode(provider) == VIDEO_CAPTURE_TRACK_EXPORT_MODE.AlwaysMix)
			{
				streamCommandMode = true;
			}
			// A missing or unparsable clip export info file returns true, so PrepareRemuxing
			// creates a new manager.
			if (File.Exists(clipExportInfoPath))
			{
				try
				{
					clipExportInfo = JsonConvert.DeserializeObject<ClipExportInfo>(File.ReadAllText(clipExportInfoPath));
				}
				catch (Exception ex)
				{
					Game.VideoCaptureApi.TraceOut(this.Name, ex.Message);
					return true;
				}
			}
			else
			{
				Game.VideoCaptureApi.TraceOut(this.Name, "exportNewFile_Failed_ExportInfo_Path_Not_Found2");
				return true;
			}
			// The mode bits are ORed into clipExportInfo before HasExport, so the compared entry
			// carries the current export modes. If this file is absent, result stays false and
			// exportInfoList stays null.
			if (File.Exists(exportInfoListPath))
			{
				result = true;
				try
				{
					exportInfoList = JsonConvert.DeserializeObject<ExportInfoList>(File.ReadAllText(exportInfoListPath));
					if (muteVoiceOver)
					{
						clipExportInfo.ExportModeMask |= ClipExportInfo.EXPORTMODE_MUTE_VOICE_OVER;
					}
					if (streamCommandMode)
					{
						clipExportInfo.ExportModeMask |= ClipExportInfo.EXPORTMODE_STREAM_COMMAND;
					}
					if (muteSoundCapture)
					{
						clipExportInfo.ExportModeMask |= ClipExportInfo.EXPORTMODE_MUTE_SOUNDCAPTURE;
					}
					if (exportInfoList.HasExport(clipExportInfo))
					{
						result = false;
					}
				}
				catch (Exception ex2)
				{
					Game.VideoCaptureApi.TraceOut(this.Name, ex2.Message);
					return true;
				}
			}
			if (fUpdateExportInfo)
			{
				try
				{
					if (exportInfoList == null)
					{
						exportInfoList = new ExportInfoList();
					}
					// The JSON round trip makes newClipExportInfo a separate object from
					// clipExportInfo. The flags are ORed again because, when the list file was
					// absent, the bits were never set above; when they were set, ORing them twice
					// changes nothing.
					newClipExportInfo = JsonConvert.DeserializeObject<ClipExportInfo>(JsonConvert.SerializeObject(clipExportInfo));
					if (muteVoiceOver)
					{
						newClipExportInfo.ExportModeMask |= ClipExportInfo.EXPORTMODE_MUTE_VOICE_OVER;
					}
					if (streamCommandMode)
					{
						newClipExportInfo.ExportModeMask |= ClipExportInfo.EXPORTMODE_STREAM_COMMAND;
					}
					if (muteSoundCapture)
					{
						newClipExportInfo.ExportModeMask |= ClipExportInfo.EXPORTMODE_MUTE_SOUNDCAPTURE;
					}
					exportInfoList.Add(newClipExportInfo);
					// The file is not written when overrideDontWriteExportDescription is true, and
					// the in-memory Add is then simply dropped. A failed write is traced, and
					// result is left unchanged.
					if (newClipExportInfo != null && !overrideDontWriteExportDescription)
					{
						File.WriteAllText(exportInfoListPath, JsonConvert.SerializeObject(exportInfoList));
					}
				}
				catch (Exception ex3)
				{
					Game.VideoCaptureApi.TraceLine(TraceLevel.Error, ex3.Message);
				}
			}
			Game.VideoCaptureApi.TraceOut(this.Name, "exportNewFile");
			return result;
		}

		/// <summary>
		/// Private uploads map to level 1, everything else to level 5.
		/// </summary>
		public VideoCapture_PrivacyLevel MapPrivacyLevel(bool isPrivate)
		{
			if (isPrivate)
			{
				return VideoCapture_PrivacyLevel.Privacy_Level_1;
			}
			return VideoCapture_PrivacyLevel.Privacy_Level_5;
		}

		/// <summary>
		/// Values not listed in the switch fall back to level 0, and level 4 is never produced.
		/// </summary>
		private VideoCapture_PrivacyLevel MapPrivacyLevel(FacebookPrivacy privacyLevel)
		{
			VideoCapture_PrivacyLevel result = VideoCapture_PrivacyLevel.Privacy_Level_0;
			switch (privacyLevel)
			{
			case FacebookPrivacy.SELF:
				result = VideoCapture_PrivacyLevel.Privacy_Level_0;
				break;
			case FacebookPrivacy.ONLY_ME:
				result = VideoCapture_PrivacyLevel.Privacy_Level_1;
				break;
			case FacebookPrivacy.ALL_FRIENDS:
				result = VideoCapture_PrivacyLevel.Privacy_Level_2;
				break;
			case FacebookPrivacy.FRIENDS_OF_FRIENDS:
				result = VideoCapture_PrivacyLevel.Privacy_Level_3;
				break;
			case FacebookPrivacy.EVERYONE:
				result = VideoCapture_PrivacyLevel.Privacy_Level_5;
				break;
			}
			return result;
		}

		private void UpdateShareProviderForPropertyItem(long clipId, ref VideoCapture_ShareItem shareItem)
		{
			// In the forms designer the capture API is not called.
			if (!base.DesignMode)
			{
				Game.VideoCaptureApi.Library_UpdateShareItemForPropertyItem(clipId, ref shareItem);
				Game.VideoCaptureApi.Library_GetPropertyItem(clipId);
			}
		}

		private void ResetSearchText()
		{
			clipSearchTextBox.TextBoxText = "";
		}

		/// <summary>
		/// Adds the manager and then, recursively, its ChildManager chain. The Contains check
		/// prevents duplicates and ends the recursion once a member of the chain is already in the
		/// list.
		/// </summary>
		private void AttachToCurrentUploadList(UploadManager manager)
		{
			if (!uploadManagers.Contains(manager))
			{
				uploadManagers.Add(manager);
				if (manager.ChildManager != null)
				{
					AttachToCurrentUploadList(manager.ChildManager);
				}
			}
		}

		/// <summary>
		/// For each manager that is not a sub-process and whose child is not a sub-process either,
		/// the manager is marked as split point and selected, and its child is selected. A fresh
		/// MultipleProgressManager is created on each match, so the returned one holds only the
		/// child of the last match; the result is null when nothing matches or the list is null.
		/// </summary>
		private MultipleProgressManager CheckSplitPoint(MultipleProgressManager progressManager)
		{
			MultipleProgressManager result = null;
			List<UploadManager> uploadManagers = progressManager.UploadManagers;
			if (uploadManagers == null)
			{
				return result;
			}
			foreach (UploadManager item in uploadManagers)
			{
				if (item.ChildManager == null || item.ChildManager.IsSubProcess || item.IsSubProcess)
				{
					continue;
				}
				result = new MultipleProgressManager();
				item.ChildManager.IsSelectedUpload = true;
				result.AttachUploadManager(item.ChildManager);
				item.IsSplitpoint = true;
				item.IsSelectedUpload = true;
			}
			return result;
		}

		/// <summary>
		/// True only when the size can be read and is at most maxSize; a size equal to the limit
		/// passes.
		/// </summary>
		private bool FileSizeValid(string filePath, long maxSize)
		{
			bool result = false;
			long value = 0L;
			if (Common.GetFileSize(filePath, out value) && value <= maxSize)
			{
				return true;
			}
			return result;
		}

		/// <summary>
		/// Same rule as FileSizeValid, applied to the media duration in milliseconds.
		/// </summary>
		private bool FileDurationValid(string filePath, double maxDurationMs)
		{
			bool result = false;
			double value = 0.0;
			if (Common.GetMediaFileDurationMs(filePath, out value) && value <= maxDurationMs)
			{
				return true;
			}
			return result;
		}

		/// <summary>
		/// A maxSize of zero or less skips both checks. Duration is checked only after the size
		/// passes, and only for providers other than Twitter, YouTube and Facebook. On failure, the
		/// user may still override: an OK result from the dialog makes the method return true.
		/// Providers other than YouTube and Facebook get empty title and message strings.
		/// </summary>
		private bool FileValid(VideoCapture_ShareProvider provider, string filePath, long maxSize, double maxDurationMs)
		{
			string title = "";
			string message = "";
			string dialogAnswerKey = "";
			bool valid = true;
			if (maxSize > 0)
			{
				valid = FileSizeValid(filePath, maxSize);
				if (valid && provider != VideoCapture_ShareProvider.Twitter && provider != VideoCapture_ShareProvider.YouTube && provider != VideoCapture_ShareProvider.Facebook)
				{
					valid = FileDurationValid(filePath, maxDurationMs);
				}
			}
			if (!valid)
			{
				switch (provider)
				{
				case VideoCapture_ShareProvider.YouTube:
					title = Obvoto.BaseClasses.Localization.Loc.GetString("TXT_TITLE_FILE_TOO_LARGE_ERROR");
					message = Obvoto.BaseClasses.Localization.Loc.GetString("TXT_YOUTUBE_UPL_TOO_LARGE_ERR_MSG");
					dialogAnswerKey = "TXT_TITLE_FILE_TOO_LARGE_ERROR";
					break;
				case VideoCapture_ShareProvider.Facebook:
					title = Obvoto.BaseClasses.Localization.Loc.GetString("TXT_FACEBOOK_FILE_TOO_BIG_TITLE");
					message = Obvoto.BaseClasses.Localization.Loc.GetString("TXT_FACEBOOK_FILE_TOO_BIG_MESSAGE");
					dialogAnswerKey = "TXT_FACEBOOK_FILE_TOO_BIG_TITLE";
					break;
				}
				// Fullscreen is turned off while the modal dialog is open and turned back on
				// afterwards.
				mainForm.AllowFullscreen = false;
				DialogResult dialogResult = Obvoto.BaseClasses.UI.AdvancedMessageBox.Show("", title, message, Obvoto.BaseClasses.Localization.Loc.GetString("TXT_ABORT"), Obvoto.BaseClasses.Localization.Loc.GetString("TXT_CONTINUE"), MessageBoxIcon.Exclamation, true, dialogAnswerKey, false);
				mainForm.AllowFullscreen = true;
				if (DialogResult.OK == dialogResult)
				{
					valid = true;
				}
			}
			return valid;
		}

		/// <summary>
		/// Both branches post the help-page call to the control's UI thread through BeginInvoke;
		/// create chooses the channel-creation page, otherwise the streaming-channel page.
		/// </summary>
		public void CreateYouTubeChannel(bool create)
		{
			if (create)
			{
				BeginInvoke(new MethodInvoker(delegate
				{
					Game.OpenHelpUrl(HelpLinkType.YouTubeCreateChannel, Obvoto.BaseClasses.Localization.Loc.GetLanguageCode());
				}));
			}
			else
			{
				BeginInvoke(new MethodInvoker(delegate
				{
					Game.OpenHelpUrl(HelpLinkType.YouTubeStreamingChannel, Obvoto.BaseClasses.Localization.Loc.GetLanguageCode());
				}));
			}
		}

		/// <summary>
		/// The tokens are stored immediately, while the streaming account refresh is posted to the
		/// UI thread.
		/// </summary>
		public void UpdateYouTubeTokensInSettings(List<AccessToken> tokens)
		{
			Game.Settings.YouTubeStreamingAccessTokens = tokens;
			BeginInvoke(new MethodInvoker(delegate
			{
				Game.UiManager.SidebarCapture.UpdateStreamingAccounts(true);
			}));
		}

		public void UpdateFacebookTokensInSettings(List<AccessToken> tokens)
		{
			Game.Settings.FacebookStreamingAccessTokens = tokens;
			BeginInvoke(new MethodInvoker(delegate
			{
				Game.UiManager.SidebarCapture.UpdateStreamingAccounts(true);
			}));
		}

		private void DeleteAllRecordings()
		{
			DeleteClips(AllPropertyItems);
		}

		/// <summary>
		/// Returns true once the confirmed upload has been started.
		/// </summary>
		private bool PrepareUpload_YouTube(UploadManager attachedManager, bool isPartOfMultiExport = false)
		{
			bool result = false;
			Game.VideoCaptureApi.TraceIn(this.Name, "PrepareUpload_YouTube");
			bool watchdogEnabled = true;
			if (!Game.Settings.CurrentClip.HasValue)
			{
				Game.VideoCaptureApi.TraceOut(this.Name, "PrepareUpload_YouTube");
				return false;
			}
			VideoCapture_PropertyItemManaged clip = Game.Settings.CurrentClip.Value;
			if (progressManagerYoutube.IsClipUploading(clip.propertyItem.handle))
			{
				// The already-uploading message is suppressed during a multi-export, which still
				// returns false.
				if (!isPartOfMultiExport)
				{
					mainForm.AllowFullscreen = false;
					Obvoto.BaseClasses.UI.AdvancedMessageBox.Show("", Obvoto.BaseClasses.Localization.Loc.GetString("UploadIsInProgressText"), Obvoto.BaseClasses.Localization.Loc.GetString("UploadAlreadyInProgress"), Obvoto.BaseClasses.Localization.Loc.GetString("TXT_OK"), MessageBoxIcon.Exclamation);
					mainForm.AllowFullscreen = true;
				}
				Game.VideoCaptureApi.TraceOut(this.Name, "PrepareUpload_YouTube");
				return false;
			}
			// With two or more YouTube uploads already in the progress manager, the watchdog is
			// disabled for this one; for example, a count of 2 gives WatchdogEnabled false.
			if (progressManagerYoutube.NumUploadsWithProviderId((int)VideoCapture_ShareProvider.YouTube) >= 2)
			{
				watchdogEnabled = false;
			}
			string clipFolder = Game.Settings.Clip_GetFilePath(clip);
			List<VIDEO_CAPTURE_TRACK_EXPORT_ITEM> uiExportTracks = PrepareExportTracks(VideoCapture_ShareProvider.YouTube, clip);
			// The MP4 path depends on the export tracks chosen for YouTube, so it must be computed
			// after PrepareExportTracks.
			string outputFilePath = Game.Settings.Clip_GetFilePath_MP4(clipFolder, uiExportTracks, true);
			YouTubeManagerV3 youtubeManager = new YouTubeManagerV3((int)VideoCapture_ShareProvider.YouTube, Game.UiManager.SidebarCapture.YouTubeStreamingManager, CreateYouTubeChannel, UpdateYouTubeTokensInSettings);
			// An invalid video length skips the dialog entirely and leaves result false.
			if (IsValidVideoLength(clip, VideoCapture_ShareProvider.YouTube))
			{
				youtubeManager.ClipId = clip.propertyItem.handle;
				youtubeManager.WatchdogEnabled = watchdogEnabled;
				YouTubeUploadForm youTubeUploadForm = new YouTubeUploadForm(youtubeManager);
				youTubeUploadForm.YouTubeApplicationName = GameCaptureGlobals.YOUTUBE_CLIENT_ID;
				youTubeUploadForm.DeveloperKey = Obvoto.BaseClasses.Encryption.DecryptString(GameCaptureGlobals.YOUTUBE_DEVELOPER_KEY, GameCaptureGlobals.YOUTUBE_ENCRYPTION_KEY);
				youTubeUploadForm.ApplicationLanguage = Game.Settings.Application_Language;
				youTubeUploadForm.ProductNameString = GameCaptureGlobals.PRODUCT_NAME_LONG;
				youTubeUploadForm.OutputFilePath = outputFilePath;
				youTubeUploadForm.Title = clip.propertyItem.itemTitle;
				youTubeUploadForm.Description = clip.propertyItem.description;
				youTubeUploadForm.Tags = clip.propertyItem.tags;
				youTubeUploadForm.PrivateFlag = Game.Settings.YouTubePrivateFlag;
				youTubeUploadForm.AddToObvotoGamingVisible = GameCaptureGlobals.YOUTUBE_SHOW_OBVOTO_GAMING_PLAYLIST;
				youTubeUploadForm.AddToObvotoGaming = Game.Settings.YouTubeAddToObvotoGaming;
				youTubeUploadForm.ChunkSizeBytes = Game.Settings.YouTubeChunkSizeBytes;
				youTubeUploadForm.SelectedAccount = Game.Settings.YouTubeSelectedAccount;
				youTubeUploadForm.SelectedCategory = Game.Settings.YouTubeSelectedCategory;
				youTubeUploadForm.FallbackSelectedCategory = GameCaptureGlobals.YOUTUBE_DEFAULT_CATEGORY_ID;
				youTubeUploadForm.YouTubeAccessTokens = Game.Settings.YouTubeStreamingAccessTokens;
				mainForm.AllowFullscreen = false;
				DialogResult dialogResult = youTubeUploadForm.ShowDialog();
				mainForm.AllowFullscreen = true;
				if (DialogResult.OK == dialogResult)
				{
					// A chained caller's manager (Facebook link, e-mail) runs after this upload.
					if (attachedManager != null)
					{
						youtubeManager.AttachManager(attachedManager);
					}
					// The manager goes into both progress managers before StartUpload2 runs, so
					// progress is tracked from the start.
					progressManagerYoutube.AttachUploadManager(youtubeManager);
					progressManagerOverall.AttachUploadManager(youtubeManager);
					result = StartUpload2(clip, outputFilePath, youtubeManager, progressManagerYoutube, true, uiExportTracks);
					YouTubeUploadSettings youTubeUploadSettings = youtubeManager.UploadSettings as YouTubeUploadSettings;
					if (youTubeUploadSettings != null && youTubeUploadSettings.accessToken != null)
					{
						string decryptedToken = youTubeUploadSettings.accessToken.DecryptKey(StreamingManager.STREAMING_ENCRYPTION_KEY);
						// The permission check runs after the upload has started, and its callback
						// is marshalled to the UI thread. If status is true, it records true. If
						// status is false with no entry yet, it records false and shows the
						// message. If status is false but the stored value is true, it returns
						// silently. If status is false and the stored value is false, it shows the
						// message again.
						Game.UiManager.SidebarCapture.YouTubeStreamingManager.AreLongUploadsAllowed(decryptedToken, delegate (bool status)
						{
							base.BeginInvoke((Action)delegate
							{
								if (status)
								{
									Game.Settings.YouTubeLongUploadsAllowed[decryptedToken] = true;
								}
								else if (!Game.Settings.YouTubeLongUploadsAllowed.ContainsKey(decryptedToken))
								{
									Game.Settings.YouTubeLongUploadsAllowed[decryptedToken] = false;
								}
								else if (Game.Settings.YouTubeLongUploadsAllowed[decryptedToken])
								{
									return;
								}
								if (!status)
								{
									mainForm.AllowFullscreen = false;
									Obvoto.BaseClasses.UI.AdvancedMessageBox.Show("", Obvoto.BaseClasses.Localization.Loc.GetString("VideoLengthCanNotExceedText"), Obvoto.BaseClasses.Localization.Loc.GetString("VideoLengthCanNotExceedTitle"), Obvoto.BaseClasses.Localization.Loc.GetString("TXT_OK"), MessageBoxIcon.Hand, false, "TXT_YOUTUBE_VID_TOO_LONG");
									mainForm.AllowFullscreen = true;
								}
							});
						});
					}
				}
			}
			Game.VideoCaptureApi.TraceOut(this.Name, "PrepareUpload_YouTube success");
			return result;
		}
	}
}
