/*
 * Runs the overlay edit mode of the control bar: it creates webcam, image and browser overlays,
 * adds them to the shared currentOverlaySet under overlaySetLock, and turns edit mode on and off.
 * Browser sources are recorded in browserOverlaySourceInfos, so later calls can resize them or
 * switch their live preview by matching ids and native handles. On entering edit mode the selected
 * scene is loaded and its file is copied to a ".bak" backup. Leaving without saving copies that
 * backup back over the scene file and reloads it. Every leave then deletes the backups of all
 * scenes. Number keys, Delete combinations and Escape switch, reset or close scenes through
 * HandleKey_Overlays.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Reflection;
using System.Drawing;
using System.Drawing.Imaging;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Web.SessionState;
using System.IO;
using System.Diagnostics.CodeAnalysis;
using System.Management;
using System.Windows.Interop;
using System.Timers;
using System.Linq;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Drawing.Drawing2D;
using Obvoto.VideoCapture;
using Obvoto.BaseClasses;
using Obvoto.BaseClasses.UI;
using Obvoto.BaseClasses.COM;
using Microsoft.ApplicationInsights.DataContracts;
using Microsoft.ApplicationInsights;
using System.Windows.Automation;
using Microsoft.Win32;
using GameCapture.Controls;
using GameCapture.Controls.WPF;
using GameCapture.Properties;

namespace GameCapture.GameCaptureUI
{
	public partial class GameCaptureControlBar : System.Windows.Forms.UserControl, GameCapture.Controls.IDrawableControl
	{
		/// <summary>
		/// Takes the webcam's overlay id from the current set under the lock. It then finds the
		/// first presenter whose Id matches. A stopped presenter is started later on the UI thread
		/// with that overlay id. An already started one reports its id to the callback at once.
		/// </summary>
		private void ActivateWebcam(string uniqueId, Obvoto.BaseClasses.StringDelegate webcamStartedDelegate)
		{
			if (currentOverlaySet == null) return;

			Obvoto.VideoCapture.COverlay cOverlay = new Obvoto.VideoCapture.COverlay();
			// Stays 0 if currentOverlaySet was cleared before the lock was taken.
			uint uniqueOverlayId = 0;

			// currentOverlaySet is read under overlaySetLock because it can be cleared or replaced elsewhere.
			// The null check is repeated inside the lock for that reason.
			lock (overlaySetLock)
			{
				// Check if an overlay with this device uuid already exists
				if (currentOverlaySet != null)
				{
					uniqueOverlayId = currentOverlaySet.GetOverlayIDForWebcam(uniqueId);
					Game.VideoCaptureApi.TraceLine(TraceLevel.Info, "ActivateWebcam");
					currentOverlaySet.GetOverlayByID(uniqueOverlayId, cOverlay);
				}
			}

			// Start webcam with selected format
			foreach (OverlayPresenter presenter in webcamPresenters)
			{
				if (presenter.Id == uniqueId)
				{
					if (!presenter.IsStarted)
					{
						Game.VideoCaptureApi.TraceLine(TraceLevel.Info, "ActivateWebcam: " + uniqueId);
						try
						{
							// BeginInvoke only queues StartWebcamPresenter on the control's
							// thread. The catch therefore covers a failure to queue, for example
							// when no window handle exists yet, and not exceptions thrown later
							// inside StartWebcamPresenter.
							BeginInvoke((MethodInvoker)delegate { StartWebcamPresenter(presenter, uniqueOverlayId, webcamStartedDelegate); });
						}
						catch (Exception e)
						{
							Game.VideoCaptureApi.TraceLine(TraceLevel.Error, e.Message);
						}
					}
					else if (webcamStartedDelegate != null)
						webcamStartedDelegate(uniqueId);

					// Only the first presenter with a matching Id is handled.
					break;
				}
			}

			// A non-null callback is also invoked here with null after the loop, whether or not a
			// presenter matched.
			if (webcamStartedDelegate == null) return;

			webcamStartedDelegate(null);
		}

		public void NewWebcamOverlayWindow(OverlayPresenter webcamPresenter, OverlayWindowDelegate overlayWindowsCreated)
		{
			// A presenter without an Id cannot be matched in ActivateWebcam, so it is ignored.
			if (string.IsNullOrEmpty(webcamPresenter.Id)) return;

			// The empty lambda discards both the started notification and the trailing null
			// notification.
			ActivateWebcam(webcamPresenter.Id, (uniqueId)=>
			{
			});
		}

		/// <summary>
		/// Builds the image overlay, wraps its id in an OverlayWindow, and registers the window in
		/// overlayWindows and in the main form's overlay panel. The COverlay object is disposed
		/// once the using block ends; the window keeps only the id and the path.
		/// </summary>
		public void NewImageOverlay(string imagePath, EGCPoint originPoint = null)
		{
			if (string.IsNullOrEmpty(imagePath)) return;

			using (Obvoto.VideoCapture.COverlay imageOverlay = Overlays_CreateImageOverlay(imagePath, originPoint))
			{
				try
				{
					GameCapture.Controls.WPF.OverlayWindow ow = new GameCapture.Controls.WPF.OverlayWindow(this, imageOverlay.GetId(), imagePath, true, OverlayWindowClosed, null);
					ow.UpdateCurrentOverlaySet();
					// Marking the new window dirty makes IsSceneEdited report an unsaved change.
					ow.IsDirty = true;
					overlayWindows.Add(ow);
					Game.UiManager.MainForm.OverlayPanel.AddOverlay(ow);
				}
				catch (System.Exception e)
				{
					Game.VideoCaptureApi.TraceLine(TraceLevel.Error, e.Message);
				}
			}
		}

		public void BrowserOverlayAspectSizeChanged(GameCapture.Controls.WPF.OverlayWindow oWindow, uint width, uint height)
		{
			// Without a source id there is no browser source to match, so nothing is sent.
			if (oWindow == null || string.IsNullOrEmpty(oWindow.overlaySourceInfoID))
				return;

			foreach (var browserOverlay in browserOverlaySourceInfos)
			{
				// Sources whose native handle is still IntPtr.Zero are skipped. Every other source
				// with the same id gets the new size.
				if ((browserOverlay.sourceID == oWindow.overlaySourceInfoID) && (browserOverlay.handle != IntPtr.Zero))
				{
					// Only width and height are set; the other fields keep their default values.
					Obvoto.VideoCapture.VIDEO_CAPTURE_BROWSER_OVERLAY_SETTINGS browserOverlaySettings = new Obvoto.VideoCapture.VIDEO_CAPTURE_BROWSER_OVERLAY_SETTINGS();
					browserOverlaySettings.height = height;
					browserOverlaySettings.width = width;
					Game.VideoCaptureApi.BrowserOverlay_ChangeSettings(browserOverlay.handle, ref browserOverlaySettings);
				}
			}
		}

		public void NewBrowserOverlay<T>(T browserOverlayParameters, EGCSize size = null, bool isSizeLocked = false) where T : BrowserOverlayParameters_Base
		{
			// Parameters whose resource path is neither a well-formed relative URI nor a
			// well-formed absolute URI create nothing.
			if (browserOverlayParameters == null || !Uri.IsWellFormedUriString(browserOverlayParameters.resourcePath, UriKind.RelativeOrAbsolute))
				return;

			// A missing size, or one with a side below 1, falls back to 960x540. For example, a
			// size of 0x720 becomes 960x540.
			EGCSize originalSize = (null == size) || (size.width < 1d) || (size.height < 1d) ? new EGCSize(960d, 540d) : size;
			// Normalized coordinates, so 0.5/0.5 places the overlay's center in the middle of the
			// frame.
			EGCPoint defaultLocation = new EGCPoint(0.5, 0.5);

			// The returned overlay has already been added to currentOverlaySet if that set exists.
			Obvoto.VideoCapture.COverlay browserOverlay = Overlays_CreateBrowserOverlay(browserOverlayParameters, defaultLocation, originalSize, isSizeLocked);

			AddOverlayWindowBrowser(browserOverlay, true, true);
		}

		/// <summary>
		/// Builds the native settings and the presenter. It then records them as a
		/// BrowserOverlaySourceInfo keyed by the new GUID, which is how EnableBrowserPreview,
		/// EnablePreviewInApi and BrowserOverlayAspectSizeChanged find the source later.
		/// </summary>
		private Obvoto.VideoCapture.VIDEO_CAPTURE_BROWSER_OVERLAY_SETTINGS CreateAndAddBrowserSource(uint overlayId, uint width, uint height, string resourcePath, out OverlayPresenter presenter)
		{
			// Create browser overlay settings
			Obvoto.VideoCapture.VIDEO_CAPTURE_BROWSER_OVERLAY_SETTINGS browserOverlaySettings;
			CreateBrowserOverlaySettings(overlayId, resourcePath, width, height, out browserOverlaySettings, out presenter);

			// Store data for presentation in EditMode
			BrowserOverlaySourceInfo info = new BrowserOverlaySourceInfo(browserOverlaySettings.overlaySettings.uniqueId, presenter);
			browserOverlaySourceInfos.Add(info);

			// Disable effects for BrowserOverlay
			ShaderParameters noEffect = new ShaderParameters();
			noEffect.NoTransparency = true;
			noEffect.UseChromaKey = false;
			presenter.Effectparamters = noEffect;
			presenter.UseEffects = false;

			return browserOverlaySettings;
		}

		private static void CreateBrowserOverlaySettings(uint overlayId, string resourcePath, uint width, uint height, out Obvoto.VideoCapture.VIDEO_CAPTURE_BROWSER_OVERLAY_SETTINGS setting, out OverlayPresenter presenter)
		{
			setting = default(Obvoto.VideoCapture.VIDEO_CAPTURE_BROWSER_OVERLAY_SETTINGS);
			setting.url = resourcePath;
			setting.width = width;
			setting.height = height;
			setting.overlaySettings.delayOffsetMs = 0;
			// The main form's window handle is passed as the preview window.
			setting.overlaySettings.previewWindow = Game.UiManager.MainForm.Handle;
			// A new GUID on every call, so two sources with the same URL still get separate source
			// infos.
			setting.overlaySettings.uniqueId = Guid.NewGuid().ToString();
			// Set custom presenter to get notified when source becomes active/ inactive or has new image data
			presenter = new OverlayPresenter("CEF", resourcePath);
			presenter.Initialize();
			setting.overlaySettings.customPresenter = presenter.InternalCustomPresenter.Interface;
			setting.overlaySettings.overlayId = overlayId;
		}

		/// <summary>
		/// Converts a pixel size into a browser overlay that is normalized against a 1920x1080
		/// frame. The VideoOverlayType decides which derived parameter type supplies the extra
		/// custom-source data.
		/// </summary>
		private Obvoto.VideoCapture.COverlay Overlays_CreateBrowserOverlay<T>(T overlayParameters, EGCPoint originPoint, EGCSize originalSize, bool isSizeLocked = false) where T : BrowserOverlayParameters_Base
		{
			if (overlayParameters == null)
				return null;

			// Example: 960x540 becomes 0.5x0.5 of the frame, while sourceSize keeps the pixel
			// values.
			var sourceSizeNormalized = new Obvoto.VideoCapture.EGCSize(originalSize.width / 1920d, originalSize.height / 1080d);
			var sourceSize = new Obvoto.VideoCapture.EGCSize(originalSize.width, originalSize.height);
			var sourceWindow = new Obvoto.VideoCapture.COverlaySourceWindows(Obvoto.VideoCapture.OverlayType.kOverlayBrowser, sourceSizeNormalized, 32);
			// A locked size selects the constructor overload that takes the extra argument 1.
			if (isSizeLocked)
				sourceWindow = new Obvoto.VideoCapture.COverlaySourceWindows(Obvoto.VideoCapture.OverlayType.kOverlayBrowser, sourceSizeNormalized, 32, 1);

			sourceWindow.SetResourcePath(overlayParameters.resourcePath);
			sourceWindow.mVideoType = overlayParameters.VideoOverlayType;

			var overlay = new Obvoto.VideoCapture.COverlay(sourceWindow);
			// The Z order is taken directly from the overlay's id.
			overlay.mZOrder = (int)overlay.GetId();
			overlay.mSize = sourceSizeNormalized;
			overlay.SetSourceSize(sourceSize);
			overlay.mCenter = new Obvoto.VideoCapture.EGCPoint(originPoint.x, originPoint.y);
			// Example: 960/540 gives an aspect ratio of about 1.78.
			var aspectRatio = originalSize.width / originalSize.height;
			overlay.mAspectRatio = aspectRatio;
			overlay.mFriendlyName = m_presetOverlayCaption;

			if (!string.IsNullOrEmpty(overlayParameters.resourcePath))
				overlay.mFriendlyName += @" : " + overlayParameters.resourcePath;

			Obvoto.VideoCapture.COverlayCustomWebpageData customSource = overlay.GetCustomSource();
			customSource.SetPath(overlayParameters.customSourcePath);
			// Types other than the four listed get only the custom source path.
			switch (overlayParameters.VideoOverlayType)
			{
				case Obvoto.VideoCapture.VideoOverlayType.kVideoOverlayText:
					var staticTextParameters = overlayParameters as BrowserStaticTextOverlayParameters;
					customSource.SetTextFormat(staticTextParameters.textFormat);
					customSource.mAutoScaling = staticTextParameters.autoScaling;
					break;
				case Obvoto.VideoCapture.VideoOverlayType.kVideoOverlayTextDynamic:
					var dynamicTextParameters = overlayParameters as BrowserDynamicTextOverlayParameters;
					customSource.SetTextFormat(dynamicTextParameters.textFormat);
					customSource.mAutoScaling = dynamicTextParameters.autoScaling;
					break;
				case Obvoto.VideoCapture.VideoOverlayType.kVideoOverlayMedia:
					var mediaParameters = overlayParameters as BrowserVideoOverlayParameters;
					customSource.mLoop = mediaParameters.loopVideo;
					break;
				case Obvoto.VideoCapture.VideoOverlayType.kVideoOverlayCustom:
					var customParameters = overlayParameters as BrowserCustomOverlayParameters;
					customSource.SetCustomDataFromString(customParameters.customDataJson);
					break;
			}
			overlay.SetCustomSource(customSource);

			// The null test is made outside the lock; the add itself happens under overlaySetLock.
			if (null != currentOverlaySet)
				lock (overlaySetLock)
				{
					currentOverlaySet.Add(overlay);
				}

			return overlay;
		}

		/// <summary>
		/// Stops the webcam in the capture API and marks every presenter as not started, so a later
		/// ActivateWebcam starts them again. With destroyWindow it also removes the webcam overlay
		/// from the overlay manager. The loop runs at most once; break and return only serve as
		/// early exits.
		/// </summary>
		public void StopWebcam(bool destroyWindow)
		{
			Game.VideoCaptureApi.Webcam_Stop();

			while (true)
			{
				foreach (OverlayPresenter presenter in webcamPresenters)
				{
					presenter.IsStarted = false;
				}

				if (!destroyWindow) break;

				var videoWindow = Game.UiManager.VideoWindowCapture;
				// Without a capture video window the overlay is left in place.
				if (null == videoWindow) return;

				Obvoto.VideoCapture.COverlayManager.RemoveOverlay(webcamOverlayId);
				break;
			}
		}

		public void StopEditMode()
		{
			// With preserveState true the scene is still saved, but the block that resets the
			// capture state, fullscreen and overlay visibility is skipped.
			ActivateEditMode(false, true, true);
		}

		/// <summary>
		/// activate true enters edit mode; false leaves it. When preserveState is false, a full
		/// setup or teardown is done: scene loading and backup, capture state, fullscreen and the
		/// live stream preview. saveScene chooses on exit whether the edits are written to the
		/// scene file or discarded by restoring the backup.
		/// </summary>
		private void ActivateEditMode(bool activate, bool preserveState, bool saveScene)
		{
			if (activate)
			{
				scrollablePanelScenes.ActivateKeyboardHooks(false);
				overlayEditModeActive = true;
				EnableBrowserPreview(true);
				EnablePreviewInApi(true);

				if (!preserveState)
				{
					// The live stream preview is paused only while streaming, with the bypass
					// setting on and software transcoding needed. The same condition resumes it on
					// exit.
					if (Game.CaptureStateManager.HasState(StateCapture.Streaming) && Game.Settings.Preview_BypassPreviewWhileStreaming && Game.UiManager.SidebarCapture.NeedsSoftwareTranscodingForStreaming)
					{
						Game.VideoCaptureApi.Streaming_PreviewLiveStream(false);
					}

					// Preserve current overlays while editing.
					if (IsCopiedOverlayAvailable())
						AddPasteOverlayToOverlayPanel();

					if (!m_allowOverlayPositioning)
						SetLivePosition();

					// Overlays are hidden in the preview while the scene is loaded. They are shown
					// again in the callback when no windows exist, or on exit.
					Game.VideoCaptureApi.Preview_ShowOverlays(false);

					// If this is the first time edit mode is activated, selectedSceneIndex will be -1.  Set this to 0.
					if (selectedSceneIndex < 0)
					{
						selectedSceneIndex = 0;
						scrollablePanelScenes.SelectedIndex = selectedSceneIndex;
					}
					// Activate edit mode
					Game.CaptureStateManager.SetState(StateCapture.OverlayEditMode, true, false);

					Game.UiManager.AllowFullscreen = false;

					// The scene is loaded before its file is copied, so the backup matches what is
					// being edited.
					LoadSceneForSceneIndex(true);

					// Backup current scene
					string sceneFilename = Obvoto.VideoCapture.COverlayManager.GetSceneFilename(selectedSceneIndex);
					// This backup is what RestoreCurrentScene copies back when edit mode is left
					// without saving.
					Obvoto.BaseClasses.Common.SafeCopyFile(sceneFilename, sceneFilename + ".bak", true);

					// With no overlay windows, the temporary edit set is applied and the preview
					// shows overlays again. Otherwise each existing window turns its live preview
					// back on.
					if (overlayWindows != null && overlayWindows.Count < 1)
					{
						SetSceneFromTempEditOverlaySet(() =>
						{
							Game.VideoCaptureApi.Preview_ShowOverlays(true);
						});
					}
					else
					{
						foreach (GameCapture.Controls.WPF.OverlayWindow ow in overlayWindows)
						{
							if (ow.overlayPresenter != null)
								ow.overlayPresenter.LivePreviewEnabled = true;
						}
					}
				}

				Game.UiManager.MainForm.RemoveNonDefaultStateFromOverlaysInPanel();
				Game.UiManager.MainForm.ShowOverlayPanel(true, overlayWindows);

				// The webcam geometry is captured on entry and captured again when leaving with a
				// save.
				if (webcamOverlayWindow != null)
				{
					webcamOverlayLocation = webcamOverlayWindow.OverlayLocationWithCropping;
					webcamOverlaySize = webcamOverlayWindow.OverlaySize;
					webcamOverlayAspectRatio = webcamOverlayWindow.OverlayAspectRatio;
				}

				foreach (ToolStripMenuItem item in pasteSceneMenuItems)
					item.Enabled = sceneCopied;

				foreach (ToolStripMenuItem item in pasteOverlayMenuItems)
					item.Enabled = IsCopiedOverlayAvailable();

				foreach (GameCapture.Controls.WPF.OverlayWindow ow in overlayWindows)
					ow.miPaste.IsEnabled = IsCopiedOverlayAvailable();

				// Scene Ids count from 1 while selectedSceneIndex counts from 0. For example, the
				// control with Id 3 shows its paste item when index 2 is selected.
				foreach (GameCapture.Controls.SceneControl scene in scrollablePanelScenes.Items)
					scene.ShowPasteOverlayMenuItem((scene.Id - 1) == selectedSceneIndex);
			}
			else
			{
				if (selectedSceneIndex >= 0 && saveScene)
				{
					// Save any overlay changes before deactivating edit mode.
					Overlays_SaveScene(selectedSceneIndex, false);
				}

				overlayEditModeActive = false;
				EnableBrowserPreview(false);
				EnablePreviewInApi(false);

				if (undoOverlaySet != null)
				{
					// Discarding undoOverlaySet here also clears the unsaved-state signal
					// that IsSceneEdited reads.
					undoOverlaySet.Dispose();
					undoOverlaySet = null;
				}

				foreach (OverlayPresenter presenter in webcamPresenters)
					presenter.LivePreviewEnabled = false;
				Game.UiManager.MainForm.ShowOverlayPanel(false, null);

				// preserveState true skips the whole block below. Only the dirty flags and the
				// backup files are then handled.
				if (!preserveState)
				{
					if (saveScene)
					{
						// The window state is pushed into the overlays before the scene is saved a
						// second time.
						UpdateOverlayWindows();
						if (webcamOverlayWindow != null)
						{
							webcamOverlayLocation = webcamOverlayWindow.OverlayLocationWithCropping;
							webcamOverlaySize = webcamOverlayWindow.OverlaySize;
							webcamOverlayAspectRatio = webcamOverlayWindow.OverlayAspectRatio;
						}

						if (selectedSceneIndex >= 0)
						{
							Overlays_SaveScene(selectedSceneIndex, false);
						}
					}
					else
					{
						// The discard path: the set is dropped, the windows are detached and
						// removed, and the backup file is restored and loaded again.
						currentOverlaySet = null;
						if (overlayWindows != null)
						{
							// The windows are copied into a separate list first, because
							// RemoveOverlayWindow changes overlayWindows during the loop.
							List<GameCapture.Controls.WPF.OverlayWindow> owl = new List<GameCapture.Controls.WPF.OverlayWindow>();
							foreach (GameCapture.Controls.WPF.OverlayWindow ow in overlayWindows)
							{
								ow.ResetParentControlBar(null);
								owl.Add(ow);
							}
							foreach (GameCapture.Controls.WPF.OverlayWindow ow in owl)
								RemoveOverlayWindow(ow);
						}

						RestoreBackupAndLoadSceneForSceneIndex(true);
						SetSceneFromTempEditOverlaySet(null);
						Game.UiManager.MainForm.RemoveNonDefaultStateFromOverlaysInPanel();
					}

					Game.VideoCaptureApi.Preview_ShowOverlays(true);

					// The webcam is stopped, without removing any window, once no scene overlay
					// needs it.
					if (!Obvoto.VideoCapture.COverlayManager.ContainsWebcamOverlay())
						StopWebcam(false);

					if (Game.CaptureStateManager.HasState(StateCapture.Streaming) && Game.Settings.Preview_BypassPreviewWhileStreaming && Game.UiManager.SidebarCapture.NeedsSoftwareTranscodingForStreaming)
					{
						Game.VideoCaptureApi.Streaming_PreviewLiveStream(true);
					}

					Game.CaptureStateManager.SetState(StateCapture.OverlayEditMode, false, false);
					Game.UiManager.AllowFullscreen = true;
				}
				// Dirty flags are cleared on every exit, whether the changes were saved or
				// discarded.
				foreach (GameCapture.Controls.WPF.OverlayWindow ow in overlayWindows)
				{
					ow.IsDirty = false;
				}

				// Delete backup files if any exist.
				for (int i = 0; i < GameCaptureGlobals.OVERLAYS_MAX_SCENES; ++i)
				{
					var filePath = Obvoto.VideoCapture.COverlayManager.GetSceneFilename(i) + ".bak";
					Obvoto.BaseClasses.Common.SafeDeleteFile(filePath);
				}
			}
		}

		/// <summary>
		/// Switches the native side of the preview: each browser source with a handle is refreshed
		/// with the flag. Webcam live preview is switched only when the current set contains a
		/// webcam.
		/// </summary>
		private void EnablePreviewInApi(bool enable)
		{
			foreach (BrowserOverlaySourceInfo sourceInfo in browserOverlaySourceInfos.Where(element => element.handle != IntPtr.Zero))
			{
				Game.VideoCaptureApi.BrowserOverlay_Refresh(sourceInfo.handle, enable);
			}
			if (null != currentOverlaySet && currentOverlaySet.ContainsWebcam())
				Game.VideoCaptureApi.Webcam_EnableLivePreview(enable);
		}

		/// <summary>
		/// Switches the presenter side of the preview for each recorded browser source that has a
		/// presenter. ActivateEditMode pairs it with EnablePreviewInApi.
		/// </summary>
		private void EnableBrowserPreview(bool enable)
		{
			foreach (BrowserOverlaySourceInfo sourceInfo in browserOverlaySourceInfos.Where(element => element.oPresenter != null))
			{
				sourceInfo.oPresenter.LivePreviewEnabled = enable;
			}
		}

		private void RestoreBackupAndLoadSceneForSceneIndex(bool applyNow)
		{
			// The backup must overwrite the scene file before the load, so that LoadScene reads
			// the restored content.
			RestoreCurrentScene();
			LoadSceneForSceneIndex(applyNow);
		}

		private void RestoreCurrentScene()
		{
			// No scene is selected, so there is no backup to restore. The caller still goes on to
			// load.
			if (selectedSceneIndex < 0)
				return;

			// Overwrite the scene file with the backup file.
			string sceneFilename = Obvoto.VideoCapture.COverlayManager.GetSceneFilename(selectedSceneIndex) + ".bak";
			Obvoto.BaseClasses.Common.SafeCopyFile(sceneFilename, Obvoto.VideoCapture.COverlayManager.GetSceneFilename(selectedSceneIndex), true);
		}

		/// <summary>
		/// Creates the overlay set if none exists and loads the selected scene into it at the
		/// output video size.
		/// </summary>
		private void LoadSceneForSceneIndex(bool applyNow)
		{
			if (currentOverlaySet == null)
				currentOverlaySet = new Obvoto.VideoCapture.COverlaySet();

			Obvoto.VideoCapture.COverlayManager.LoadScene(selectedSceneIndex, new EGCSize(outputFormat.videoWidth, outputFormat.videoHeight), currentOverlaySet, applyNow);

			// If no overlays will be loaded, create base overlays
			if (currentOverlaySet.GetCount() < 2)
				Overlays_CreateBasicOverlays(new System.Drawing.Size(outputFormat.videoWidth, outputFormat.videoHeight));
		}

		/// <summary>
		/// A scene counts as edited when any window is dirty or when an undo set exists.
		/// ActivateEditMode discards the undo set, which clears the second signal.
		/// </summary>
		private bool IsSceneEdited()
		{
			if (null != overlayWindows)
				foreach (GameCapture.Controls.WPF.OverlayWindow window in overlayWindows)
					if (window.IsDirty) return true;

			if (null != undoOverlaySet)
				return true;

			return false;
		}

		private void LoadOVThumbnail(int index)
		{
			string filenameJPEG = Obvoto.VideoCapture.COverlayManager.GetSceneFilename(index);
			// The thumbnail is the PNG file next to the scene file: only the extension of the
			// scene filename is replaced.
			string filename = Path.ChangeExtension(filenameJPEG, ".png");

			bool exists = File.Exists(filename);
			if (!exists)
				return;

			// Load the thumbnail through a stream that is closed so that the file handle is released.
			Image thumb = null;

			FileStream s = null;

			try
			{
				s = new FileStream(filename, FileMode.Open, FileAccess.Read);

				if (s != null)
				{
					// Image.FromStream needs the stream to stay open for the Image's lifetime, so a
					// copy is kept and the stream is closed to release the file handle.
					using (Image streamImage = Image.FromStream(s))
						thumb = new Bitmap(streamImage);
					s.Close();
				}
			}
			catch (Exception ex)
			{
				// A failed read is reported and leaves thumb null, so no thumbnail is set.
				Game.DumpException(ex, false, true);
			}

			if (thumb == null)
				return;

			// index must also be a valid position in scrollablePanelScenes.Items.
			SceneControl sceneControl = (SceneControl)scrollablePanelScenes.Items[index];
			// The thumbnail is assigned on the control's UI thread through BeginInvoke.
			BeginInvoke((MethodInvoker)delegate { sceneControl.Thumbnail = thumb; });
		}

		/// <summary>
		/// Digits 1 to 9 select scenes 0 to 8, and 0 selects scene 9. Pressing the key of the scene
		/// that is already selected passes -1 instead. For example, with selectedSceneIndex 2, the
		/// key 3 loads -1.
		/// </summary>
		public bool HandleKey_Overlays(Keys keyData)
		{
			switch (keyData)
			{
				case Keys.D1:
				case Keys.NumPad1:
					Overlays_LoadScene((selectedSceneIndex == 0) ? -1 : 0, true);
					break;
				case Keys.D2:
				case Keys.NumPad2:
					Overlays_LoadScene((1 == selectedSceneIndex) ? -1 : 1, true);
					break;
				case Keys.D3:
				case Keys.NumPad3:
					Overlays_LoadScene((2 == selectedSceneIndex) ? -1 : 2, true);
					break;
				case Keys.D4:
				case Keys.NumPad4:
					Overlays_LoadScene((3 == selectedSceneIndex) ? -1 : 3, true);
					break;
				case Keys.D5:
				case Keys.NumPad5:
					Overlays_LoadScene((4 == selectedSceneIndex) ? -1 : 4, true);
					break;
				case Keys.D6:
				case Keys.NumPad6:
					Overlays_LoadScene((5 == selectedSceneIndex) ? -1 : 5, true);
					break;
				case Keys.D7:
				case Keys.NumPad7:
					Overlays_LoadScene((6 == selectedSceneIndex) ? -1 : 6, true);
					break;
				case Keys.D8:
				case Keys.NumPad8:
					Overlays_LoadScene((7 == selectedSceneIndex) ? -1 : 7, true);
					break;
				case Keys.D9:
				case Keys.NumPad9:
					Overlays_LoadScene((8 == selectedSceneIndex) ? -1 : 8, true);
					break;
				case Keys.D0:
				case Keys.NumPad0:
					Overlays_LoadScene((9 == selectedSceneIndex) ? -1 : 9, true);
					break;
				case Keys.Decimal:
					// Decimal always passes -1, with the extra false argument.
					Overlays_LoadScene(-1, true, false);
					break;

				case Keys.Control | Keys.Delete:
					ResetCurrentSceneToDefault(true);
					break;
				case Keys.Shift | Keys.Control | Keys.Delete:
					ResetCurrentScene(true);
					break;
				case Keys.Escape:
					{
						// Yes saves and leaves. No, or no answer, writes back any undo set and
						// leaves without saving. Any other result keeps edit mode open.
						DialogResult result = SceneUnsavedChangesAlert();

						if (result == DialogResult.Yes)
						{
							ActivateEditMode(false, false, true);
						}
						else if (result == DialogResult.No || result == DialogResult.None)
						{
							if ((null != undoOverlaySet) && (selectedSceneIndex >= 0))
							{
								// Writing the undo set to the scene file puts the pre-edit
								// overlays back. It is nulled so that the exit below no longer
								// sees it.
								Overlays_SaveScene(selectedSceneIndex, undoOverlaySet, false);
								undoOverlaySet = null;
							}
							ActivateEditMode(false, false, false);
						}
					}
					break;
				case Keys.Multiply:
				case Keys.Add:
				case Keys.Separator:
				case Keys.Subtract:
				default:
					break;
			}

			// false is returned for every key, including the keys handled above.
			return false;
		}
	}
}
